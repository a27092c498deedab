// The start: it plays the engine's part. It builds the scenes MenuScreen and Chess_scene, launches
// MenuScreen with empty PlayerPrefs (a first launch) and reads one command a line from standard
// input until the input ends or the game quits:
//   <method> [value]   a click on a button or toggle wired to that public method of a behaviour
//   escape             one frame with the back key down
//   wait <seconds>     frames of 1/60 s of game time
//   show               the scene's objects as a tree, then the stored PlayerPrefs
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		Start ();
		string line;
		// Reading stops once the game quits, so no command after a quit is ever read.
		while (!Player.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				// Handlers run through reflection and their exceptions arrive wrapped, so
				// GetBaseException prints the handler's own message. A bad line prints its error
				// and the loop goes on.
				Console.WriteLine (e.GetBaseException ().Message);
			}
		}
	}

	/// <summary>
	/// Every test calls this before its case, so each one starts from a first launch.
	/// </summary>
	public static void Start () {
		Player.scenes["MenuScreen"] = menuScreen;
		Player.scenes["Chess_scene"] = chessScene;
		Player.quit = false;
		// With no stored prefs the menu seeds its defaults, as on a first launch.
		PlayerPrefs.DeleteAll ();
		Player.Load ("MenuScreen");
		// The first frame runs before any command is read.
		Player.Frame (null, KeyCode.None);
	}

	public static void Command (string line) {
		// Repeated spaces make no empty words, and a blank line does nothing.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
		case "escape":
			Player.Frame (null, KeyCode.Escape);
			break;
		case "wait":
			// Seconds become whole frames at 60 a second: "wait 0.25" runs 15 frames, "wait 0.05"
			// runs 3, and anything under 1/120 s runs none. The invariant culture reads "0.25" the
			// same under any locale.
			for (int frame = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) * 60); frame > 0; frame--) {
				Player.Frame (null, KeyCode.None);
			}
			break;
		case "show":
			foreach (GameObject root in Player.objects.Where (o => o.transform.parent == null)) {
				show (root.transform, "");
			}
			// Only int prefs are listed.
			foreach (var pref in PlayerPrefs.ints) {
				Console.WriteLine (pref.Key + " = " + pref.Value);
			}
			break;
		default:
			click (words);
			break;
		}
	}

	static void click (string[] words) {
		foreach (MonoBehaviour behaviour in Player.active ()) {
			// The first active behaviour that declares a public instance method of this name takes
			// the click. Inherited methods never match, and the name must match case and all.
			MethodInfo handler = behaviour.GetType ().GetMethod (words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (handler != null) {
				// Every parameter receives words[1] converted to its type, so a handler with
				// parameters needs a value and one without ignores it.
				object[] args = handler.GetParameters ().Select (p => Convert.ChangeType (words[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
				// The handler runs inside a frame, as a real click would.
				Player.Frame (() => handler.Invoke (behaviour, args), KeyCode.None);
				return;
			}
		}
		Console.WriteLine ("no button calls " + words[0]);
	}

	static void show (Transform t, string indent) {
		// activeSelf marks only an object switched off itself, not the children of an inactive
		// parent.
		string line = indent + t.gameObject.name + (t.gameObject.activeSelf ? "" : " (inactive)");
		Toggle toggle = t.GetComponent<Toggle> ();
		if (toggle != null) {
			line += " isOn=" + toggle.isOn;
		}
		if (t is RectTransform rect) {
			line += " anchoredPosition=" + rect.anchoredPosition;
		} else if (t.position.magnitude > 0 || t.rotation.w != 1) {
			line += " position=" + t.position + " rotation=" + t.rotation;
		}
		Console.WriteLine (line);
		foreach (Transform child in t.children) {
			show (child, indent + "  ");
		}
	}

	// An object under parent with the component T (a Transform type is its transform), and a
	// plain child for each name.
	static T add<T> (Transform parent, string name, params string[] children) where T : Component {
		GameObject o = new GameObject (name, typeof(T));
		o.transform.SetParent (parent);
		foreach (string child in children) {
			add<Transform> (o.transform, child);
		}
		return o.GetComponent<T> ();
	}

	// Option buttons, each with its highlight as its child at highlightIndex.
	static void options (Transform parent, int highlightIndex, params string[] names) {
		foreach (string name in names) {
			// The highlight comes after the first highlightIndex names of the fixed list: 2 gives
			// background, text, highlight; 1 puts it after background; 4 puts it after frame.
			add<Transform> (parent, name, new[] { "background", "text", "icon", "frame" }.Take (highlightIndex).Append ("highlight").ToArray ());
		}
	}

	static void menuScreen () {
		Transform canvas = add<Transform> (null, "Canvas");
		// The tests read children 5 and 6 of this panel by index.
		GameObject main = add<Transform> (canvas, "mainPanel", "title", "singlePlayerButton", "multiPlayerButton", "shareButton", "rateButton", "swiftButton", "tictacButton").gameObject;

		// The tests read this panel's children by index: difficulty buttons 3–5, colour 7–8,
		// musicToggle 9, undoToggle 11, viewButton 13. Adding or moving a child shifts them.
		RectTransform single = add<RectTransform> (canvas, "singlePanel", "title", "backButton", "difficultyLabel");
		options (single, 2, "easyButton", "mediumButton", "hardButton");
		add<Transform> (single, "colorLabel");
		options (single, 2, "whiteButton", "blackButton");
		add<Toggle> (single, "musicToggle");
		add<Transform> (single, "undoLabel");
		add<Toggle> (single, "undoToggle");
		add<Transform> (single, "viewLabel");
		add<Transform> (single, "viewButton", "onImage", "offImage");
		add<Transform> (single, "playButton");

		// The tests read the groups as children 2–4, musicToggle as 5, undoToggle as 6 and
		// viewButton as 9.
		RectTransform multi = add<RectTransform> (canvas, "multiPanel", "title", "backButton");
		options (add<Transform> (multi, "viewGroup", "label"), 4, "oppViewButton", "sameViewButton");
		options (add<Transform> (multi, "gameTimerGroup", "label", "icon"), 1, "mins5Button", "mins10Button", "mins30Button", "mins60Button", "minsUnlimitedButton");
		options (add<Transform> (multi, "moveTimerGroup", "label", "icon"), 1, "sec0Button", "sec5Button", "sec10Button", "sec30Button", "sec60Button");
		add<Toggle> (multi, "musicToggle");
		add<Toggle> (multi, "undoToggle");
		add<Transform> (multi, "viewLabel");
		add<Transform> (multi, "playButton");
		add<Transform> (multi, "viewButton", "onImage", "offImage");

		// Both side panels start 1000 to the side, and the tests expect them to slide in to x ≤ 5
		// and back out to at least 995.
		single.anchoredPosition = multi.anchoredPosition = new Vector2 (1000, 0);

		menuControl menu = add<menuControl> (null, "menuControl");
		menu.gameObject.AddComponent<AudioSource> ();
		menu.mainPanel = main;
		menu.singlePanel = single;
		menu.multiPanel = multi;
		// The tests expect "AudioSource.Play click" after each option button, naming this clip.
		menu.clickSound = new AudioClip { name = "click" };
		// The share test expects this text in the sent intent.
		menu.message = "Come and play chess with me.";
	}

	static Transform place (string name, Vector3 position, Quaternion rotation) {
		Transform t = add<Transform> (null, name);
		t.position = position;
		t.rotation = rotation;
		return t;
	}

	static void chessScene () {
		cameraDirection camera = add<cameraDirection> (null, "Main Camera");
		// The camera starts about 29.7 units from initCamPos (0, 20 and 22 apart), so the tests
		// can catch it still gliding after 0.4 s.
		camera.transform.position = new Vector3 (0, 30, -30);
		camera.transform.rotation = Quaternion.Euler (30, 0, 0);
		camera.initCamPos = place ("initCamPos", new Vector3 (0, 10, -8), Quaternion.Euler (50, 0, 0));
		camera.finalCamPos = place ("finalCamPos", new Vector3 (0, 10, 8), Quaternion.Euler (50, 180, 0));
		camera.finalCamPosSame = place ("finalCamPosSame", new Vector3 (0, 14, 0), Quaternion.Euler (90, 0, 0));
		// GameObject.Find finds only active objects, so the tests tell which light is on by which
		// of these is found.
		camera.light1 = add<Transform> (null, "light1").gameObject;
		camera.light2 = add<Transform> (null, "light2").gameObject;

		Transform canvas = add<Transform> (null, "Canvas");
		camera.bottomPanel = add<Transform> (canvas, "bottomPanel").gameObject;
		popUps popUps = add<popUps> (canvas, "popUpPanel");
		popUps.panel = popUps.gameObject;
		Transform game = add<Transform> (popUps.transform, "gamePanel", "takeBackButton", "newGameButton", "quitButton", "clocks",
			"checkmateWhite", "checkmateBlack", "timeoutWhite", "timeoutBlack");
		// Children 4–7 are the end-of-game messages. They start hidden, and the tests switch each
		// one on by these indices.
		for (int message = 4; message < 8; message++) {
			game.GetChild (message).gameObject.SetActive (false);
		}
		// popUpPanel's children must stay gamePanel 0, quitPanel 1, newGamePanel 2.
		add<Transform> (popUps.transform, "quitPanel", "message", "yesButton", "noButton").gameObject.SetActive (false);
		add<Transform> (popUps.transform, "newGamePanel", "message", "yesButton", "noButton").gameObject.SetActive (false);

		add<gameControl> (null, "Script2");
	}
}
