// Stand-in for Unity Ads (UnityEngine.Advertisements): the placement is always ready and a shown
// ad reports Finished at once, so the rewarded-ad paths run. Nothing is displayed.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		// Placements shown, in call order.
		public static List<string> shown = new List<string>();

		public static bool IsReady(string placementId)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Advertisement.Show " + placementId + ": Finished");
			shown.Add(placementId);
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
