/*
 * Checks the world behaviours: camera and background following, looping background layers, object
 * pools and the spawners that draw from them, moving platforms, sounds and particles that act only
 * while seen, music across scene loads, and small UI helpers. Objects are placed with At and time
 * runs with Run. A layer moving 0.04 per frame at speed 2 in the background test shows frames of
 * 0.02 s, and the frame counts below are read that way. Visibility is changed by moving the Main
 * Camera with Look, so an object 100 units from it counts as unseen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest {

	static void Run (int frames) => EngineHost.RunFrames (frames);

	static GameObject At (string name, float x, float y, Action<GameObject> fill, Transform parent = null) =>
		Scenes.Make (name, go => { go.transform.position = new Vector3 (x, y, 0f); fill (go); }, parent);

	static GameObject Cam (float x = 0f, Action<GameObject> fill = null) =>
		At ("Main Camera", x, 0f, go => { go.tag = "MainCamera"; go.AddComponent<Camera> (); fill?.Invoke (go); });

	static void Look (GameObject cam, float x) => cam.transform.position = new Vector3 (x, 0f, 0f);

	/// <summary>
	/// The tag equals the name, so Player and Rock bodies can be found by tag.
	/// </summary>
	static GameObject Body (string name, float x) =>
		At (name, x, 0f, go => { go.tag = name; go.AddComponent<Rigidbody2D> (); go.AddComponent<CircleCollider2D> (); });

	/// <summary>
	/// Both lists start empty; only the pool test adds originals.
	/// </summary>
	static ObjectPooler Pool (GameObject go, GameObject prefab) {
		ObjectPooler pool = go.AddComponent<ObjectPooler> ();
		pool.pooledObject = prefab;
		pool.pooledObjects = new List<GameObject> ();
		pool.originalPooledObjects = new List<GameObject> ();
		return pool;
	}

	[Fact]
	public void CameraFollowsPastMarginWithinBoundsSwaysAndHandsOverToEndPoint () {
		GameObject player = Body ("Player", 0.5f);
		CameraFollow follow = null;
		GameObject cam = Cam (0f, go => {
			follow = go.AddComponent<CameraFollow> ();
			follow.drunk = true;
			follow.minXAndY = new Vector2 (-100f, -100f);
			follow.maxXAndY = new Vector2 (3f, 100f);
		});
		Body ("Rock", 30f);
		At ("HandOver", 30f, 0f, go => { go.AddComponent<CircleCollider2D> ().isTrigger = true; go.AddComponent<MoveCamera> ().endPoint = new Vector2 (-20f, 4f); });
		// The player at 0.5 is within the follow margin, so the camera stays at the origin; with
		// drunk set, yOffset is 2.7.
		Run (5);
		Assert.Equal (Vector3.zero, cam.transform.position);
		Assert.Equal (2.7f, follow.yOffset, 4);

		player.transform.position = new Vector3 (10f, 0f, 0f);
		// At x 10 the player is past the margin: one frame moves the camera 0.2, and 300 frames
		// bring it to maxXAndY.x, 3, where it stops.
		Run (1);
		Assert.Equal (0.2f, cam.transform.position.x, 4);
		Run (300);
		Assert.Equal (new Vector3 (3f, 0f, 0f), cam.transform.position);

		player.transform.position = new Vector3 (30f, 0f, 0f);
		// At x 30 the player enters the HandOver trigger, which turns off CameraFollow. Each
		// following frame keeps 98% of the gap to endPoint (-20, 4), so ten frames from (3, 0)
		// give x = -20 + 23 × 0.98^10 ≈ -1.21 and y = 4 - 4 × 0.98^10 ≈ 0.73. yOffset is then 2.5.
		Run (11);
		Assert.False (follow.enabled);
		Assert.Equal (-20f + 23f * Math.Pow (0.98, 10), cam.transform.position.x, 2);
		Assert.Equal (4f - 4f * Math.Pow (0.98, 10), cam.transform.position.y, 2);
		Assert.Equal (2.5f, follow.yOffset, 4);
	}

	[Fact]
	public void BackgroundFollowsPlayerHeightOnlyWhileGrounded () {
		// The player starts at y 10, and its ground is on layer 9. With no ground there, the
		// background stays at 0; once a ground collider on layer 9 is placed at the player, the
		// background follows to about y 9.
		StartGame ();
		GameObject player = Scenes.Player (new AudioMixer ());
		player.transform.position = new Vector3 (0f, 10f, 0f);
		player.GetComponent<PlayerController> ().whatIsGround = 1 << 9;
		GameObject back = Scenes.Make ("Background", go => {
			BackgroundFollow follow = go.AddComponent<BackgroundFollow> ();
			follow.minXAndY = new Vector2 (-100f, -100f);
			follow.maxXAndY = new Vector2 (100f, 100f);
		});
		Run (20);
		Assert.Equal (0f, back.transform.position.y);

		At ("Ground", 0f, 10f, go => { go.layer = 9; go.AddComponent<CircleCollider2D> (); });
		Run (200);
		Assert.Equal (9f, back.transform.position.y, 1);
	}

	[Fact]
	public void BackgroundLoopsByRepeatNearTheScreenAndStaysWhenFar () {
		Cam ();
		// Speed 2 moves a layer 0.04 per frame. After 126 frames the near layer is at 5.04; after
		// 251 it would be at 10.04, but the repeat of xSize 10 puts it back at 0.04. The far
		// layer, 100 from the camera, has not moved.
		Action<GameObject> layer = go => { MovingBackground m = go.AddComponent<MovingBackground> (); m.speed = 2f; m.xSize = 10f; };
		GameObject near = At ("Near", 0f, 0f, layer), far = At ("Far", 100f, 0f, layer);
		Run (1);
		Assert.Equal (0.04f, near.transform.position.x, 3);
		Run (125);
		Assert.Equal (5.04f, near.transform.position.x, 3);
		Run (125);
		Assert.Equal (0.04f, near.transform.position.x, 3);
		Assert.Equal (100f, far.transform.position.x);
	}

	[Fact]
	public void FallingObjectsSpawnFromThePoolOnlyWhileVisible () {
		GameObject cam = Cam ();
		GameObject rock = EngineHost.Prefab ("Rock");
		rock.AddComponent<Rigidbody2D> ();
		ObjectPooler pool = null;
		At ("Spawner", 1f, 2f, go => {
			go.AddComponent<SpriteRenderer> ();
			pool = Pool (go, rock);
			CreateFallingObject create = go.AddComponent<CreateFallingObject> ();
			create.minCreateTime = create.maxCreateTime = 1f;
		});
		// With both create times at 1 s, 110 frames (2.2 s) give two rocks at the spawner's
		// position.
		Run (110);
		Assert.Equal (2, pool.pooledObjects.Count);
		Assert.All (pool.pooledObjects, r => Assert.Equal (new Vector3 (1f, 2f, 0f), r.transform.position));

		// With the camera away, 150 frames spawn nothing.
		Look (cam, 100f);
		Run (150);
		Assert.Equal (2, pool.pooledObjects.Count);

		// The first spawn after the camera returns reuses the deactivated rock, so the count stays
		// at 2; the next spawn finds no inactive rock and grows the pool to 3.
		pool.pooledObjects[0].SetActive (false);
		Look (cam, 0f);
		Run (60);
		Assert.Equal (2, pool.pooledObjects.Count);
		Assert.True (pool.pooledObjects[0].activeSelf);
		Run (50);
		Assert.Equal (3, pool.pooledObjects.Count);
	}

	[Fact]
	public void OffScreenSpawnerSkipsUnlessAlwaysCreateAndFullPoolSpawnsNothing () {
		Cam ();
		// Each tuple is (x, alwaysCreate, willGrow). Off screen without alwaysCreate nothing
		// spawns, and off screen with it one rock is made in 120 frames. On screen, a pool that
		// cannot grow and starts empty gives nothing.
		ObjectPooler[] pools = new[] { (30f, false, true), (30f, true, true), (0f, true, false) }.Select (s => {
			ObjectPooler pool = null;
			At ("Spawner", s.Item1, 0f, go => {
				pool = Pool (go, EngineHost.Prefab ("Rock"));
				pool.willGrow = s.Item3;
				go.AddComponent<CreateFallingObject> ().alwaysCreate = s.Item2;
			});
			return pool;
		}).ToArray ();
		Run (120);
		Assert.Equal (new[] { 0, 1, 0 }, pools.Select (p => p.pooledObjects.Count));
	}

	[Fact]
	public void PoolSkipsDestroyedReusesInactiveGrowsFromOriginalsAndIsNullWhenFull () {
		ObjectPooler pool = Pool (Scenes.Make ("Pool", _ => { }), null);
		pool.originalPooledObjects.AddRange (new[] { EngineHost.Prefab ("A"), EngineHost.Prefab ("B") });
		// Six requests with willGrow on give six distinct clones, drawn from both originals A and
		// B.
		List<GameObject> got = Enumerable.Range (0, 6).Select (_ => pool.GetPooledObject ()).ToList ();
		Assert.Equal (new[] { "A(Clone)", "B(Clone)" }, got.Select (g => g.name).Distinct ().OrderBy (n => n));
		Assert.Equal (6, got.Distinct ().Count ());

		// The destroyed clone is skipped and the inactive one is returned. With every live entry
		// active and growth off, the result is null, and the list still holds all six entries.
		UnityEngine.Object.Destroy (got[1]);
		got[3].SetActive (false);
		Run (1);
		Assert.Same (got[3], pool.GetPooledObject ());
		got[3].SetActive (true);
		pool.willGrow = false;
		Assert.Null (pool.GetPooledObject ());
		Assert.Equal (6, pool.pooledObjects.Count);
	}

	[Fact]
	public void PlatformsSpawnAboveTheSpawnerMoveAndReturnToThePool () {
		GameObject plank = EngineHost.Prefab ("Plank");
		MovingPlatform moving = plank.AddComponent<MovingPlatform> ();
		moving.transformAlteration = 1f;
		plank.AddComponent<PlatformDestroy> ().destroyTime = 1f;
		ObjectPooler pool = null;
		At ("Spawner", 5f, 0f, go => {
			pool = Pool (go, plank);
			MovePlatform move = go.AddComponent<MovePlatform> ();
			move.moveTimeOne = move.moveTimeTwo = 3f;
		});
		// The platform appears 1 above the spawner, at (5, 1), as transformAlteration 1 gives;
		// after 60 frames (1.2 s, past destroyTime 1) it is inactive near x 7.
		Run (1);
		GameObject platform = Assert.Single (pool.pooledObjects);
		Assert.Equal (new Vector3 (5f, 1f, 0f), platform.transform.position);
		Run (60);
		Assert.False (platform.activeSelf);
		Assert.Equal (7f, platform.transform.position.x, 1);
		// Within 100 more frames the spawner takes the same object back from the pool near x 5 and
		// y 1, and it goes inactive again 60 frames later.
		Run (100);
		Assert.Same (platform, Assert.Single (pool.pooledObjects));
		Assert.True (platform.activeSelf);
		Assert.Equal (1f, platform.transform.position.y);
		Assert.InRange (platform.transform.position.x, 5f, 5.5f);
		Run (60);
		Assert.False (platform.activeSelf);
	}

	[Fact]
	public void VerticalMoverBouncesOnlyWhileSeen () {
		GameObject cam = Cam ();
		GameObject box = At ("Box", 0f, 0f, go => {
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<MovementController> ().vMovement = go.AddComponent<VerticalMovement> ();
		});
		// After 100 frames in view the box bounces with y between 1.8 and 2.2; out of view it
		// holds still, and within 2 frames of being seen again it moves lower.
		Run (100);
		float y = box.transform.position.y;
		Assert.InRange (y, 1.8f, 2.2f);
		Look (cam, 100f);
		Run (1);
		y = box.transform.position.y;
		Run (20);
		Assert.Equal (y, box.transform.position.y);
		Look (cam, 0f);
		Run (2);
		Assert.True (box.transform.position.y < y);
	}

	[Fact]
	public void MusicVolumeFromSliderLevelThreeMusicAndSnapshotOnEachLoad () {
		// musicVolume 0.3 is read by the music source and the slider; setMusicVolume writes the
		// new value to both the controller and the source.
		GameController gc = StartGame (g => g.musicVolume = 0.3f);
		AudioMixerSnapshot snap = new AudioMixerSnapshot (new AudioMixer (), "Level"), other = new AudioMixerSnapshot (snap.audioMixer, "Other");
		AudioClip theme = new AudioClip ();
		// The music object is a child of the controller's object, which the start test shows
		// lasting across scene loads, so the same source is checked after each load.
		GameObject music = Scenes.Make ("Music", go => {
			go.tag = "BackgroundMusic";
			go.AddComponent<AudioSource> ();
			go.AddComponent<AudioController> ();
			go.AddComponent<ChangeMusic> ().level03Music = theme;
			go.AddComponent<ChangeAudioSnapshot> ().mySnapshot = snap;
		}, gc.transform);
		GameObject slider = Scenes.Make ("Slider", go => { go.AddComponent<Slider> (); go.AddComponent<MusicSliderController> (); });
		Run (1);
		AudioSource source = music.GetComponent<AudioSource> ();
		Assert.True (source.isPlaying && source.ignoreListenerVolume);
		Assert.Equal (0.3f, source.volume);
		Assert.Equal (0.3f, slider.GetComponent<Slider> ().value);
		slider.GetComponent<MusicSliderController> ().setMusicVolume (0.6f);
		Assert.Equal (0.6f, gc.musicVolume);
		Assert.Equal (0.6f, source.volume);

		// Each load switches the mixer from Other back to the Level snapshot. Scene 2 leaves the
		// clip empty, while scene 3 sets level03Music, plays it again after Stop and takes the new
		// musicVolume 0.8.
		other.TransitionTo (0f);
		SceneManager.LoadScene (2);
		Run (1);
		Assert.Same (snap, snap.audioMixer.current);
		Assert.Null (source.clip);

		other.TransitionTo (0f);
		source.Stop ();
		gc.musicVolume = 0.8f;
		SceneManager.LoadScene (3);
		Run (1);
		Assert.Same (snap, snap.audioMixer.current);
		Assert.Same (theme, source.clip);
		Assert.True (source.isPlaying);
		Assert.Equal (0.8f, source.volume);
	}

	[Fact]
	public void ButtonSoundNeedsAnEnabledSourceAndCollisionSoundNeedsToBeSeen () {
		Cam ();
		AudioClip clip = new AudioClip ();
		GameObject button = Scenes.Make ("Button", go => { go.AddComponent<AudioSource> (); go.AddComponent<PlaySound> ().clipToPlay = clip; });
		AudioSource source = button.GetComponent<AudioSource> ();
		// PlaySound plays its clip only while the source is enabled.
		button.GetComponent<PlaySound> ().PlayMySound ();
		Assert.True (source.isPlaying);
		Assert.Same (clip, source.clip);
		source.enabled = false;
		button.GetComponent<PlaySound> ().PlayMySound ();
		Assert.False (source.isPlaying);

		// Each drum has a Rock body on it; only the drum near the camera plays the clip as a
		// one-shot on the collision.
		AudioSource[] drums = new[] { 0f, 50f }.Select (x => {
			Body ("Rock", x);
			return At ("Drum", x, 0f, go => {
				go.AddComponent<SpriteRenderer> ();
				go.AddComponent<AudioSource> ();
				go.AddComponent<CircleCollider2D> ();
				go.AddComponent<PlaySoundOnCollision> ().sounds = new[] { clip };
			}).GetComponent<AudioSource> ();
		}).ToArray ();
		Run (1);
		Assert.Same (clip, drums[0].lastOneShot);
		Assert.Null (drums[1].lastOneShot);
	}

	[Fact]
	public void CreatureSoundPlaysWhenSeenAndFadesOutWhenGone () {
		GameObject cam = Cam (100f);
		AudioMixerSnapshot quiet = new AudioMixerSnapshot (new AudioMixer (), "Quiet"), normal = new AudioMixerSnapshot (quiet.audioMixer, "Normal");
		AudioSource source = At ("Frog", 0f, 0f, go => {
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<AudioSource> ();
			PlaySoundWhenVisible sound = go.AddComponent<PlaySoundWhenVisible> ();
			sound.normalSnapshot = normal;
			sound.quietSnapshot = quiet;
		}).GetComponent<AudioSource> ();
		// Out of view the frog is silent; once seen, it plays and Normal becomes current.
		Run (5);
		Assert.False (source.isPlaying);
		Look (cam, 0f);
		Run (1);
		Assert.True (source.isPlaying);
		Assert.Same (normal, quiet.audioMixer.current);
		Look (cam, 100f);
		// Right after leaving view, Quiet is current while the sound still plays, and the sound
		// has stopped 11 frames later.
		Run (1);
		Assert.True (source.isPlaying);
		Assert.Same (quiet, quiet.audioMixer.current);
		Run (11);
		Assert.False (source.isPlaying);
	}

	[Fact]
	public void CreatureSoundKeepsPlayingWhileItsTwinIsSeen () {
		GameObject cam = Cam ();
		AudioMixerSnapshot quiet = new AudioMixerSnapshot (new AudioMixer (), "Quiet");
		SpriteRenderer twin = At ("Twin", 8f, 0f, go => go.AddComponent<SpriteRenderer> ()).GetComponent<SpriteRenderer> ();
		AudioSource source = At ("Frog", 0f, 0f, go => {
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<AudioSource> ();
			PlaySoundWhenVisible sound = go.AddComponent<PlaySoundWhenVisible> ();
			sound.quietSnapshot = quiet;
			sound.anotherRenderer = twin;
		}).GetComponent<AudioSource> ();
		Run (1);
		// The camera at 12 loses the frog but still sees its twin at 8, so after 30 frames the
		// sound plays and no snapshot has been set; with both out of view it stops and Quiet is
		// current.
		Look (cam, 12f);
		Run (30);
		Assert.True (source.isPlaying);
		Assert.Null (quiet.audioMixer.current);
		Look (cam, 100f);
		Run (30);
		Assert.False (source.isPlaying);
		Assert.Same (quiet, quiet.audioMixer.current);
	}

	[Fact]
	public void ParticleSoundPlaysAtEachCycleStartWhileSeen () {
		GameObject cam = Cam ();
		AudioSource source = At ("Fire", 0f, 0f, go => {
			go.AddComponent<ParticleSystem> ().duration = 1f;
			go.AddComponent<AudioSource> ();
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<PlayParticleSound> ().sounds = new[] { new AudioClip () };
		}).GetComponent<AudioSource> ();
		// A 1 s cycle is 50 frames. The sound starts within 2 frames, stays stopped through frame
		// 22 and starts again by frame 57 with the next cycle; unseen, no cycle plays it.
		Run (2);
		Assert.True (source.isPlaying);
		source.Stop ();
		Run (20);
		Assert.False (source.isPlaying);
		Run (35);
		Assert.True (source.isPlaying);
		source.Stop ();
		Look (cam, 100f);
		Run (50);
		Assert.False (source.isPlaying);
	}

	[Fact]
	public void ParticlesEmitOnlyWhileSeenAndStartThreeSecondsAfterThePlayerEnters () {
		GameObject cam = Cam (100f);
		ParticleSystem smoke = At ("Smoke", 0f, 0f, go => {
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<ParticlesController> ().myParticleSystem = go.AddComponent<ParticleSystem> ();
		}).GetComponent<ParticleSystem> ();
		GameObject sparks = null;
		At ("Chest", 20f, 0f, go => {
			go.AddComponent<CircleCollider2D> ().isTrigger = true;
			sparks = Scenes.Make ("Sparks", s => s.AddComponent<ParticleSystem> ().playOnAwake = false, go.transform);
			go.AddComponent<PlayParticles> ().myParticlesSystem = sparks;
		});
		GameObject player = Body ("Player", 0f);
		// Smoke emission is off while the camera is away and on once it sees the smoke; the chest
		// sets playOnAwake on its hidden sparks at start.
		Run (1);
		Assert.False (smoke.emission.enabled);
		Assert.False (sparks.activeSelf);
		Assert.True (sparks.GetComponent<ParticleSystem> ().playOnAwake);
		Look (cam, 0f);
		Run (1);
		Assert.True (smoke.emission.enabled);

		// The player enters the chest trigger. Three seconds are 150 frames, so the sparks are
		// still hidden after 146 frames and shown within 10 more.
		player.transform.position = new Vector3 (20f, 0f, 0f);
		Run (146);
		Assert.False (sparks.activeSelf);
		Run (10);
		Assert.True (sparks.activeSelf);
	}

	[Fact]
	public void EnabledChildBringsItsParentToFrontAndImageCanBeHidden () {
		GameObject menu = Scenes.Make ("Menu", _ => { });
		GameObject first = Scenes.Make ("First", _ => { }, menu.transform);
		GameObject popup = Scenes.Make ("Popup", go => go.AddComponent<BringToFront> (), first.transform);
		popup.SetActive (false);
		Scenes.Make ("Second", _ => { }, menu.transform);
		// Enabling the popup moves its parent First after Second, making it the last child of
		// Menu.
		popup.SetActive (true);
		Assert.Same (first.transform, menu.transform.children.Last ());

		Image image = popup.AddComponent<Image> ();
		// DisableImage turns off the Image on its own object.
		popup.AddComponent<ManageImageComponent> ().DisableImage ();
		Assert.False (image.enabled);
	}
}
