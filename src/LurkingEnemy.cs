/*
 * Moves a hidden enemy up and down a vertical path of pathLength while the player is horizontally
 * close. Update decides whether to move, reverses moveSpeed at either end of the path and drives
 * the animator. FixedUpdate turns enemyDirection and moveSpeed into a vertical velocity and also
 * reverses on obstacles seen by frontCheck. A HorizontalMovement on the same object is disabled
 * while the enemy is out and enabled again once it is back at its resting end with the player
 * away.
 */
using UnityEngine;

public class LurkingEnemy : MonoBehaviour {
	public bool isAbove;
	public float moveSpeed = 3f;
	public float jumpOutRadius = 2f;
	public float pauseTime = 1f;
	public float pathLength = 3f;
	public Animator anim;
	public AnimationClip myClip;
	public bool shouldSwitchOffAnimator;
	public bool isFrozen;
	public LayerMask whatIsObstacle;
	public AudioClip[] upMovementSounds;
	public AudioClip[] downMovementSounds;

	private float originalPositionY;
	private Transform player;
	private int enemyDirection;
	private HorizontalMovement horizontalMovementScript;
	private Transform frontCheck;
	private AudioSource myAudioSource;
	private Rigidbody2D myRigidbody;
	private bool hasPlayedSound;

	void Awake () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		originalPositionY = transform.position.y;
		// The path always spans originalPositionY to originalPositionY + pathLength; an enemy
		// placed above starts at the top, so y = 5 with pathLength 3 gives 2 to 5.
		if (isAbove) {
			originalPositionY -= pathLength;
		}
		horizontalMovementScript = GetComponent<HorizontalMovement>();
		if (transform.Find("frontCheck")) {
			frontCheck = transform.Find("frontCheck");
		}
		myAudioSource = GetComponent<AudioSource>();
		myRigidbody = GetComponent<Rigidbody2D>();
	}

	void Update () {
		if (isFrozen) {
			return;
		}
		float distance = Mathf.Abs(player.position.x - transform.position.x);
		// Example: moveSpeed 3 at or above the top becomes -3; clearing hasPlayedSound lets each
		// leg play its own sound.
		if ((transform.position.y <= originalPositionY && moveSpeed < 0) || (transform.position.y >= originalPositionY + pathLength && moveSpeed > 0)) {
			moveSpeed *= -1f;
			hasPlayedSound = false;
		}
		if (distance < jumpOutRadius) {
			if (anim && !anim.GetBool("Attack")) {
				anim.SetBool("Attack", true);
			}
			if (myAudioSource && !myAudioSource.isPlaying && !hasPlayedSound) {
				// The up or down clip follows the current direction; with either array empty the
				// existing clip plays again.
				if (upMovementSounds.Length > 0 && downMovementSounds.Length > 0) {
					myAudioSource.clip = (moveSpeed > 0) ? upMovementSounds[Random.Range(0, upMovementSounds.Length)] : downMovementSounds[Random.Range(0, downMovementSounds.Length)];
				}
				myAudioSource.Play();
				hasPlayedSound = true;
			}
			if (horizontalMovementScript && horizontalMovementScript.enabled) {
				horizontalMovementScript.enabled = false;
			}
			enemyDirection = 1;
		} else if ((!isAbove && transform.position.y > originalPositionY) || 
		           (isAbove && transform.position.y < originalPositionY + pathLength)) {
			enemyDirection = 1;
		} else {
			enemyDirection = 0;
			if (anim && anim.GetBool("Attack")) {
				anim.SetBool("Attack", false);
			}
			if (horizontalMovementScript && !horizontalMovementScript.enabled) {
				horizontalMovementScript.enabled = true;
			}
		}
		if (anim) {
			float yValue;
			if (moveSpeed > 0) {
				if (!isAbove) {
					yValue = -(transform.position.y - originalPositionY - pathLength) % (originalPositionY + pathLength);
				} else {
					yValue = (transform.position.y - originalPositionY) % originalPositionY;
				}
			} else {
				if (!isAbove) {
					yValue = (transform.position.y - originalPositionY - pathLength) % (originalPositionY + pathLength);
				} else {
					yValue = -(transform.position.y - originalPositionY) % originalPositionY;
				}
			}
			anim.SetFloat("yValue", yValue);
		}
	}

	void FixedUpdate () {
		if (isFrozen) {
			return;
		}
		if (frontCheck && frontCheck.gameObject.activeSelf) {
			Collider2D[] colliders = Physics2D.OverlapCircleAll(frontCheck.position, 0.1f, whatIsObstacle);
			foreach (Collider2D collider in colliders) {
				if (collider.CompareTag("Obstacle")) {
					moveSpeed *= -1f;
					frontCheck.gameObject.SetActive(false);
					// frontCheck is hidden for one second so the obstacle it still overlaps cannot
					// flip moveSpeed again on the following steps.
					Invoke("ActivateFrontCheck", 1f);
					break;
				}
			}
		}
		// Vertical velocity is set only when HorizontalMovement is absent or disabled, leaving the
		// body to that component while it runs.
		if (!horizontalMovementScript || !horizontalMovementScript.enabled) {
			myRigidbody.velocity = new Vector2(0f, enemyDirection * moveSpeed);
		}
	}

	void ActivateFrontCheck () {
		if (frontCheck) {
			frontCheck.gameObject.SetActive(true);
		}
	}
}
