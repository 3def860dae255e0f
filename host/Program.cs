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
			case "press": ((Button)component(arg, typeof(Button))).onClick.Invoke(); return "";
			case "type": ((InputField)component(words[1], typeof(InputField))).text = words.Length > 2 ? words[2] : ""; return "";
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
		Engine.find(objectName).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = item });
	}

	static Component component(string objectName, Type type) {
		GameObject go = Engine.find(objectName);
		if (go == null) throw new ArgumentException("no object " + objectName);
		return go.GetComponent(type);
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
			Engine.send(b, handler, values);
			return;
		}
		throw new ArgumentException("no button of " + Engine.currentScene + " calls " + handler + (arg == null ? "()" : "(" + arg + ")"));
	}

	static object value(Type type, string arg) {
		if (type == typeof(GameObject)) {
			GameObject go = Engine.find(arg);
			if (go == null) throw new ArgumentException("no object " + arg + " in " + Engine.currentScene);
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
