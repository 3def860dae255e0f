// Stand-in for EkGoogleAD, the game's wrapper of the Google and Baidu ad SDKs. No ad is shown:
// each show or load is logged and kept in `shown`, and nothing is shown or loaded while
// PlayerPrefs "removead" is "yes" (what buying ad removal pays for).
using System.Collections.Generic;
using UnityEngine;

public class EkGoogleAD : MonoBehaviour
{
	public static EkGoogleAD googleAD;
	// Names of the methods that would have shown or loaded an ad, in call order.
	public static List<string> shown = new List<string>();

	void Awake()
	{
		googleAD = this;
	}

	static void record(string what)
	{
		if (PlayerPrefs.GetString("removead").CompareTo("yes") == 0) {
			Debug.Log("EkGoogleAD " + what + ": ads removed, nothing shown");
			return;
		}
		Debug.Log("EkGoogleAD " + what);
		shown.Add(what);
	}

	public static void showBaiduBanner() { record("showBaiduBanner"); }
	public static void hiddenBaiduBanner() { Debug.Log("EkGoogleAD hiddenBaiduBanner"); }
	public static void initBaiduInterstitial() { record("initBaiduInterstitial"); }
	public static void showBaiduInterstitial() { record("showBaiduInterstitial"); }

	public void showBanner() { record("showBanner"); }
	public void destroyBanner() { Debug.Log("EkGoogleAD destroyBanner"); }
	public void LoadInterstitial() { record("LoadInterstitial"); }
	public void ShowInterstitial() { record("ShowInterstitial"); }
	public void destroyInterstitial() { Debug.Log("EkGoogleAD destroyInterstitial"); }
	public void loadAllInterstitial() { record("loadAllInterstitial"); }
	public void showOneInterstitial() { record("showOneInterstitial"); }
}
