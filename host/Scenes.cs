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

	/// <summary>
	/// The boxes the code shows with SetActive(true), by the behaviour that shows them, with the handlers
	/// of the buttons inside (the box the code shows before them, or that they or their close hide): each
	/// box starts closed, and its handlers work only while it is open.
	/// </summary>
	public static readonly Dictionary<Type, (string box, string[] handlers)[]> boxes = new Dictionary<Type, (string, string[])[]> {
		{ typeof(HomeInit), new[] { ("lawBox", new[] { "lawButtonClick", "closeClick" }), ("vidoeBox", new[] { "closeClick" }),
			("helpbox", new[] { "closeClick" }), ("learnMenu", new[] { "learnPopOut", "popWordPart", "popSentencesPart" }),
			("sharebox", new[] { "closeClick" }), ("searchbox", new[] { "textValueChange", "closeClick" }), ("newwordbox", new[] { "closeClick" }),
			("newwordbox/allfavorite", new[] { "resetAllFavoriteButton" }), ("newwordbox/playnewword", new[] { "playNewWordButton" }),
			("timemodebox", new[] { "closeClick" }), ("detailbox", new[] { "detailAudioButton", "detailFavoriteButton", "detailCloseButtonClick" }),
			("ratebox", new[] { "rateButton", "closeClick" }), ("restoreBox", new[] { "closeClick" }) } },
		{ typeof(EkStoreController), new[] { ("Store", new[] { "hiddenStore" }) } },
		{ typeof(LessonDataLoad), new[] { ("purchasebox", new[] { "unlockAllLesson", "unlockCurrentLesson", "purchaseCloseClick" }) } },
		{ typeof(wordAndSentenceInit), new[] { ("purchasebox", new[] { "unlockAllLesson", "unlockCurrentLesson", "purchaseCloseClick" }) } },
		{ typeof(startInit), new[] { ("wordmodebox", new[] { "wordModeClick", "allmodeCloseButton" }),
			("sentencemodebox", new[] { "sentenceModeClick", "allmodeCloseButton" }), ("alphabetmodebox", new[] { "alphabetModeClick", "allmodeCloseButton" }),
			("knowButton/popagain", new[] { "learnAgainButton" }), ("yincangButton/popagain", new[] { "learnAgainButton" }) } },
		{ typeof(Gameover), new[] { ("shareBox", new[] { "processShare", "closeClick" }) } },
		{ typeof(browserInit), new[] { ("detailbox", new[] { "detailAudioButton", "detailFavoriteButton", "detailCloseButtonClick" }) } },
	};

	/// <summary>The fields whose objects sit in a box, with their box.</summary>
	static readonly Dictionary<string, string> inBox = new Dictionary<string, string> {
		{ "lawacceptButton", "lawBox" }, { "advidoeText", "vidoeBox" }, { "rateContent", "ratebox" }, { "restoreText", "restoreBox" },
		{ "searchText", "searchbox" }, { "placeholder", "searchbox" }, { "allfavorite", "newwordbox" }, { "playnewword", "newwordbox" },
		{ "detailaudio", "detailbox" }, { "detailfavorite", "detailbox" }, { "purchaseText", "purchasebox" },
		{ "unlockthelesson", "purchasebox" }, { "unlockalllesson", "purchasebox" }, { "shareText", "shareBox" },
	};

	/// <summary>The buttons inside a box that the code finds by name: box, child name prefix, first and last number.</summary>
	public static readonly (string box, string child, int first, int last)[] boxButtons = {
		("Store", "diamond_", 1, 9), ("sharebox", "share_", 1, 8), ("timemodebox", "time_", 0, 9), ("starbox", "gameoverstar", 1, 3),
		("levelstarbox", "star_", 1, 3), ("wordmodebox", "selectmode_", 1, 16), ("sentencemodebox", "selectmode_", 1, 8),
		("alphabetmodebox", "selectmode_", 1, 8),
	};

	/// <summary>The project behaviour a prefab field carries.</summary>
	static readonly Dictionary<string, Type> prefabs = new Dictionary<string, Type> { { "balloon", typeof(EkBalloon) } };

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
			else holder = path(entry.holder);
			holder.AddComponent(entry.behaviour);
		}
		foreach (MonoBehaviour b in Engine.findAll<MonoBehaviour>().Where(b => b.transform.root == root.transform).ToList())
			fill(b.gameObject, root, b);
		foreach (var box in boxButtons)
			foreach (Transform t in root.transform)
				if (t.gameObject.name == box.box)
					for (int i = box.first; i <= box.last; i++) objectNamed(box.child + i, t.gameObject);
		foreach (GameObject box in sceneBoxes()) box.SetActive(false);
	}

	/// <summary>The boxes a behaviour shows, with the handlers inside each.</summary>
	public static IEnumerable<(GameObject box, string[] handlers)> boxesOf(Type behaviour) {
		(string box, string[] handlers)[] entries;
		if (!boxes.TryGetValue(behaviour, out entries)) yield break;
		foreach (var entry in entries) yield return (path(entry.box), entry.handlers);
	}

	/// <summary>Every box of the scene, closed or open.</summary>
	public static IEnumerable<GameObject> sceneBoxes() {
		return table[Engine.currentScene].SelectMany(entry => boxesOf(entry.behaviour)).Select(entry => entry.box).Distinct();
	}

	/// <summary>The object at a path of names under the scene's root.</summary>
	static GameObject path(string names) {
		GameObject go = root;
		foreach (string part in names.Split('/')) go = objectNamed(part, go);
		return go;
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
		string box;
		GameObject go;
		if (prefabs.TryGetValue(field, out carried)) {
			go = new GameObject(field);
			Engine.makeAsset(go);
			go.AddComponent(carried);
			fill(go, under);
		} else go = objectNamed(field, inBox.TryGetValue(field, out box) ? objectNamed(box, under) : under);
		return type == typeof(GameObject) ? (UnityEngine.Object)go : go.GetComponent(type);
	}
}
