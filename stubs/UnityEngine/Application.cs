// Stand-in for the Unity engine: Application, Screen and Debug. Paths, reachability and platform come from
// environment variables; opening URLs and screenshots are recorded, not performed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		IPhonePlayer = 8,
		Android = 11
	}

	public static class Application
	{
		// URLs passed to OpenURL, in order, for the tests.
		public static List<string> openedUrls = new List<string>();

		// UNITY_PERSISTENT_DATA_PATH, else ~/.local/share/ekgame; created on first use, as on a device.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) {
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ekgame");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// UNITY_STREAMING_ASSETS, else StreamingAssets beside the program.
		public static string streamingAssetsPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS");
				return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "StreamingAssets") : path;
			}
		}

		// UNITY_REACHABILITY=none means offline; read at each call so tests can flip it.
		public static NetworkReachability internetReachability
		{
			get { return Environment.GetEnvironmentVariable("UNITY_REACHABILITY") == "none" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		// UNITY_PLATFORM (e.g. IPhonePlayer) picks the platform; Android when unset.
		public static RuntimePlatform platform { get { RuntimePlatform p; return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.Android; } }

		public static string productName { get { return "ekgame"; } }

		public static void OpenURL(string url)
		{
			openedUrls.Add(url);
			Debug.Log("Application.OpenURL(" + url + ")");
		}

		// No screen to capture: writes an empty file where Unity would save the picture.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
			Debug.Log("Application.CaptureScreenshot(" + filename + ")");
		}
	}

	public static class Screen
	{
		public static int width { get { return 750; } }
		public static int height { get { return 1334; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogError(object message) { Console.Out.WriteLine("[Error] " + message); }
	}
}
