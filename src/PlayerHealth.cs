/*
 * Tracks the player's hearts and invincibility. Contact with Enemy or EnemyThing objects can call
 * TakeDamage. TakeDamage lowers health, tries to respawn the player at a visible spawn point and
 * grants brief invincibility, or at zero health pauses the game and shows lastChanceCanvas. The
 * invincibility button grants timed invincibility, then refills over invincibilityFillTime before
 * it can be pressed again. While invincible, the player and particlesCollider sit on layer 13 and
 * blink red; EndInvincibility puts them back on layer 8.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PlayerHealth : MonoBehaviour {

	private SpriteRenderer healthBar;
    public Image[] hearts; //Hearts list
	public int health = 3; //How much health we have
	public float repeatDamagePeriod = 2f; //How long the invincibility should last
	public float hurtForce = 10f; //How strong the hit is
	private float lastHitTime; //When we last got hit
	private Camera cam;
	public bool isInvincible;
	private bool isGainingInvincibility;
	public Button invincibilityButton;
	private Image invincibilityImage;
	private PlayerController playerController;
	private Animator anim;
	private AudioSource myAudioSource;
	public AudioClip[] ouchClips;
	private GameObject[] vanishingObjects;
	public GameObject particlesCollider;
	private Color cheeseColor;
	public GameObject lastChanceCanvas;
	public bool healthWasZero;

	void Awake () {
		playerController = GetComponent<PlayerController>();
		myAudioSource = playerController.GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
		vanishingObjects = GameObject.FindGameObjectsWithTag ("VanishingObject");
	}

	void Start () {
		cam = Camera.main;
		if(invincibilityButton.IsActive()) {
			invincibilityImage = invincibilityButton.GetComponent<Image> ();
		}
		cheeseColor = GetComponent<SpriteRenderer> ().color;
	}

	void Update () {

		// Start fetches the button image only if the button is active then; otherwise it is picked
		// up here once the button is enabled.
		if (!invincibilityImage && invincibilityButton.isActiveAndEnabled) {
			invincibilityImage = invincibilityButton.GetComponent<Image> ();
		}

		if (isGainingInvincibility) {
			// The refill rate is 1 / invincibilityFillTime per second, so a fill time of 10
			// refills the button in ten seconds.
			invincibilityImage.fillAmount += (1 / GameController.gameController.invincibilityFillTime) * Time.deltaTime;
			if (invincibilityImage.fillAmount == 1) {
				isGainingInvincibility = false;
				invincibilityButton.interactable = true;
			}
		}
	}

	void OnCollisionEnter2D (Collision2D col) {
		if (col.gameObject.CompareTag ("Enemy") || (col.gameObject.CompareTag ("EnemyThing"))) {
			// No damage while invincible, from an object with a Gun in its children, or within
			// repeatDamagePeriod of the last hit.
			if (!isInvincible && !col.gameObject.GetComponentInChildren<Gun>() && Time.time > lastHitTime + repeatDamagePeriod) {
				TakeDamage ();
			}
		}
	}

	public void TakeDamage() {

		// The hurt animation is skipped while Swipe reports melting or the collider radius differs
		// from Swipe's normal radius.
		if (!gameObject.GetComponent<Swipe> ().melt && gameObject.GetComponent<CircleCollider2D>().radius == gameObject.GetComponent<Swipe> ().normalRadius) { //If the player is not melting...
			anim.SetTrigger ("WasHurt");
		}

		int index = UnityEngine.Random.Range (0, ouchClips.Length);
		myAudioSource.PlayOneShot (ouchClips [index]);
		if (health > 0) { //If there is health left...
			health -= 1;
			FindSpawnPoints ();
			if (health >= 0) {
				UpdateHealthBar ();
			}
			lastHitTime = Time.time;
		} else {
			lastChanceCanvas.SetActive (true);
			// A time scale of 0 halts physics and scaled-time waits until it is raised again.
			Time.timeScale = 0;
			healthWasZero = true;
		}
	}

	public void FindSpawnPoints() {
		GameObject [] allPoints = GameObject.FindGameObjectsWithTag ("SpawnPoint");
		List<GameObject> availablePoints = new List<GameObject>();
		foreach (GameObject point in allPoints) {
			// A viewport x strictly between 0 and 1 means the point lies within the camera's
			// horizontal view.
			if (cam.WorldToViewportPoint(point.transform.position).x > 0) { //If the point is visible...
				if (cam.WorldToViewportPoint(point.transform.position).x < 1) {
					availablePoints.Add (point);
				}
			}
		}
		if (availablePoints.Count == 1) {
			SetPlayerToSpawnPoint (availablePoints [0]);
		} else if (availablePoints.Count < 1) {
			Debug.Log ("Not enough spawn points!");
		} else {
			GameObject[] availablePointsArray = availablePoints.ToArray ();
			GameObject closestPoint = availablePointsArray [0];
			float closestDistance = Vector2.Distance (transform.position, closestPoint.transform.position);
			// The first visible point is the default; a later one replaces it only if it is closer
			// and not to the right of the player. With the player at x 10 and points at 4, 8 and
			// 11 in that order, the point at 8 wins.
			for (int i = 1; i < availablePointsArray.Length; i++) {
				GameObject currentPoint = availablePointsArray [i];
				float currentDistance = Vector2.Distance (transform.position, currentPoint.transform.position);
				if (currentPoint.transform.position.x <= transform.position.x && currentDistance < closestDistance) {
					closestPoint = currentPoint;
					closestDistance = currentDistance;
				}
			}

			SetPlayerToSpawnPoint (closestPoint);
		}
	}

	void SetPlayerToSpawnPoint (GameObject point) {
		transform.position = point.transform.position;
		isInvincible = true;
		gameObject.layer = 13;
		particlesCollider.layer = 13;
		StartCoroutine ("Blink");
		// Invincibility after a respawn lasts repeatDamagePeriod, the same span that blocks
		// repeated hits.
		Invoke ("EndInvincibility", repeatDamagePeriod);

		if (vanishingObjects != null) {
			// Every VanishingObject found in Awake is made fully opaque and active again.
			for (int i = 0; i < vanishingObjects.Length; i++) {
				GameObject vObject = vanishingObjects [i];
				Color objectColor = vObject.GetComponent<SpriteRenderer> ().color;
				objectColor.a = 1;
				vObject.GetComponent<SpriteRenderer> ().color = objectColor;
				vObject.SetActive (true);
			}
		}
	}

	public void UpdateHealthBar() {
		for (int i = 0; i < hearts.Length; i++) {
			Image heart = hearts [i];

			// Hearts with an index below health stay shown. With health 2 and three hearts, only
			// the third is hidden.
			if (i < health) {
				heart.gameObject.SetActive (true);
			} else {
				heart.gameObject.SetActive (false);
			}
		}
	}

	public void SetInvincibility() {
		if (isInvincible) { //If it's already invincible...
			return;
		}

		GameController.gameController.invincibilityTimes += 1;
		// The Knight achievement is added once, on the twentieth or any later use.
		if (!GameController.gameController.achievementsList.Contains ("Knight") && GameController.gameController.invincibilityTimes >= 20) {
			GameController.gameController.achievementsList.Add ("Knight");
			GameController.gameController.achievUnlocked = true;
		}

		StartCoroutine ("BecomeInvincible");
	}

	IEnumerator BecomeInvincible() {
		isInvincible = true;
		invincibilityImage.fillAmount = 0;
		isGainingInvincibility = true;
		invincibilityButton.interactable = false;
		gameObject.layer = 13;
		particlesCollider.layer = 13;
		StartCoroutine ("Blink");
		yield return new WaitForSeconds (GameController.gameController.invincibilityTime);

		EndInvincibility ();
	}

	void EndInvincibility() {
		// While swiping the player stays invincible, but the layers are reset either way.
		if (!playerController.swipe) {
			isInvincible = false;
		}
		gameObject.layer = 8;
		particlesCollider.layer = 8;
	}

	void OnCollisionStay2D (Collision2D coll) {
		if (coll.gameObject.CompareTag ("EnemyThing") || (coll.gameObject.CompareTag ("Enemy"))) {
			if (!isInvincible && !coll.gameObject.GetComponentInChildren<Gun>() && Time.time > lastHitTime + repeatDamagePeriod) {
				TakeDamage ();
			}
		}
	}

	IEnumerator Blink () {
		// Each cycle shows red, then the saved colour, for 0.2 s each. The loop is checked only
		// after the colour is restored, so it ends on the normal colour.
		while (isInvincible) {
			gameObject.GetComponent<SpriteRenderer> ().color = Color.red;
			yield return new WaitForSeconds (.2f);
			gameObject.GetComponent<SpriteRenderer>().color = cheeseColor;
			yield return new WaitForSeconds (.2f);
		}
	}

	void Desactivate() {
		gameObject.SetActive (false);
	}

	void OnLevelWasLoaded() {
		healthWasZero = false;
	}
}
