/*
 * Tests for the player's movement, jumping, hearts and invincibility, the guns and lurking enemies
 * near it, and the gas attack button. Each test starts the menu scene through GameTest and builds
 * the rest in code from the helpers: a player standing on a large ground circle, plain enemies, a
 * gunman with a bullet prefab, gas foes, the gas button, and a press that holds the pointer for a
 * set number of frames. Time moves only through EngineHost.RunFrames and Time.timeScale, so every
 * expectation is a count of frames or a position in world units, and contact messages come from
 * the circles these helpers add.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest {

	static GameObject At (string name, float x, float y, string tag, Action<GameObject> fill = null) =>
		Scenes.Make (name, go => { go.tag = tag; go.transform.position = new Vector3 (x, y, 0); fill?.Invoke (go); });

	static CircleCollider2D Circle (GameObject go, float radius) {
		CircleCollider2D c = go.AddComponent<CircleCollider2D> ();
		c.radius = radius;
		return c;
	}

	/// <summary>The level's player standing on a ground circle (layer 9), with 3 hearts.</summary>
	static GameObject Player () {
		// The ground circle has radius 50 around y = -50.1, so its top edge is at y = -0.1, just
		// under a player standing at the origin.
		At ("Ground", 0, -50.1f, "Untagged", g => { g.layer = 9; Circle (g, 50); });
		GameObject player = Scenes.Player (new AudioMixer ());
		// 1 << 9 is 512, so the mask & (1 << layer) test in OverlapCircleAll passes for the
		// ground's layer 9 alone.
		player.GetComponent<PlayerController> ().whatIsGround = 1 << 9;
		PlayerHealth ph = player.GetComponent<PlayerHealth> ();
		ph.hearts = Enumerable.Range (0, 3).Select (i => Scenes.Make ("Heart", h => h.AddComponent<Image> ()).GetComponent<Image> ()).ToArray ();
		(ph.lastChanceCanvas = Scenes.Make ("LastChance", c => { })).SetActive (false);
		ph.particlesCollider = Scenes.Make ("Particles", p => { });
		ph.repeatDamagePeriod = 0.5f;
		return player;
	}

	static GameObject Enemy (float x) => At ("Enemy", x, 0, "Enemy", e => Circle (e, 0.5f));

	/// <summary>
	/// This builds a soldier tagged Enemy with a gun child at its origin; the gun fires copies of a
	/// bullet prefab that has a body and a 0.1 trigger circle, with timeBetweenBullets 1 and speed
	/// 10.
	/// </summary>
	static GameObject Gunman (float x) {
		GameObject prefab = EngineHost.Prefab ("Bullet");
		prefab.tag = "Bullet";
		prefab.AddComponent<Rigidbody2D> ();
		Circle (prefab, 0.1f).isTrigger = true;
		prefab.AddComponent<Bullet> ();
		GameObject body = At ("Soldier", x, 0, "Enemy");
		Scenes.Make ("Gun", g => {
			g.transform.localPosition = Vector3.zero;
			g.AddComponent<Animator> ();
			g.AddComponent<AudioSource> ();
			Gun gun = g.AddComponent<Gun> ();
			gun.bullet = prefab.GetComponent<Rigidbody2D> ();
			gun.timeBetweenBullets = 1;
			gun.speed = 10;
			gun.leftHandAnim = new RuntimeAnimatorController ();
			gun.rightHandAnim = new RuntimeAnimatorController ();
		}, body.transform);
		return body;
	}

	/// <summary>
	/// The prefab itself is never counted, as the later expectation of zero bullets shows.
	/// </summary>
	static int Bullets () => GameObject.FindGameObjectsWithTag ("Bullet").Length;

	static GasAttack GasButton () => Scenes.Make ("GasButton", b => {
		b.AddComponent<Image> ();
		b.AddComponent<Button> ();
		b.AddComponent<GasAttack> ().shouts = new[] { new AudioClip () };
	}).GetComponent<GasAttack> ();

	static GameObject Foe (float x) => At ("Foe", x, 0, "Enemy", e => e.AddComponent<EnemyHealth> ());

	/// <summary>
	/// The pointer goes down at (100, 100) and comes up moved right by the given number of pixels;
	/// the extra frame lets the release be handled.
	/// </summary>
	static void Press (GasAttack gas, int frames, float moved) {
		gas.OnPointerDown (new PointerEventData { position = new Vector2 (100, 100) });
		EngineHost.RunFrames (frames);
		gas.OnPointerUp (new PointerEventData { position = new Vector2 (100 + moved, 100) });
		EngineHost.RunFrames (1);
	}

	[Fact]
	public void PlayerRunsToTheSpeedCapFlipsStopsJumpsAndSaysOuchOnce () {
		GameController gc = StartGame ();
		PlayerController pc = Player ().GetComponent<PlayerController> ();
		Rigidbody2D body = pc.GetComponent<Rigidbody2D> ();
		AudioSource audio = pc.GetComponent<AudioSource> ();
		pc.moveForce = 100;
		EngineHost.RunFrames (2);
		Assert.True (pc.grounded);

		pc.SetMoving (1);
		EngineHost.RunFrames (1);
		// With moveForce 100, one frame gives a speed of 2; four frames later the speed is held at
		// gc.speed, so the cap stops any further growth.
		Assert.Equal (2, body.velocity.x, 3);
		EngineHost.RunFrames (4);
		Assert.Equal (gc.speed, body.velocity.x);
		Assert.True (pc.facingRight);

		pc.SetMoving (-1);
		EngineHost.RunFrames (1);
		Assert.False (pc.facingRight);
		Assert.Equal (-1, pc.transform.localScale.x);

		pc.Stop ();
		EngineHost.RunFrames (1);
		Assert.Equal (0, body.velocity.x);

		pc.Jump ();
		EngineHost.RunFrames (1);
		Assert.Equal (gc.jumpVelocity, body.velocity.y);
		Assert.Same (pc.jumpClips[0], audio.lastOneShot);
		Assert.False (pc.grounded);

		AudioClip ouch = new AudioClip (), other = new AudioClip ();
		// The second clip is dropped while the first still plays, so the source keeps the first.
		pc.PlayOuch (ouch);
		pc.PlayOuch (other);
		Assert.Same (ouch, audio.clip);
		Assert.True (audio.isPlaying);
	}

	[Fact]
	public void DoubleJumpNeedsTheAbilityAndComesOncePerFlight () {
		GameController gc = StartGame ();
		PlayerController pc = Player ().GetComponent<PlayerController> ();
		Rigidbody2D body = pc.GetComponent<Rigidbody2D> ();
		// Two jumps a frame apart, the second from a standstill in the air: their vertical speeds.
		(float, float) JumpTwice () {
			pc.Jump ();
			EngineHost.RunFrames (1);
			float first = body.velocity.y;
			body.velocity = Vector2.zero;
			pc.Jump ();
			EngineHost.RunFrames (1);
			return (first, body.velocity.y);
		}
		EngineHost.RunFrames (2);
		Assert.Equal ((gc.jumpVelocity, 0f), JumpTwice ());

		gc.abilitiesList.Add ("DoubleJump");
		// The player is still in the air from the last call, so the first jump here is the double
		// jump and the second finds it already spent for this flight.
		Assert.Equal ((gc.jumpVelocity, 0f), JumpTwice ());

		// Landing gives the double jump back.
		pc.transform.position = Vector3.zero;
		// Back at the origin, the ground check finds the ground again, so a ground jump and then
		// the double jump both lift.
		EngineHost.RunFrames (2);
		Assert.Equal ((gc.jumpVelocity, gc.jumpVelocity), JumpTwice ());
	}

	[Fact]
	public void EnemyHitCostsAHeartRespawnsAtAVisiblePointAndInvincibilityButtonEarnsKnight () {
		GameController gc = StartGame ();
		// With the camera at the origin, orthographicSize 5 and the 1280 by 720 screen give a half
		// width of 5 × 1280 / 720 ≈ 8.9, so the spawn point at x = 20 is off screen and the one at
		// x = 3 is on it.
		Scenes.Make ("Camera", c => { c.tag = "MainCamera"; c.AddComponent<Camera> (); });
		At ("Far", 20, 0, "SpawnPoint");
		At ("Near", 3, 0, "SpawnPoint");
		PlayerHealth ph = Player ().GetComponent<PlayerHealth> ();
		EngineHost.RunFrames (30);
		Enemy (0.8f);
		EngineHost.RunFrames (1);
		Assert.Equal (2, ph.health);
		Assert.Equal (new[] { true, true, false }, ph.hearts.Select (h => h.gameObject.activeSelf));
		Assert.Equal (3, ph.transform.position.x);
		Assert.True (ph.isInvincible);
		Assert.Equal (13, ph.particlesCollider.layer);
		// Invincibility after the hit lasts past 20 frames but ends within 10 more, and the player
		// is then back on layer 8.
		EngineHost.RunFrames (20);
		Assert.True (ph.isInvincible);
		EngineHost.RunFrames (10);
		Assert.False (ph.isInvincible);
		Assert.Equal (8, ph.gameObject.layer);

		// Going from 19 to 20 uses earns Knight; the button refills within 60 frames, while this
		// invincibility lasts past them and is over by 110.
		gc.invincibilityTimes = 19;
		gc.invincibilityFillTime = 1;
		ph.SetInvincibility ();
		Assert.Equal (20, gc.invincibilityTimes);
		Assert.Contains ("Knight", gc.achievementsList);
		Assert.True (gc.achievUnlocked);
		Assert.True (ph.isInvincible);
		Assert.False (ph.invincibilityButton.interactable);
		EngineHost.RunFrames (60);
		Assert.True (ph.invincibilityButton.interactable);
		Assert.Equal (1, ph.invincibilityButton.GetComponent<Image> ().fillAmount);
		Assert.True (ph.isInvincible);
		EngineHost.RunFrames (50);
		Assert.False (ph.isInvincible);
	}

	[Fact]
	public void TouchingEnemyHurtsOncePerRepeatDamagePeriodAndNotWhileInvincible () {
		GameController gc = StartGame ();
		PlayerHealth ph = Player ().GetComponent<PlayerHealth> ();
		GameObject enemy = Enemy (0.5f);
		// The first touch hurts within 30 frames; after it, staying in contact leaves health at 2
		// up to frame 50 and costs the next heart by frame 55.
		EngineHost.RunFrames (30);
		Assert.Equal (2, ph.health);
		EngineHost.RunFrames (20);
		Assert.Equal (2, ph.health);
		EngineHost.RunFrames (5);
		Assert.Equal (1, ph.health);

		ph.SetInvincibility ();
		// A second call while already invincible adds no use to invincibilityTimes.
		ph.SetInvincibility ();
		Assert.Equal (1, gc.invincibilityTimes);
		// Leaves and touches again while invincible: neither the new contact nor staying hurts.
		enemy.transform.position = new Vector3 (5, 0, 0);
		EngineHost.RunFrames (40);
		enemy.transform.position = new Vector3 (0.5f, 0, 0);
		EngineHost.RunFrames (50);
		Assert.Equal (1, ph.health);
		// Once invincibility ends, the contact that stayed hurts again.
		EngineHost.RunFrames (20);
		Assert.Equal (0, ph.health);
	}

	[Fact]
	public void HitAtZeroHealthOpensLastChanceAndStopsTimeSoGunsHoldFire () {
		StartGame ();
		PlayerHealth ph = Player ().GetComponent<PlayerHealth> ();
		ph.health = 0;
		// The gunman at x = 30 fires nothing in these 60 frames, as the final count of one bullet
		// shows.
		GameObject soldier = Gunman (30);
		EngineHost.RunFrames (60);
		GameObject enemy = Enemy (0.5f);
		EngineHost.RunFrames (1);
		UnityEngine.Object.Destroy (enemy);
		Assert.True (ph.lastChanceCanvas.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.True (ph.healthWasZero);
		Assert.Equal (0, ph.health);

		soldier.transform.position = new Vector3 (5, 0, 0);
		// With timeScale 0, Time.Advance sets deltaTime to step × 0 = 0, so game time stands still
		// and the gun, now in range at x = 5, cannot shoot until timeScale is 1 again.
		EngineHost.RunFrames (5);
		Animator gunAnim = soldier.GetComponentInChildren<Animator> ();
		Assert.False (gunAnim.GetBool ("Shoot"));
		Time.timeScale = 1;
		EngineHost.RunFrames (2);
		Assert.True (gunAnim.GetBool ("Shoot"));
		Assert.Equal (1, Bullets ());
	}

	[Fact]
	public void GunInRangeFiresEveryPeriodAndItsBulletHurtsThePlayerAndVanishes () {
		StartGame ();
		PlayerHealth ph = Player ().GetComponent<PlayerHealth> ();
		Gun gun = Gunman (5).GetComponentInChildren<Gun> ();
		EngineHost.RunFrames (60);
		// One bullet has left the gun at x = 5 and has not yet reached the player.
		Assert.Equal (1, Bullets ());
		Assert.Equal (3, ph.health);
		EngineHost.RunFrames (30);
		// That bullet hit the player, cost a heart and is gone; 20 frames later the next one is
		// out.
		Assert.Equal (0, Bullets ());
		Assert.Equal (2, ph.health);
		EngineHost.RunFrames (20);
		Assert.Equal (1, Bullets ());
		Assert.Same (gun.rightHandAnim, gun.GetComponent<Animator> ().runtimeAnimatorController);

		// A mirrored body shoots with the left hand.
		gun.transform.parent.localScale = new Vector3 (-1, 1, 1);
		EngineHost.RunFrames (50);
		Assert.Same (gun.leftHandAnim, gun.GetComponent<Animator> ().runtimeAnimatorController);

		// Touching a gun's holder, on entering or staying, does no contact damage.
		gun.fireRadius = 0;
		// With fireRadius 0 no new shot comes, and 50 frames let any bullet in flight finish, so
		// the checks below can only see touch damage.
		EngineHost.RunFrames (50);
		ph.health = 2;
		gun.transform.parent.position = new Vector3 (0.5f, 0, 0);
		Circle (gun.transform.parent.gameObject, 0.5f);
		EngineHost.RunFrames (60);
		Assert.Equal (2, ph.health);
	}

	[Fact]
	public void LurkerTurnsAtObstacleJumpsOutNearThePlayerAndReturnsToPatrol () {
		StartGame ();
		GameObject player = Player ();
		// This rock sits on layer 10, the layer whatIsObstacle selects, two units right of the
		// lurker.
		At ("Rock", 7, 0, "Obstacle", r => { r.layer = 10; Circle (r, 0.5f); });
		Animator anim = null;
		HorizontalMovement patrol = null;
		GameObject lurker = At ("Lurker", 5, 0, "Enemy", e => {
			e.AddComponent<Rigidbody2D> ();
			patrol = e.AddComponent<HorizontalMovement> ();
			patrol.whatIsObstacle = 1 << 10;
			e.AddComponent<LurkingEnemy> ().anim = anim = e.AddComponent<Animator> ();
			Scenes.Make ("frontCheck", f => f.transform.localPosition = new Vector3 (0.6f, 0, 0), e.transform);
		});
		Rigidbody2D body = lurker.GetComponent<Rigidbody2D> ();
		EngineHost.RunFrames (30);
		// Meeting the rock has turned the lurker round: x scale -1 and patrol speed -2.
		Assert.Equal (-1, lurker.transform.localScale.x);
		Assert.Equal (-2, body.velocity.x);

		EngineHost.RunFrames (100);
		// Walking left it nears the player at the origin, switches to attack, turns patrol off and
		// jumps: it is above the ground and past x = 2.
		Assert.True (anim.GetBool ("Attack"));
		Assert.False (patrol.enabled);
		Assert.True (lurker.transform.position.y > 0);
		Assert.True (lurker.transform.position.x < 2);

		player.transform.position = new Vector3 (-20, 0, 0);
		// With the player 20 units away, the lurker lands back near y = 0 and patrols left again.
		EngineHost.RunFrames (120);
		Assert.False (anim.GetBool ("Attack"));
		Assert.True (patrol.enabled);
		Assert.Equal (-2, body.velocity.x);
		Assert.InRange (lurker.transform.position.y, -0.1f, 0.1f);
	}

	[Fact]
	public void LongStillPressGassesNearEnemiesOncePerLevelAndEarnsSmellOfCheese () {
		GameController gc = StartGame ();
		gc.abilitiesList.Add ("GasAttack");
		gc.killedWithGasAttack = 13;
		GameObject player = Player ();
		GasAttack gas = GasButton ();
		GameObject[] foes = { Foe (3), Foe (-5), Foe (15) };
		EngineHost.RunFrames (1);
		Press (gas, 60, 10);
		// A 60 frame press that moved 10 pixels gasses the foes 3 and 5 units away but not the one
		// at 15; (bool)f is false for a destroyed object.
		Assert.Equal (new[] { false, false, true }, foes.Select (f => (bool)f));
		// 13 plus the two kills makes 15, which earns SmellOfCheese.
		Assert.Equal (15, gc.killedWithGasAttack);
		Assert.Contains ("SmellOfCheese", gc.achievementsList);
		Assert.False (gas.GetComponent<Button> ().interactable);

		foes[2].transform.position = new Vector3 (2, 0, 0);
		// A second press in the same level does nothing, even with a foe 2 units away.
		Press (gas, 60, 0);
		Assert.True (foes[2]);

		UnityEngine.Object.DontDestroyOnLoad (player);
		UnityEngine.Object.DontDestroyOnLoad (gas);
		GameObject next = null;
		EngineHost.SetScene (2, () => next = Foe (2));
		SceneManager.LoadScene (2);
		EngineHost.RunFrames (1);
		// The new level gives the use back: its foe is destroyed, while killedWithGasAttack stays
		// at 15.
		Press (gas, 60, 0);
		Assert.False (next);
		Assert.Equal (15, gc.killedWithGasAttack);
	}

	[Fact]
	public void ShortMovedOrEmptyPressAbortsWithoutKillingOrSpendingTheUse () {
		GameController gc = StartGame ();
		gc.abilitiesList.Add ("GasAttack");
		Animator anim = Player ().GetComponent<Animator> ();
		GasAttack gas = GasButton ();
		GameObject foe = Foe (3);
		EngineHost.RunFrames (1);
		// A 25 frame hold is too short, so the animator gets GasAttackAborted.
		Press (gas, 25, 0);
		Assert.True (anim.GetBool ("GasAttackAborted"));
		// The Animator only keeps what was set on it, so the flag has to be cleared here before
		// the next check.
		anim.SetBool ("GasAttackAborted", false);
		Press (gas, 60, 40);
		Assert.True (anim.GetBool ("GasAttackAborted"));
		Assert.True (foe);
		Assert.Equal (0, gc.killedWithGasAttack);

		// A good press with nobody in range costs no use either.
		foe.transform.position = new Vector3 (15, 0, 0);
		Press (gas, 60, 0);
		// Had the empty press spent the use, this foe would survive the next press.
		foe.transform.position = new Vector3 (3, 0, 0);
		// A move of 30 pixels still counts as a still press, where 40 aborted above, so the
		// allowed move lies between 30 and 40 pixels.
		Press (gas, 60, 30);
		Assert.False (foe);
	}
}
