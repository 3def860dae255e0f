// The start's part of the Unity player: which behaviours each scene carries, blank placeholders for
// what the scenes and prefabs would hold, and the long-lived singletons. Scenes themselves are not
// written; the tests load scenes through this same code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	/// <summary>Behaviours of each scene, by the object that carries them ("" is the scene's controller object).</summary>
	public static readonly Dictionary<string, (string holder, Type behaviour)[]> table = new Dictionary<string, (string, Type)[]> {
		{ "HomeScene", new[] { ("", typeof(HomeInit)), ("", typeof(EkStoreController)), ("learnMenu", typeof(LearnMenu)) } },
		{ "MenuLessonScene", new[] { ("", typeof(LessonDataLoad)), ("", typeof(EkStoreController)) } },
		{ "MenuLevelScene", new[] { ("", typeof(wordAndSentenceInit)), ("", typeof(EkStoreController)) } },
		{ "AlphabetScene", new[] { ("", typeof(AlphabetInit)), ("", typeof(EkStoreController)) } },
		{ "StartScene", new[] { ("", typeof(startInit)), ("", typeof(EkStoreController)),
			("knowButton/popagain", typeof(popAgain)), ("yincangButton/popagain", typeof(popAgain)) } },
		{ "MainScene", new[] { ("", typeof(mainInit)), ("floor", typeof(floor)) } },
		{ "GameOverScene", new[] { ("", typeof(Gameover)), ("", typeof(EkStoreController)) } },
		{ "BrowserScene", new[] { ("", typeof(browserInit)) } },
		{ "DakaScene", new[] { ("", typeof(EkDakaController)), ("", typeof(EkStoreController)) } },
		{ "BookScene", new (string, Type)[0] },
	};

	/// <summary>
	/// The handlers that the scenes' own buttons call on each behaviour, the only ones click reaches:
	/// public methods that nothing in src calls, taking nothing, the button itself or a number. What
	/// the code wires with AddListener is pressed; what pays and the native side's callbacks are not buttons.
	/// </summary>
	public static readonly Dictionary<Type, string[]> buttons = new Dictionary<Type, string[]> {
		{ typeof(HomeInit), new[] { "showNewVersion", "lawButtonClick", "showVideoBox", "MenuLessonScene", "MenuLevelScene", "AlphabetScene",
			"BookScene", "DakaScene", "HowtoplayScene", "learnPopUp", "learnPopOut", "popWordPart", "popSentencesPart", "shareButton",
			"rateButton", "searchButton", "textValueChange", "newwordButton", "resetAllFavoriteButton", "playNewWordButton",
			"detailAudioButton", "detailFavoriteButton", "detailCloseButtonClick", "timeButton", "musicButton", "closeClick" } },
		{ typeof(EkStoreController), new[] { "showStore", "hiddenStore", "buyRemoveAD", "restoreAllPurchase", "adButton", "leaderboardButton" } },
		{ typeof(LessonDataLoad), new[] { "backButton", "musicButton", "unlockAllLesson", "unlockCurrentLesson", "purchaseCloseClick" } },
		{ typeof(wordAndSentenceInit), new[] { "backButton", "musicButton", "unlockAllLesson", "unlockCurrentLesson", "purchaseCloseClick" } },
		{ typeof(AlphabetInit), new[] { "backButton", "playButton", "musicButton" } },
		{ typeof(startInit), new[] { "backButton", "musicButton", "modeOrPurchaseButton", "wordModeClick", "sentenceModeClick", "alphabetModeClick",
			"allmodeCloseButton", "playButton", "browserButton", "knowButton", "yincangButton", "learnAgainButton" } },
		{ typeof(popAgain), new[] { "closeClick" } },
		{ typeof(mainInit), new[] { "answerClick" } },
		{ typeof(Gameover), new[] { "processShare", "closeClick", "restartButton", "browserButton", "menuAndHomeButton" } },
		{ typeof(browserInit), new[] { "backButton", "musicButton", "detailAudioButton", "detailFavoriteButton", "detailCloseButtonClick" } },
		{ typeof(EkDakaController), new[] { "backButton", "musicButton" } },
	};

	/// <summary>The buttons inside a box that the code finds by name: box, child name prefix, first and last number.</summary>
	static readonly (string box, string child, int first, int last)[] boxButtons = {
		("Store", "diamond_", 1, 9), ("sharebox", "share_", 1, 8), ("timemodebox", "time_", 0, 9), ("starbox", "gameoverstar", 1, 3),
		("levelstarbox", "star_", 1, 3), ("wordmodebox", "selectmode_", 1, 16), ("sentencemodebox", "selectmode_", 1, 8),
		("alphabetmodebox", "selectmode_", 1, 8),
	};

	/// <summary>The project behaviour a prefab field carries.</summary>
	static readonly Dictionary<string, Type> prefabs = new Dictionary<string, Type> { { "balloon", typeof(EkBalloon) } };

	/// <summary>Objects a popup is shown by: hidden until the code shows them.</summary>
	static readonly HashSet<string> hidden = new HashSet<string> { "knowButton/popagain", "yincangButton/popagain" };

	public static GameObject root { get; private set; }

	/// <summary>What the player does at launch: the media stand-in, the singletons kept across scenes, then HomeScene.</summary>
	public static void start() {
		if (Environment.GetEnvironmentVariable("http_proxy") == null) {
			int port = MediaServer.start();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		}
		Engine.reset();
		Engine.sceneBuilder = build;
		Engine.build(() => {
			foreach (Type t in new[] { typeof(EkSoundController), typeof(EkMusicController), typeof(EkSqliteController), typeof(EkGoogleAD) }) {
				GameObject keep = new GameObject(t.Name);
				keep.AddComponent<AudioSource>();
				keep.AddComponent(t);
				fill(keep, keep);
				UnityEngine.Object.DontDestroyOnLoad(keep);
			}
		});
		Engine.loadScene("HomeScene");
	}

	static void build(string scene) {
		root = new GameObject("Canvas");
		root.tag = "UI";
		foreach (var entry in table[scene]) {
			GameObject holder = root;
			if (entry.holder == "") holder = objectNamed(scene + "Controller", root);
			else foreach (string part in entry.holder.Split('/')) holder = objectNamed(part, holder);
			if (hidden.Contains(entry.holder)) holder.SetActive(false);
			holder.AddComponent(entry.behaviour);
		}
		foreach (MonoBehaviour b in Engine.findAll<MonoBehaviour>().Where(b => b.transform.root == root.transform).ToList())
			fill(b.gameObject, root, b);
		foreach (var box in boxButtons)
			foreach (Transform t in root.transform)
				if (t.gameObject.name == box.box)
					for (int i = box.first; i <= box.last; i++) objectNamed(box.child + i, t.gameObject);
	}

	static GameObject objectNamed(string name, GameObject parent) {
		foreach (Transform t in parent.transform) if (t.gameObject.name == name) return t.gameObject;
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static void fill(GameObject holder, GameObject under, MonoBehaviour only = null) {
		foreach (MonoBehaviour c in only != null ? new[] { only } : Engine.findAll<MonoBehaviour>().Where(b => b.gameObject == holder)) {
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || (f.GetValue(c) as UnityEngine.Object) != null) continue;
				f.SetValue(c, placeholder(f.Name, f.FieldType, c.gameObject, under));
			}
		}
	}

	/// <summary>A blank placeholder named after the field, shared by the fields of that name in the scene.</summary>
	static UnityEngine.Object placeholder(string field, Type type, GameObject owner, GameObject under) {
		if (field == "parentCanvas" && type == typeof(GameObject)) return under;
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
			asset.name = field;
			return asset;
		}
		Type carried;
		GameObject go;
		if (prefabs.TryGetValue(field, out carried)) {
			go = new GameObject(field);
			Engine.makeAsset(go);
			go.AddComponent(carried);
			fill(go, under);
		} else go = objectNamed(field, under);
		return type == typeof(GameObject) ? (UnityEngine.Object)go : go.GetComponent(type);
	}
}
