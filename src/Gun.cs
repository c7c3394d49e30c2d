/*
 * Aims an enemy's gun at the player and fires it. Update counts time. When the player is within
 * fireRadius, timeBetweenBullets has passed and the game is not paused, it resets the timer, turns
 * the gun toward the player and plays the shot. It then sets shouldShoot so that FixedUpdate
 * spawns the bullet on the next physics step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gun : MonoBehaviour {
	public Rigidbody2D bullet; 					// Префаб пули
	public float speed = 5f; 					// скорость пули
	public float fireRadius = 10f; 				// Дистанция стрельбы
	public Transform gunEnd; 					// Конец винтовки
	public float timeBetweenBullets = 2f;
	public bool shouldSwithToLeftHand;
	public RuntimeAnimatorController leftHandAnim;
	public RuntimeAnimatorController rightHandAnim;

	private Transform player; 		// Ссылка на позицию игрока	
	private float timer;							// Таймер для стрельбы
	private bool shouldShoot;
	private Vector3 shootDirection;
	private Animator anim;
	private AudioSource myAudioSource;

	void Awake () {
		anim = GetComponent<Animator>();
		myAudioSource = GetComponent<AudioSource>();
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		// Если расстояние от игрока меньше установленного и пришло время стрелять, то происходит выстрел
		float distance = Vector3.Distance(player.position, transform.position);
		if (distance < fireRadius && timer >= timeBetweenBullets && Time.timeScale != 0) {
			// ... сбрасываем таймер
			timer = 0f;
			shouldShoot = true;
			//... направление на игрока
			shootDirection = (player.position - transform.position).normalized;
			// Vector3.Angle returns an unsigned 0 to 180 degrees, so this sign makes the rotation
			// point up or down: a player 45 degrees below gives z = -45.
			float verticalSign = Mathf.Sign(player.position.y - transform.position.y);
			// A negative x scale on the parent means the holder faces left, so the angle is
			// measured from the left axis with the left-hand controller.
			if (transform.parent.localScale.x < 0) {
				if (leftHandAnim) {
					anim.runtimeAnimatorController = leftHandAnim;
				}
				transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, verticalSign * Vector3.Angle(Vector3.left, shootDirection)));
			} else {
				if (rightHandAnim) {
					anim.runtimeAnimatorController = rightHandAnim;
				}
				transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, verticalSign * Vector3.Angle(Vector3.right, shootDirection)));
			}
			anim.SetTrigger("Shoot");
			if (!myAudioSource.isPlaying) {
				myAudioSource.Play();
			}
		}
	}

	void FixedUpdate () {
		if (shouldShoot) {
			Rigidbody2D bulletInst;
			float verticalSign = Mathf.Sign(player.position.y - transform.position.y);
			if (gunEnd) {
				// Unlike the gun, the bullet's angle is measured from the right axis whichever way
				// the holder faces.
				bulletInst = Instantiate (bullet, gunEnd.position, Quaternion.Euler (new Vector3 (0f, 0f, verticalSign * Vector3.Angle (Vector3.right, shootDirection)))) as Rigidbody2D;
			} else {
				bulletInst = Instantiate (bullet, transform.position, Quaternion.Euler (new Vector3 (0f, 0f, verticalSign * Vector3.Angle (Vector3.right, shootDirection)))) as Rigidbody2D;
			}
			// Example: speed 5 and direction (0.6, 0.8) give velocity (3, 4).
			bulletInst.velocity = new Vector2 (shootDirection.x * speed, shootDirection.y * speed);
			shouldShoot = false;
		}
	}
}
