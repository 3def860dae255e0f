// Test helpers: each test starts the game afresh (new PlayerPrefs folder) through the start's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game {
	/// <summary>Starts the game on fresh PlayerPrefs, with the given keys set first, and runs the first frames.</summary>
	public static void start(params string[] prefs) {
		string dir = Path.Combine(Path.GetTempPath(), "ekgame-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
		Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
		for (int i = 0; i + 1 < prefs.Length; i += 2) PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		relaunch();
	}

	static Dictionary<FieldInfo, object> launchState;

	/// <summary>A new launch on the same PlayerPrefs: the game's static state starts as in a new process.</summary>
	public static void relaunch() {
		if (launchState == null) {
			launchState = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(EkPrefix).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)) {
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) launchState[f] = copy(f.GetValue(null));
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in launchState) field.Key.SetValue(null, copy(field.Value));
		Scenes.start();
		frames(2);
	}

	static object copy(object value) {
		if (value is Array) return ((Array)value).Clone();
		if (value is ICollection) return Activator.CreateInstance(value.GetType(), value);
		return value;
	}

	public const string unit1 = "0_Unit 1_School things_1";

	/// <summary>Unit 1 bought as a new player buys it: 9 diamonds, 50 for the notice, 59 for the lesson. Ends in MenuLessonScene.</summary>
	public static void buyUnit1() {
		click("lawButtonClick");
		go("MenuLessonScene");
		run("press " + unit1);
		go("unlockCurrentLesson");
	}

	public static void frames(int n) { Engine.frames(n); }
	public static void run(string command) { Commands.run(command); }
	public static void click(string handler, string arg = null) { Commands.click(handler, arg); }
	/// <summary>Clicks, then runs frames enough for a scene change or a closing animation.</summary>
	public static void go(string handler, string arg = null, int n = 10) { click(handler, arg); frames(n); }
	public static string scene { get { return Engine.currentScene; } }
	public static string show() { return Commands.show(); }
	public static GameObject find(string name) { return Engine.find(name); }
	public static string text(string name) { return Engine.held<Text>(find(name)).text; }
	public static string pref(string key) { return PlayerPrefs.GetString(key); }
	public static T controller<T>() { return Engine.findAll<T>().First(); }
	public static int gold() { return int.Parse(pref("purchasegold")); }
	public static string sprite(GameObject go) { Image i = Engine.held<Image>(go); return i == null || i.sprite == null ? null : i.sprite.name; }

	/// <summary>The sprites a box shows, left to right, without folder and "@2x".</summary>
	public static IEnumerable<string> row(string box) {
		return find(box).transform.Cast<Transform>().OrderBy(t => t.localPosition.x)
			.Select(t => sprite(t.gameObject)).Where(s => s != null).Select(s => s.Split('/').Last().Replace("@2x", ""));
	}

	/// <summary>The digits (and ':') a box shows with sprites, left to right.</summary>
	public static string digits(string box) {
		return string.Concat(row(box).Select(s => s.Contains("middle") ? ":" : s.Substring(s.Length - 1)));
	}
}
