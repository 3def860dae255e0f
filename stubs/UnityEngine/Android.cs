// Stand-in for the Unity engine: the Android Java bridge (AndroidJavaObject, AndroidJavaClass).
// No Java here: static calls are recorded as "Class.method(args)" and logged.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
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
		}
	}
}
