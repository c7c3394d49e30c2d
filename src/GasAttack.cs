/*
 * Turns a press-and-hold on this UI button into a gas blast that kills enemies near the player.
 * OnPointerDown starts a gesture for one finger and records its time and position. OnPointerUp
 * checks that the same finger was held at least minAttackTime and moved no more than
 * maxAttackDist, then kills each Enemy-tagged object within attackRadius of the player.
 * GameController.gasAttackUses caps the uses per level: only a blast that hits something counts,
 * the button is disabled at the cap, and the count resets on each level load.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GasAttack : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public AudioClip[] shouts;
	public float attackRadius = 10f;

	private bool touched = false;
	private Vector2 fingerStartPos = Vector2.zero;
	private float maxAttackDist = 30f;
	private float minAttackTime = 1f;
	private float fingerStartTime;
	private bool isAttack;
	private int pointerID;
	private GameObject player;
	private GameObject[] enemies;
	private Animator anim;
	private AudioSource myAudioSource;
	private int timesUsed;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		anim = player.GetComponent<Animator>();
		myAudioSource = player.GetComponent<AudioSource>();
	}

	void Awake () {
		touched = false;
	}
	
	public void OnPointerDown(PointerEventData data) {	
		// Ignored when the ability is not owned, a gesture is already in progress, or this level's
		// uses are spent.
		if (!GameController.gameController.abilitiesList.Contains("GasAttack") || touched || timesUsed >= GameController.gameController.gasAttackUses) {
			return;
		}
		anim.SetTrigger("GasAttack");
		touched = true;
		pointerID = data.pointerId;
		fingerStartTime = Time.time;
		fingerStartPos = data.position;
	}

	public void OnPointerUp(PointerEventData data) {
		if (!GameController.gameController.abilitiesList.Contains("GasAttack") || timesUsed >= GameController.gameController.gasAttackUses) {
			return;
		}
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		float gestureTime = Time.time - fingerStartTime;
		float gestureDist = (data.position - fingerStartPos).magnitude;
		
		// A release by another finger leaves isAttack false, so neither the blast nor the abort
		// animation runs.
		if (data.pointerId == pointerID) {
			isAttack = true;
			touched = false;
		}
		
		bool isDamaged = false;
		
		// Example: a press held 1.5 s that moved 12 pixels blasts; one held 0.4 s aborts.
		if (isAttack && gestureTime >= minAttackTime && gestureDist <= maxAttackDist) {
			anim.SetTrigger("GasExplode");
			if (myAudioSource.isPlaying) {
				myAudioSource.Stop();
			}
			int r = Random.Range(0, shouts.Length);
			myAudioSource.PlayOneShot(shouts[r]);
			for (int i = 0; i < enemies.Length; i++) {
				GameObject enemy = enemies[i];
				float distance = Vector3.Distance(player.transform.position, enemy.transform.position);
				if (distance < attackRadius) {
					// Kills count toward SmellOfCheese only until it is earned; the 15th kill adds
					// it and raises achievUnlocked.
					if (!GameController.gameController.achievementsList.Contains("SmellOfCheese")) {
						GameController.gameController.killedWithGasAttack++;
						if (GameController.gameController.killedWithGasAttack >= 15) {
							GameController.gameController.achievementsList.Add("SmellOfCheese");
							GameController.gameController.achievUnlocked = true;
						}
					}
					if (enemy.GetComponent<EnemyHealth>()) {
						enemy.GetComponent<EnemyHealth>().EnemyDeath();
					}
					isDamaged = true;
				}
			}
			// A blast that hits nothing does not use up a charge.
			if (isDamaged) {
				timesUsed++;
			}
			if (timesUsed >= GameController.gameController.gasAttackUses) {
				gameObject.GetComponent<Button>().interactable = false;
			}
		} else if (isAttack) {
			anim.SetTrigger("GasAttackAborted");
		}
		
		isAttack = false;
	}

	void OnLevelWasLoaded() {
		timesUsed = 0;
	}
}
