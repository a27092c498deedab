/*
 * Checks the menu scene as a fresh launch leaves it and as clicks change it. It covers the
 * PlayerPrefs defaults, which option highlights and toggles are lit, the panel slides and their
 * timing, the back key, and the ad, Android and URL lines the stubs print. All UI state is read
 * through the child indices that menuScreen in Program builds, so reordering children there breaks
 * these helpers. Output is checked by counting lines that start with given words or by reading the
 * last line printed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menuScreenTests : playerTest {

	static bool on (Transform t) {
		return t.gameObject.activeSelf;
	}

	// "1" for each button of the group whose highlight is on.
	static string group (string name) {
		Transform single = find ("singlePanel"), multi = find ("multiPanel");
		switch (name) {
		case "difficulty": return lit (single, 3, 5, 2);
		case "colour": return lit (single, 7, 8, 2);
		case "view": return lit (multi.GetChild (2), 1, 2, 4);
		case "gameTimer": return lit (multi.GetChild (3), 2, 6, 1);
		default: return lit (multi.GetChild (4), 2, 6, 1);
		}
	}

	/// <summary>
	/// Reads first to last inclusive. For example, lit(single, 3, 5, 2) with only mediumButton's
	/// highlight on gives "010".
	/// </summary>
	static string lit (Transform parent, int first, int last, int highlight) {
		return string.Concat (Enumerable.Range (first, last - first + 1).Select (i => on (parent.GetChild (i).GetChild (highlight)) ? "1" : "0"));
	}

	// Music, undo and the view button's child 0, on both panels.
	static bool[] toggles () {
		Transform single = find ("singlePanel"), multi = find ("multiPanel");
		// The first four are the isOn values of the music and undo toggles on both panels. The
		// last four hold for each panel when the view button's onImage is shown and its offImage
		// is hidden.
		return new[] { single.GetChild (9), multi.GetChild (5), single.GetChild (11), multi.GetChild (6) }.Select (t => t.GetComponent<Toggle> ().isOn)
			.Concat (new[] { on (single.GetChild (13).GetChild (0)), !on (single.GetChild (13).GetChild (1)), on (multi.GetChild (9).GetChild (0)), !on (multi.GetChild (9).GetChild (1)) }).ToArray ();
	}

	[Fact]
	public void firstLaunchSeedsEveryOptionSilentlyAndShowsTheBanner () {
		// Worked mapping: GameDifficulty 3 is the medium button ("010"), gameTimer 3600 is mins60
		// ("00010"), and PlayerColor 1 is white ("10").
		Assert.Equal (new[] { 3, 1, 0, 3600, 0, 1, 1, 0 }, new[] { "GameDifficulty", "PlayerColor", "sameView", "gameTimer", "moveTimer", "musicFlag", "backStepFlag", "gameView" }.Select (PlayerPrefs.GetInt));
		Assert.Equal (new[] { "010", "10", "10", "00010", "10000" }, new[] { "difficulty", "colour", "view", "gameTimer", "moveTimer" }.Select (group));
		Assert.Equal (new[] { true, true, true, true, false, false, false, false }, toggles ());
		Assert.Equal (1, AudioListener.volume);
		// Seeding the defaults plays no click sound.
		Assert.Equal (0, count ("AudioSource.Play"));
		Assert.Equal (1, count ("Banner ad shown"));
		Assert.Equal (0, count ("Interstitial ad shown"));
		// swiftButton (child 5) is shown and tictacButton (child 6) is hidden. Their state swaps
		// after the stored music flag is set off and the menu is relaunched.
		Assert.True (on (find ("mainPanel").GetChild (5)) && !on (find ("mainPanel").GetChild (6)));
	}

	[Fact]
	public void launchRestoresTheStoredOptionsAndShowsARequestedInterstitialOnce () {
		run ("HardSelect", "BlackSelect", "sameView", "mins5", "sec30", "musicChange false", "stepBack false", "viewToggle");
		// The stored request makes the next launch show one interstitial and reset the key to 0,
		// so the later relaunch adds none.
		PlayerPrefs.SetInt ("showInterstitial", 1);
		relaunch ();
		Assert.Equal (new[] { "001", "01", "01", "10000", "00010" }, new[] { "difficulty", "colour", "view", "gameTimer", "moveTimer" }.Select (group));
		Assert.Equal (new[] { false, false, false, false, true, true, true, true }, toggles ());
		// The volume follows the stored music flag, which is 0 here.
		Assert.Equal (0, AudioListener.volume);
		Assert.True (!on (find ("mainPanel").GetChild (5)) && on (find ("mainPanel").GetChild (6)));
		Assert.Equal (1, count ("Interstitial ad shown"));
		Assert.Equal (0, PlayerPrefs.GetInt ("showInterstitial"));
		run ("musicChange true");
		relaunch ();
		Assert.Equal (1, AudioListener.volume);
		Assert.True (on (find ("mainPanel").GetChild (5)));
		Assert.Equal (1, count ("Interstitial ad shown"));
	}

	[Fact]
	public void panelsSlideInAndTheMainPanelComesBack () {
		GameObject main = GameObject.Find ("mainPanel");
		RectTransform single = (RectTransform)find ("singlePanel"), multi = (RectTransform)find ("multiPanel");
		// After singlePlayer the main panel is still active at 0.25 s, is hidden by 0.35 s, and
		// the panel ends within 5 units of x = 0.
		run ("singlePlayer", "wait 0.25");
		Assert.True (main.activeSelf);
		run ("wait 0.1");
		Assert.False (main.activeSelf);
		run ("wait 1");
		Assert.InRange (single.anchoredPosition.x, 0, 5);
		// Going back keeps the main panel hidden at 0.15 s. It is active again after the further
		// waits, with the panel within 995–1000.
		run ("escape", "wait 0.15");
		Assert.False (main.activeSelf);
		run ("wait 0.1", "wait 1");
		Assert.True (main.activeSelf);
		Assert.InRange (single.anchoredPosition.x, 995, 1000);
		run ("multiPlayer", "wait 1.5");
		// The Multiplayer key is 1 after multiPlayer and drops back to 0 once singlePlayer is
		// clicked.
		Assert.Equal (1, PlayerPrefs.GetInt ("Multiplayer"));
		Assert.InRange (multi.anchoredPosition.x, 0, 5);
		run ("multiBack", "wait 1.5");
		Assert.True (main.activeSelf);
		Assert.InRange (multi.anchoredPosition.x, 995, 1000);
		run ("singlePlayer");
		Assert.Equal (0, PlayerPrefs.GetInt ("Multiplayer"));
	}

	[Fact]
	public void backKeyOnTheMainPanelShowsAnInterstitialThenQuits () {
		// On the main panel the first back key shows an interstitial and does not quit; the second
		// one calls Application.Quit.
		run ("escape");
		Assert.Equal (1, count ("Interstitial ad shown"));
		Assert.Equal (0, count ("Application.Quit"));
		run ("escape");
		Assert.Equal (1, count ("Application.Quit"));
	}

	[Theory]
	[InlineData ("EasySelect", "GameDifficulty", 1, "difficulty", "100")]
	[InlineData ("MediumSelect", "GameDifficulty", 3, "difficulty", "010")]
	[InlineData ("HardSelect", "GameDifficulty", 5, "difficulty", "001")]
	[InlineData ("WhiteSelect", "PlayerColor", 1, "colour", "10")]
	[InlineData ("BlackSelect", "PlayerColor", 0, "colour", "01")]
	[InlineData ("oppView", "sameView", 0, "view", "10")]
	[InlineData ("sameView", "sameView", 1, "view", "01")]
	[InlineData ("mins5", "gameTimer", 300, "gameTimer", "10000")]
	[InlineData ("mins10", "gameTimer", 600, "gameTimer", "01000")]
	[InlineData ("mins30", "gameTimer", 1800, "gameTimer", "00100")]
	[InlineData ("mins60", "gameTimer", 3600, "gameTimer", "00010")]
	[InlineData ("minsUnlimited", "gameTimer", 0, "gameTimer", "00001")]
	[InlineData ("sec0", "moveTimer", 0, "moveTimer", "10000")]
	[InlineData ("sec5", "moveTimer", 5, "moveTimer", "01000")]
	[InlineData ("sec10", "moveTimer", 10, "moveTimer", "00100")]
	[InlineData ("sec30", "moveTimer", 30, "moveTimer", "00010")]
	[InlineData ("sec60", "moveTimer", 60, "moveTimer", "00001")]
	public void optionButtonStoresItsValueClicksAndLightsOnlyItself (string handler, string key, int value, string name, string lit) {
		// Presetting −1 proves the handler wrote the value rather than a default being read. The
		// last line must be the click sound, whose clip menuScreen named "click".
		PlayerPrefs.SetInt (key, -1);
		run (handler);
		Assert.Equal (value, PlayerPrefs.GetInt (key));
		Assert.Equal (lit, group (name));
		Assert.Equal ("AudioSource.Play click", last ());
	}

	[Fact]
	public void togglesKeepBothPanelsAndTheVolumeInStep () {
		// Each of the three handlers flips both panels at once, and music off also sets
		// AudioListener.volume to 0.
		run ("musicChange false", "stepBack false", "viewToggle");
		Assert.Equal (new[] { false, false, false, false, true, true, true, true }, toggles ());
		Assert.Equal (new[] { 0, 0, 1 }, new[] { "musicFlag", "backStepFlag", "gameView" }.Select (PlayerPrefs.GetInt));
		Assert.Equal (0, AudioListener.volume);
		run ("musicChange true", "stepBack true", "viewToggle");
		Assert.Equal (new[] { true, true, true, true, false, false, false, false }, toggles ());
		Assert.Equal (new[] { 1, 1, 0 }, new[] { "musicFlag", "backStepFlag", "gameView" }.Select (PlayerPrefs.GetInt));
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void playLoadsTheGameSceneAfterTheClick () {
		// The game scene replaces the menu between 0.25 s and 0.35 s after the click.
		run ("playGame", "wait 0.25");
		Assert.NotNull (GameObject.Find ("mainPanel"));
		run ("wait 0.1");
		Assert.Null (GameObject.Find ("mainPanel"));
		Assert.NotNull (GameObject.Find ("Main Camera"));
	}

	[Fact]
	public void shareStartsOneSendIntentAtATime () {
		// A second ButtonShare while the first is pending starts nothing. Exactly one
		// startActivity appears after 0.35 s.
		run ("ButtonShare", "wait 0.25", "ButtonShare");
		Assert.Equal (0, count ("currentActivity"));
		run ("wait 0.1");
		// The stub's GetStatic returns field names as strings, and the setters are recorded in
		// call order, so the intent prints as its class with its calls.
		Assert.Equal ("currentActivity.startActivity(android.content.Intent {setAction(ACTION_SEND), setType(text/plain), putExtra(EXTRA_TEXT, Come and play chess with me.), putExtra(EXTRA_SUBJECT, SUBJECT)})", last ());
		run ("wait 0.5", "ButtonShare", "wait 0.35");
		Assert.Equal (2, count ("currentActivity"));
	}

	[Fact]
	public void storeLinksOpenAfterTheClick () {
		// All three store pages open only after the delay, in click order.
		run ("rateus", "swift", "tictac", "wait 0.25");
		Assert.Equal (0, count ("Application.OpenURL"));
		run ("wait 0.1");
		Assert.Equal (new[] { "com.welvedor.chess3d_master", "com.WelveDor.Swift", "com.WelveDor.tictactoe_free" }.Select (id => "Application.OpenURL market://details?id=" + id),
			output.ToString ().Split ('\n').Where (line => line.StartsWith ("Application.OpenURL")));
	}
}
