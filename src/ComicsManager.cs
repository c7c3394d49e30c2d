/*
 * Drives a level's dialogue scene. Each NextText call shows the next Speech that GameController
 * stores for this level: the left bubble for the player, or the right bubble for one of up to
 * three partners. It also triggers that speaker's "Speak" animation and plays a clip chosen by the
 * line's intonation. When the lines run out, it awards level-specific achievements, raises
 * openedLevel, shows the level-end canvas with the score, saves and disables itself. order is the
 * index of the next line and resets to 0 on start and on scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComicsManager : MonoBehaviour {

	public GameObject leftBubble;
	public GameObject rightBubble;
	/// <summary>
	/// The level number, used as the key into GameController.speeches and in the achievement and
	/// unlock checks at the end.
	/// </summary>
	public int level;
	public LoadOnClick loader;
	public Image mainImage;
	public Text leftText;
	public Text rightText;

	public GameObject [] partners;
	public GameObject levelEndCanvas;

	private Speech [] speechArray;

	private Animator [] partnerAnims;
	private AudioSource[] partnerAudioSources;

	private GameObject player;
	private Animator playerAnim;
	private AudioSource playerAudioSource;

	/// <summary>
	/// Index of the next speechArray entry to show; NextText increments it after each line.
	/// </summary>
	private int order;

	private int maxPartners = 3;

	void Start () {
		if (GameController.gameController.speeches.ContainsKey (level)) {
			// With no entry for this level, speechArray stays null and the first NextText call
			// goes straight to the level-end branch.
			speechArray =  GameController.gameController.speeches[level];
		}

		// The arrays are sized to maxPartners (3), so partners, when not empty, must hold at most
		// three entries with partner 0 set.
		if (partners != null  &&  partners.Length > 0  &&  partners[0] != null)
        {
            partnerAnims = new Animator[maxPartners];
            partnerAudioSources = new AudioSource[maxPartners];
            for (int i = 0; i < partners.Length; i++)
            {
                partnerAnims[i] = partners[i].GetComponent<Animator>();
                partnerAudioSources[i] = partners[i].GetComponent<AudioSource>();
            }
		}

		player = GameObject.FindGameObjectWithTag ("Player");
		playerAnim = player.GetComponent<Animator> ();
		playerAudioSource = player.GetComponent<AudioSource> ();

		order = 0;
	}

	void OnLevelWasLoaded()
	{
		order = 0;
	}

	public void NextText() {
		if (speechArray != null && order < speechArray.Length) {
			Speech tmp = speechArray [order];
			if (tmp.left) {
				leftBubble.SetActive (true);
				leftText.text = tmp.text;
				rightBubble.SetActive (false);

                // On level 20, the twelfth line (order 11) also switches the player's animator.
                if (level == 20 && order == 11)
                {
                    player.GetComponent<SwitchAnimator>().SwitchAnim();
                }

				if (playerAnim) {
					playerAnim.SetTrigger ("Speak");
				}


				if (playerAudioSource.isPlaying) {
					playerAudioSource.Stop ();
				}
				player.GetComponent<SpeechController> ().mySnapshot.TransitionTo (0f);

				AudioClip tempAudioClip = new AudioClip();
				if (tmp.intonation == Speech.GREETING) {
					tempAudioClip = player.GetComponent<SpeechController> ().greeting ();
				}
				else if (tmp.intonation == Speech.QUESTION) {
					tempAudioClip = player.GetComponent<SpeechController> ().question ();
				}
				else if (tmp.intonation == Speech.STATEMENT) {
					tempAudioClip = player.GetComponent<SpeechController> ().statement ();
				}

				playerAudioSource.clip = tempAudioClip;
				playerAudioSource.Play ();
			} 
			else {
				leftBubble.SetActive (false);

				// partnerIndex picks both the right bubble's x position and which entry of
				// partners speaks, so it must lie within the partner arrays.
				int partnerIndex = tmp.partnerIndex;
                RectTransform rightBubbleTransform = rightBubble.GetComponent<RectTransform>();

                // Index 0 puts the bubble at x 100, 1 at 60 and 2 at 190; any other value keeps
                // its current x.
                if(partnerIndex == 0)
                {
                    rightBubbleTransform.anchoredPosition = new Vector2(100, rightBubbleTransform.anchoredPosition.y);
                }
                else if (partnerIndex == 1)
                {
                    rightBubbleTransform.anchoredPosition = new Vector2(60, rightBubbleTransform.anchoredPosition.y);
                }
                else if (partnerIndex == 2)
                {
                    rightBubbleTransform.anchoredPosition = new Vector2(190, rightBubbleTransform.anchoredPosition.y);
                }

				rightText.text = tmp.text;
				rightBubble.SetActive (true);

				// Start builds partnerAnims and partnerAudioSources only when partners is
				// non-empty with entry 0 set. These null checks let a scene without partners show
				// right-bubble text silently.
				if (partnerAnims != null) {
					partnerAnims [partnerIndex].SetTrigger ("Speak");
				}

				if (partnerAudioSources != null) {
					if (partnerAudioSources [partnerIndex].isPlaying) {
						partnerAudioSources [partnerIndex].Stop ();
					}
					partners[partnerIndex].GetComponent<SpeechController> ().mySnapshot.TransitionTo (0f);

					AudioClip tempAudioClip = new AudioClip();
					if (tmp.intonation == Speech.GREETING) {
						tempAudioClip = partners[partnerIndex].GetComponent<SpeechController> ().greeting ();
					}
					else if (tmp.intonation == Speech.QUESTION) {
						tempAudioClip = partners[partnerIndex].GetComponent<SpeechController> ().question ();
					}
					else if (tmp.intonation == Speech.STATEMENT) {
						tempAudioClip = partners[partnerIndex].GetComponent<SpeechController> ().statement ();
					}

					partnerAudioSources [partnerIndex].clip = tempAudioClip;
					partnerAudioSources [partnerIndex].Play ();

				}
			}

			order++;
		} 
		else {
            // The level-end branch: each achievement below is added at most once, only on its own
            // level, and sets achievUnlocked for the badge.
            if (!GameController.gameController.achievementsList.Contains("Love") && level == 4)
            {
                GameController.gameController.achievementsList.Add("Love");
                GameController.gameController.achievUnlocked = true;
            }

            if (!GameController.gameController.achievementsList.Contains("WarCheese") && level == 11)
            {
                GameController.gameController.achievementsList.Add("WarCheese");
                GameController.gameController.achievUnlocked = true;
            }

            if (!GameController.gameController.achievementsList.Contains("ShroedingerCheese") && level == 17)
            {
                GameController.gameController.achievementsList.Add("ShroedingerCheese");
                GameController.gameController.achievUnlocked = true;
            }

            if (!GameController.gameController.achievementsList.Contains("GameEnd") && level == 20)
            {
                GameController.gameController.achievementsList.Add("GameEnd");
                GameController.gameController.achievUnlocked = true;
            }

            // Level 7 also needs the player's health still at 3.
            if (!GameController.gameController.achievementsList.Contains("RobinFruit") && level == 7 && 
                player.GetComponent<PlayerHealth>().health == 3 )           
            {
                GameController.gameController.achievementsList.Add("RobinFruit");  
                GameController.gameController.achievUnlocked = true;
            }

            // Level 14 also needs healthWasZero to be false.
            if (!GameController.gameController.achievementsList.Contains("Joe") && level == 14 && 
                !player.GetComponent<PlayerHealth>().healthWasZero)
            {
                GameController.gameController.achievementsList.Add("Joe");  
                GameController.gameController.achievUnlocked = true;
            }

            // level now names the next level, capped at 20: finishing 19 gives 20, and 20 stays
            // 20.
            if (level < 20)
            {
                level++;
            }
            
            // openedLevel is only raised here, so replaying an early level keeps it; e.g.
            // finishing 5 with openedLevel 9 leaves 9.
            if(GameController.gameController.openedLevel < level)
            {
                GameController.gameController.openedLevel = level;
            }

			levelEndCanvas.SetActive (true);
			// Writes GameController's score into the first Text under the level-end canvas.
			levelEndCanvas.GetComponentInChildren<Text> ().text = GameController.gameController.score.ToString ();
			GameController.gameController.Save ();
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Replays the player's greeting when the manager is re-enabled with the left bubble showing.
	/// Unity calls OnEnable before Start, so the player references may still be unset; the null
	/// checks cover that first call.
	/// </summary>
	void OnEnable()
        {
            if (leftBubble.activeSelf)
            {
                if (playerAnim) {
                    playerAnim.SetTrigger("Speak");
                }
              if (!playerAudioSource)
            {
                player = GameObject.FindGameObjectWithTag("Player");
                playerAudioSource = player.GetComponent<AudioSource>();
            }

                if (playerAudioSource.isPlaying)
                {
                    playerAudioSource.Stop();
                }
            playerAudioSource.clip = player.GetComponent<SpeechController>().greeting();
            playerAudioSource.Play(); 
            }   
        }
}
