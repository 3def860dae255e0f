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
		Console.WriteLine("Scene " + Engine.currentScene + ". Commands: click HANDLER [ARG], press OBJECT, type OBJECT TEXT, frames N, fall OBJECT WORD, show, quit");
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim() == "quit") break;
			try { Console.Write(Commands.run(line)); } catch (Exception e) { Console.WriteLine("error: " + e); }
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
			case "press": ((Button)component(arg, typeof(Button))).onClick.Invoke(); return "";
			case "type": ((InputField)component(words[1], typeof(InputField))).text = words.Length > 2 ? words[2] : ""; return "";
			case "frames": Engine.frames(int.Parse(arg)); return "";
			case "fall": fall(words[1], words[2]); return "";
			case "show": return show();
			default: return "unknown command: " + words[0] + "\n";
		}
	}

	/// <summary>The physics' part: a falling word (an object tagged "removeitem") hits OBJECT.</summary>
	static void fall(string objectName, string word) {
		GameObject item = new GameObject(word);
		item.tag = "removeitem";
		Engine.find(objectName).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = item });
	}

	static Component component(string objectName, Type type) {
		GameObject go = Engine.find(objectName);
		if (go == null) throw new ArgumentException("no object " + objectName);
		return go.GetComponent(type);
	}

	/// <summary>
	/// Calls a public handler (or Behaviour.handler where two share a name) of a behaviour in the scene;
	/// a string handler is the native side's and not offered.
	/// </summary>
	public static void click(string handler, string arg) {
		string owner = handler.Contains('.') ? handler.Split('.')[0] : null;
		handler = handler.Split('.').Last();
		foreach (MonoBehaviour b in Engine.findAll<MonoBehaviour>()) {
			if (b.transform.root != Scenes.root.transform || (owner != null && b.GetType().Name != owner)) continue;
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == handler && x.GetParameters().Length == (arg == null ? 0 : 1)
					&& (arg == null || x.GetParameters()[0].ParameterType != typeof(string)));
			if (m == null) continue;
			object[] values = arg == null ? new object[0] : new[] { value(m.GetParameters()[0].ParameterType, arg) };
			Engine.send(b, handler, values);
			return;
		}
		throw new ArgumentException("no handler " + handler + (arg == null ? "()" : "(" + arg + ")") + " in " + Engine.currentScene);
	}

	static object value(Type type, string arg) {
		if (type == typeof(GameObject)) {
			GameObject go = Engine.find(arg);
			if (go == null) { go = new GameObject(arg); go.transform.SetParent(Scenes.root.transform, false); }
			return go;
		}
		if (type == typeof(bool)) return bool.Parse(arg);
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>The scene's name and each active object that has a Text or an Image, with its text or sprite path.</summary>
	public static string show() {
		StringBuilder sb = new StringBuilder("Scene " + Engine.currentScene + "\n");
		foreach (GameObject go in Engine.sceneObjects.Where(o => o.activeInHierarchy)) {
			Text text = Engine.held<Text>(go);
			Image image = Engine.held<Image>(go);
			if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append("  ").Append(go.name).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
			else if (image != null && image.sprite != null) sb.Append("  ").Append(go.name).Append(" [").Append(image.sprite.name).Append("]\n");
		}
		return sb.ToString();
	}
}
