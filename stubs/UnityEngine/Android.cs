// Stand-in for the Unity engine: the Android Java bridge (AndroidJavaObject, AndroidJavaClass).
// No Java here: static calls are recorded as "Class.method(args)" and logged. The phone's side
// answers as its plug-ins would: the Alipay bridge (billing) always answers unpaid, and the share
// plug-in answers a share when the player picks an app in the share sheet (answerShare).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : System.IDisposable
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		// Releases the Java reference; nothing is held here.
		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		// Every CallStatic, in order, for the tests.
		public static List<string> calls = new List<string>();

		public AndroidJavaClass(string className) : base(className)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(",", args) + ")";
			calls.Add(call);
			Debug.Log("AndroidJavaClass " + call);
			if (methodName == "shareAPP") sharesAsked++;
			if (methodName == "showAlipayActivity") UnitySendMessage("receiverPurchase", "purchasefailed");
		}

		// shareAPP calls that the share sheet has not answered yet.
		internal static int sharesAsked;

		/// <summary>
		/// The share sheet: the player picks <paramref name="app"/> (a package name) for a share the game
		/// asked for, and the plug-in reports the app, then the done code -1. False when none was asked for.
		/// </summary>
		public static bool answerShare(string app)
		{
			if (sharesAsked == 0) return false;
			sharesAsked--;
			UnitySendMessage("receiverShare", "appName_" + app);
			UnitySendMessage("receiverShare", "500_-1");
			return true;
		}

		// What UnitySendMessage does: the method of the scene's behaviours that have it runs with the message.
		static void UnitySendMessage(string methodName, string message)
		{
			foreach (MonoBehaviour b in Engine.findAll<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy && !b.transform.root.gameObject.isAsset))
				Engine.send(b, methodName, message);
		}
	}
}
