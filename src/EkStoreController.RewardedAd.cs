/*
 * Handles rewarded video ads. adButton shows a network popup when offline and otherwise plays an
 * ad. ShowUnityRewardedAd shows the "rewardedVideo" placement and sends its result to
 * HandleShowResult. On a finished view, that handler grants a random gold reward and may log a
 * pending daka entry with its gold.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class EkStoreController : MonoBehaviour, IStoreListener {



    /// <summary>
    /// 광고보기
    /// </summary>
    public void adButton()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            popNetworkAnimation();
        }
        else
        {
            playAdvertisement();
        }
    }


    public void ShowUnityRewardedAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
            // Set only when the placement is ready; otherwise nothing is shown and
            // HandleShowResult is never called.
            EkPrefix.adplay = true;
            ShowOptions showOptions = new ShowOptions();
			showOptions.resultCallback = HandleShowResult;
			Advertisement.Show("rewardedVideo", showOptions);
		}
	}
	private void HandleShowResult(ShowResult result)
	{
        // Only Finished grants rewards; Skipped and Failed just log.
        switch(result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                rewardVideo();
                if (EkPrefix.isDaka)
                {
                    if (EkPrefix.currentDakaStr.Length > 0)
                    {
                        string dakalog = PlayerPrefs.GetString("dakalog");
                        // Field 1 is appended to the comma-joined "dakalog" pref and field 2 is
                        // parsed as gold, so at least three fields are needed.
                        string[] item = EkPrefix.currentDakaStr.Split('|');
                        dakalog = dakalog + "," + item[1];
                        PlayerPrefs.SetString("dakalog", dakalog);
                        int gold = int.Parse(item[2]);
                        saveGold(true, gold);
                        EkPrefix.isYetDaka = true;
                    }
                    // Cleared even when the string is empty, so the pending daka is used once.
                    EkPrefix.isDaka = false;
                }
                EkPrefix.adover = true;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
	}

    public void rewardVideo()
    {
        // The integer Range excludes 5, so i is 0 to 4: a 1-in-5 chance of 4, otherwise 2.
        int i = UnityEngine.Random.Range(0, 5);
        if (i == 4)
        {
            EkPrefix.rewardSum = 4;
            saveGold2(true, 4);
        }
        else
        {
            EkPrefix.rewardSum = 2;
            saveGold2(true, 2);
        }
    }
}
