/*
 * Shows a rewarded video ad and pays out for finishing it. On enable, the ad button appears at
 * once if the "rewardedVideo" placement is ready. Otherwise the button is hidden and a coroutine
 * polls readiness every second until it can appear; disabling the object stops that poll.
 * ShowRewardedAd passes HandleShowResult to the ad service as its callback, and only a finished
 * view changes game state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class AdManager : MonoBehaviour {

    public GameObject adButton;

    void OnEnable () {
        if(Advertisement.IsReady("rewardedVideo"))
        {
            adButton.SetActive(true);
        }
        else
        {
            adButton.SetActive(false);
            // Started by name so that StopCoroutine("CheckForAd") in OnDisable can stop it.
            StartCoroutine("CheckForAd");
        }
	}

    IEnumerator CheckForAd()
    {
        while (!Advertisement.IsReady("rewardedVideo"))
        {
            yield return new WaitForSeconds(1);
        }

        adButton.SetActive(true);
    }

    void OnDisable()
    {
        StopCoroutine("CheckForAd");
    }

    public void ShowRewardedAd()
    {
        // Does nothing when the placement is not ready, so a stale button press is harmless.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Each finished ad adds 10 to finalScore; e.g. 95 becomes 105, which crosses 100
                // and adds "RichMan" the first time only.
                GameController.gameController.finalScore += 10;
                if (!GameController.gameController.achievementsList.Contains("RichMan") && GameController.gameController.finalScore >= 100)
                {
                    GameController.gameController.achievementsList.Add("RichMan");
                    GameController.gameController.achievUnlocked = true;
                }
                if (!GameController.gameController.achievementsList.Contains("SuperRich") && GameController.gameController.finalScore >= 500)
                {
                    GameController.gameController.achievementsList.Add("SuperRich");
                    GameController.gameController.achievUnlocked = true;
                }
                GameController.gameController.Save();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
