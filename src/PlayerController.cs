/*
 * Drives the player's 2D body from input set through SetMoving and jump requests made through
 * Jump. Update refreshes the grounded flag and animator values. FixedUpdate performs a pending
 * jump, runs Move and flips the sprite to face the input. Speed, jump velocity and the DoubleJump
 * ability come from GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	private Rigidbody2D myRigidbody;
	public float moveForce = 365f;
	public float xImpulse = 1f; //To enhance jump distance
	[HideInInspector]
	public bool facingRight = true;
	[HideInInspector]
	public bool swipe; //If it's doing a swipe move
	private bool jump;
	[HideInInspector]
	public bool grounded;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	private float groundRadius = 0.2f;
	private float cheeseRadius;
	private bool doubleJump;
	private float hInput;
	public Camera cam;
	private Animator anim;
	private AudioSource myAudioSource;
	public AudioClip[] jumpClips;
	private float myXImpulse;
	private float previousHInput;
	private bool wasMovedInAir;

	void Awake () {
		cam  = Camera.main;
		anim = GetComponent<Animator> ();
		myRigidbody = GetComponent<Rigidbody2D> ();
		myAudioSource = GetComponent<AudioSource> ();
	}
	
	 void Update () {
		// Grounded when any collider on whatIsGround overlaps a 0.2-radius circle at groundCheck.
		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround) != null;
		anim.SetBool ("Ground", grounded);
		anim.SetFloat ("vSpeed", myRigidbody.velocity.y);
	}

	void FixedUpdate () {

		// Landing makes the air jump available again when DoubleJump is owned.
		if (GameController.gameController.abilitiesList.Contains ("DoubleJump") && grounded) {
			doubleJump = false;
		}

		if (grounded || !doubleJump) {
			if (jump) {
				anim.SetBool ("Ground", false);
				int index = UnityEngine.Random.Range (0, jumpClips.Length);
				myAudioSource.PlayOneShot (jumpClips [index]);
				// The jump replaces velocity; x uses speed plus xImpulse, so a jump carries
				// farther than running.
				myRigidbody.velocity = new Vector2 (hInput * (GameController.gameController.speed + xImpulse), GameController.gameController.jumpVelocity);
				// A jump made in the air uses up the double jump until the next landing.
				if (GameController.gameController.abilitiesList.Contains ("DoubleJump") && !doubleJump && !grounded) {
					doubleJump = true;
				}
				jump = false;
				grounded = false;
			}
		}

		Move (hInput);

		if (hInput > 0 && !facingRight) {
			Flip ();
		} else if (hInput < 0 && facingRight) {
			Flip ();
		}
	}

	public void Move (float horizontalInput) {
		if (grounded) {
			anim.SetFloat ("Speed", Mathf.Abs (horizontalInput));
		}

		// Input was released mid-air after moving, so keep drifting in the remembered direction at
		// speed minus xImpulse.
		if (!grounded && wasMovedInAir && horizontalInput == 0) {
			myRigidbody.velocity = new Vector2 (previousHInput * (GameController.gameController.speed - xImpulse), myRigidbody.velocity.y);
		} else if (!swipe) { //If it is not doing a swipe move...
			// Push only while below the cap or when input opposes the motion, then clamp. At speed
			// 5, an x velocity of -6 becomes -5.
			if (Mathf.Abs (myRigidbody.velocity.x) < GameController.gameController.speed || myRigidbody.velocity.x > 0 && horizontalInput < 0
			    || myRigidbody.velocity.x < 0 && horizontalInput > 0) {
				myRigidbody.AddForce (Vector2.right * horizontalInput * moveForce);
			}
			if (Mathf.Abs (myRigidbody.velocity.x) >= GameController.gameController.speed) {
				myRigidbody.velocity = new Vector2 (Mathf.Sign (myRigidbody.velocity.x) * GameController.gameController.speed, myRigidbody.velocity.y);
			}
			previousHInput = 0;
		}
	}

	public void SetMoving (float horizontalInput) {
		// Remember the last direction when input drops to zero mid-air; Move uses it for the
		// drift.
		if (!grounded && horizontalInput == 0 && hInput != 0) {
			previousHInput = hInput;
		}
		hInput = horizontalInput;
		if (!grounded && previousHInput != 0) {
			wasMovedInAir = true;
		} else {
			wasMovedInAir = false;
		}
	}

	public void Stop() {
		hInput = 0;
		previousHInput = 0;
		myRigidbody.velocity = new Vector2 (0, myRigidbody.velocity.y);
	}

	public void Jump() {
		// Accept a jump on the ground, or in the air while the double jump is owned and unused.
		// FixedUpdate carries it out.
		if (grounded || (GameController.gameController.abilitiesList.Contains ("DoubleJump") && !doubleJump)) {
				jump = true;
		}
	}

	public void Flip () {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		// Mirroring comes from negating the x scale.
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	public void PlayOuch (AudioClip ouchClip) {
		if (!myAudioSource.isPlaying) {
			myAudioSource.clip = ouchClip;
			myAudioSource.Play ();
		}
	}

	void OnLevelWasLoaded(int level) {
		this.gameObject.layer = 8;
	}
}
