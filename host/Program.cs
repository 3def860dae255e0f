// The start: launches the game as the Unity player would and reads typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static int Main(string[] args) {
		Scenes.start();
		Engine.frames(2);
		Console.WriteLine("Scene " + Engine.currentScene + ". Commands: click HANDLER [ARG], press OBJECT, type OBJECT TEXT, frames N, fall OBJECT WORD, share APP, show, quit");
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim() == "quit") break;
			try { Console.Write(Commands.run(line)); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
			catch (Exception e) { Console.WriteLine("error: " + e); }
		}
		return 0;
	}
}

/// <summary>What a player's taps and typing do, as the scenes would route them.</summary>
public static class Commands {
	public static string run(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string arg = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : null;
		switch (words[0]) {
			case "click": click(words[1], words.Length > 2 ? words[2] : null); return "";
			case "press": press(arg); return "";
			case "type": shown(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : ""; return "";
			case "frames": Engine.frames(int.Parse(arg)); return "";
			case "fall": fall(words[1], words[2]); return "";
			case "share": return AndroidJavaClass.answerShare(arg) ? "" : "no share was asked for\n";
			case "show": return show();
			default: return "unknown command: " + words[0] + "\n";
		}
	}

	/// <summary>The physics' part: a falling word (an object tagged "removeitem") hits OBJECT.</summary>
	static void fall(string objectName, string word) {
		GameObject item = new GameObject(word);
		item.tag = "removeitem";
		shown(objectName).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = item });
	}

	/// <summary>A tap: the nearest switched-on Button at or above the object takes it, as Unity passes a click up.</summary>
	static void press(string name) {
		for (Transform t = shown(name).transform; t != null; t = t.parent) {
			Button button = Engine.held<Button>(t.gameObject);
			if (button != null && button.enabled) { button.onClick.Invoke(); return; }
		}
		throw new ArgumentException(name + " is not a button that is switched on");
	}

	/// <summary>
	/// The object a name gives: NAME, or PARENT/NAME (at any depth) where names repeat, a name itself
	/// may hold "/"; the last one shown, as the newest lies on top.
	/// </summary>
	static GameObject find(string name) {
		List<GameObject> found = Engine.sceneObjects.Where(o => named(o, name)).ToList();
		return found.LastOrDefault(o => o.activeInHierarchy) ?? found.LastOrDefault();
	}

	static bool named(GameObject go, string name) {
		if (go.name == name) return true;
		Transform parent = go.transform.parent;
		for (int i = name.IndexOf('/'); i >= 0 && parent != null; i = name.IndexOf('/', i + 1))
			if (go.name == name.Substring(i + 1) && named(parent.gameObject, name.Substring(0, i))) return true;
		return false;
	}

	/// <summary>An object the player can see: one the scene holds that is shown.</summary>
	static GameObject shown(string name) {
		GameObject go = find(name);
		if (go == null) throw new ArgumentException("no object " + name + " in " + Engine.currentScene);
		if (!go.activeInHierarchy) throw new ArgumentException(name + " is not shown");
		return go;
	}

	/// <summary>
	/// Calls a handler that a button of the scene calls (Behaviour.handler where two share a name), with
	/// an object the scene holds, a number or true/false; without ARG an optional parameter takes its default.
	/// </summary>
	public static void click(string handler, string arg) {
		string owner = handler.Contains('.') ? handler.Split('.')[0] : null;
		handler = handler.Split('.').Last();
		string[] names;
		foreach (MonoBehaviour b in Engine.findAll<MonoBehaviour>()) {
			if (b.transform.root != Scenes.root.transform || (owner != null && b.GetType().Name != owner)) continue;
			if (!Scenes.buttons.TryGetValue(b.GetType(), out names) || !names.Contains(handler)) continue;
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == handler && (arg == null ? x.GetParameters().All(p => p.IsOptional)
					: x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType != typeof(string)));
			if (m == null) continue;
			object[] values = arg == null ? m.GetParameters().Select(p => p.DefaultValue).ToArray() : new[] { value(m.GetParameters()[0].ParameterType, arg) };
			if (!inOpenBox(b.GetType(), handler, values.FirstOrDefault())) continue;
			Engine.send(b, handler, values);
			return;
		}
		throw new ArgumentException("no button of " + Engine.currentScene + " that is shown calls " + handler + (arg == null ? "()" : "(" + arg + ")"));
	}

	/// <summary>
	/// A handler whose button sits in a box works only while that box is open, with a number only
	/// that one of the box's buttons passes.
	/// </summary>
	static bool inOpenBox(Type behaviour, string handler, object value) {
		var boxes = Scenes.boxesOf(behaviour).Where(x => x.handlers.Contains(handler)).ToList();
		return boxes.Count == 0 || boxes.Any(x => x.box.activeInHierarchy && (!(value is int)
			|| Scenes.boxButtons.Any(n => n.box == x.box.name && n.first <= (int)value && (int)value <= n.last)));
	}

	static object value(Type type, string arg) {
		if (type == typeof(GameObject)) return shown(arg);
		if (type == typeof(bool)) return bool.Parse(arg);
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The scene's name, each open box, and each shown object that has a Text or an Image, with its text
	/// or sprite path; a name that more than one shown object bears is given with its parent's.
	/// </summary>
	public static string show() {
		StringBuilder sb = new StringBuilder("Scene " + Engine.currentScene + "\n");
		List<GameObject> shownObjects = Engine.sceneObjects.Where(o => o.activeInHierarchy).ToList();
		ILookup<string, GameObject> byName = shownObjects.ToLookup(o => o.name);
		HashSet<GameObject> boxes = new HashSet<GameObject>(Scenes.sceneBoxes());
		foreach (GameObject go in shownObjects) {
			string name = byName[go.name].Count() > 1 && go.transform.parent != null ? go.transform.parent.gameObject.name + "/" + go.name : go.name;
			Text text = Engine.held<Text>(go);
			Image image = Engine.held<Image>(go);
			if (boxes.Contains(go)) sb.Append("  ").Append(name).Append(" (open)\n");
			if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append("  ").Append(name).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
			else if (image != null && image.sprite != null) sb.Append("  ").Append(name).Append(" [").Append(image.sprite.name).Append("]\n");
		}
		return sb.ToString();
	}
}
