/*
 * Drives a chess game's main menu: it seeds default settings in PlayerPrefs on first run, then
 * restores each stored setting into the single-player and multiplayer panels by calling the same
 * handlers the buttons use. Those handlers write the choice back to PlayerPrefs and light one
 * marker child per option group, addressed by fixed child indices. Panel changes are shared state:
 * activePanel and inActivePanel decide which RectTransform Update eases toward centre or off to
 * the side, and short coroutines delay scene changes, links and panel swaps so the click sound can
 * play first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Every child lookup below relies on the panels' hierarchy order, so reordering children in the
/// scene moves which object is shown, hidden or read as a Toggle.
/// </summary>
public class menuControl : MonoBehaviour {

	public GameObject mainPanel;
	public RectTransform singlePanel;
	public RectTransform multiPanel;
	/// <summary>
	/// The panel currently shown; Update slides it toward finalPositionCenter unless it is
	/// mainPanel.
	/// </summary>
	private GameObject activePanel;
	/// <summary>
	/// The panel being dismissed; Update slides it toward finalPositionAway while mainPanel is
	/// active. It starts null, and panelSlerpAway then matches no branch and moves nothing.
	/// </summary>
	private GameObject inActivePanel;
	/// <summary>
	/// Never assigned here, so it keeps its default of 0, the anchored x a panel eases toward.
	/// </summary>
	private float finalPositionCenter;
	/// <summary>
	/// Anchored x a dismissed panel eases toward, presumably off screen.
	/// </summary>
	private float finalPositionAway=1000.0F;
	/// <summary>
	/// Set by the first Escape on the main panel, so only a second press quits; nothing here clears
	/// it.
	/// </summary>
	private bool firstPress;

	public AudioClip clickSound;
	/// <summary>
	/// Guards ShareScreenshot so repeated taps during its delay start no second share.
	/// </summary>
	private bool isProcessing;
	/// <summary>
	/// Text sent as the body of the share intent.
	/// </summary>
	public string message;

	void Start () {

		// GetInt returns 0 for a missing key, so these defaults are written only once, after which
		// firstRun stays 1.
		if (PlayerPrefs.GetInt("firstRun") == 0) {
			PlayerPrefs.SetInt("GameDifficulty", 3);
			PlayerPrefs.SetInt("PlayerColor", 1);
			PlayerPrefs.SetInt("sameView", 0);
			PlayerPrefs.SetInt("gameTimer", 3600);
			PlayerPrefs.SetInt("moveTimer", 0);
			PlayerPrefs.SetInt("musicFlag", 1);
			PlayerPrefs.SetInt("backStepFlag", 1);
			PlayerPrefs.SetInt("gameView", 0);
			PlayerPrefs.SetInt("firstRun", 1);
		}

		// Muting before the restore switches keeps the click sound each restore handler plays
		// silent; the musicFlag check later sets the real volume.
		AudioListener.volume = 0; //Mute Audio/
		// Flips between two main-panel children on every Start: one is shown and the stored value
		// toggled, so successive loads alternate between child 5 and child 6.
		if (PlayerPrefs.GetInt("MyGames") == 0) {
			mainPanel.transform.GetChild(5).gameObject.SetActive (true);
			mainPanel.transform.GetChild(6).gameObject.SetActive (false);
			PlayerPrefs.SetInt("MyGames",1);
		} else {
			PlayerPrefs.SetInt("MyGames",0);
			mainPanel.transform.GetChild(6).gameObject.SetActive (true);
			mainPanel.transform.GetChild(5).gameObject.SetActive (false);
		}

		// Restores the saved difficulty by calling the button handler, which also rewrites the
		// same value; a value other than 1, 3 or 5 leaves the markers as built in the scene.
		switch (PlayerPrefs.GetInt ("GameDifficulty")) {
		case 1:
			EasySelect ();
			break;
		case 3:
			MediumSelect ();
			break;
		case 5:
			HardSelect ();
			break;
		}

		// 0 selects black and 1 white; any other value changes nothing.
		switch (PlayerPrefs.GetInt ("PlayerColor")) {
		case 0:
			BlackSelect ();
			break;
		case 1:
			WhiteSelect ();
			break;
		}

		// Restores the multiplayer view option: 0 calls oppView, 1 calls sameView.
		switch (PlayerPrefs.GetInt ("sameView") ) {
		case 0:
			oppView ();
			break;
		case 1:
			sameView ();
			break;
		}

		
		// The game timer is stored in seconds, e.g. 300 for 5 minutes; 0 means unlimited, and an
		// unlisted value lights no marker.
		switch (PlayerPrefs.GetInt ("gameTimer") ) {
		case 300:
			mins5 ();
			break;
		case 600:
			mins10 ();
			break;
		case 1800:
			mins30 ();
			break;
		case 3600:
			mins60 ();
			break;
		case 0:
			minsUnlimited ();
			break;
		}

		
		// Per-move timer in seconds, 0 being the first option; only 0, 5, 10, 30 and 60 have
		// markers.
		switch (PlayerPrefs.GetInt ("moveTimer") ) {
		case 0:
			sec0 ();
			break;
		case 5:
			sec5 ();
			break;
		case 10:
			sec10 ();
			break;
		case 30:
			sec30 ();
			break;
		case 60:
			sec60 ();
			break;
		}
		// The music toggle appears on both panels, so both are set; volume is raised only here,
		// otherwise the earlier mute stands.
		if (PlayerPrefs.GetInt ("musicFlag") == 1) {
			AudioListener.volume = 1;
			multiPanel.transform.GetChild (5).GetComponent<Toggle> ().isOn = true;
			singlePanel.transform.GetChild (9).GetComponent<Toggle> ().isOn = true;
		} else {
			multiPanel.transform.GetChild (5).GetComponent<Toggle> ().isOn = false;
			singlePanel.transform.GetChild (9).GetComponent<Toggle> ().isOn = false;
		}

		if (PlayerPrefs.GetInt ("backStepFlag") == 1) {
			singlePanel.transform.GetChild (11).GetComponent<Toggle> ().isOn = true;
			multiPanel.transform.GetChild (6).GetComponent<Toggle> ().isOn = true;
		} else {
			singlePanel.transform.GetChild (11).GetComponent<Toggle> ().isOn = false;
			multiPanel.transform.GetChild (6).GetComponent<Toggle> ().isOn = false;
		}
		// gameView 1 shows child 0 of the view button and 0 shows child 1, matching what
		// viewToggle writes.
		if (PlayerPrefs.GetInt ("gameView") == 1) {
			singlePanel.transform.GetChild (13).transform.GetChild (0).gameObject.SetActive (true);
			singlePanel.transform.GetChild (13).transform.GetChild (1).gameObject.SetActive (false);

			multiPanel.transform.GetChild (9).transform.GetChild (0).gameObject.SetActive (true);
			multiPanel.transform.GetChild (9).transform.GetChild (1).gameObject.SetActive (false);
		} else {
			singlePanel.transform.GetChild (13).transform.GetChild (0).gameObject.SetActive (false);
			singlePanel.transform.GetChild (13).transform.GetChild (1).gameObject.SetActive (true);

			multiPanel.transform.GetChild (9).transform.GetChild (0).gameObject.SetActive (false);
			multiPanel.transform.GetChild (9).transform.GetChild (1).gameObject.SetActive (true);
		}

		// Starting on the main panel means Update moves nothing until a mode is picked.
		activePanel = mainPanel;

		AdManager.Instance.ShowBanner() ;

		// When the stored flag is 1, one interstitial is shown and the flag cleared, so it appears
		// only once per setting.
		if (PlayerPrefs.GetInt ("showInterstitial") == 1) {
			AdManager.Instance.showInterstitial();
			PlayerPrefs.SetInt("showInterstitial",0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// The two branches are exclusive: while a sub-panel is active it slides in; once mainPanel
		// is active again, the panel left in inActivePanel keeps sliding out every frame.
		if (activePanel != mainPanel) {
			panelSlerp();
		} else if (inActivePanel != mainPanel) {
			panelSlerpAway();
		}
		
		// On the main panel, the first Escape shows an interstitial and arms firstPress and the
		// second quits; on a sub-panel it acts like that panel's back button but plays no click.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(activePanel==mainPanel){
				if(firstPress == true){
					Application.Quit();
				}
				else{
					firstPress=true;
					AdManager.Instance.showInterstitial();
				}
			}else if(activePanel==multiPanel.transform.gameObject){
				
				StartCoroutine(MultiPlayerDepart());
				activePanel=mainPanel;
				inActivePanel=multiPanel.transform.gameObject;
			}else if(activePanel==singlePanel.transform.gameObject){
				
				StartCoroutine(SinglePlayerDepart());
				activePanel=mainPanel;
				inActivePanel=singlePanel.transform.gameObject;
			}
		}
	}
	
	/// <summary>
	/// Public entry for the share button; a share already in progress makes the call do nothing.
	/// </summary>
	public void ButtonShare(){
		if (!isProcessing) {
			StartCoroutine(ShareScreenshot());
		}
	}
	
	/// <summary>
	/// Plays the click, waits 0.3 s, then outside the editor builds an Android ACTION_SEND intent
	/// of type text/plain with message as its text and starts it from Unity's current activity.
	/// </summary>
	IEnumerator ShareScreenshot() {
		isProcessing = true;
		playSound ();
		yield return new WaitForSeconds(0.3f);

		if (!Application.isEditor) {
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
			// Concatenating with string.Empty turns a null message into an empty string rather
			// than passing null to putExtra.
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), string.Empty + message);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "SUBJECT");

			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

			currentActivity.Call ("startActivity", intentObject);
		}
		// Cleared only after the intent is started, so taps made during the delay are ignored.
		isProcessing = false;
	}
	
	/// <summary>
	/// rateus, swift and tictac share one pattern: click sound, 0.3 s pause so it is heard, then
	/// open a store page link.
	/// </summary>
	public void rateus(){
		StartCoroutine(rateusIEnum());
	}
	
	IEnumerator rateusIEnum(){
		playSound ();
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL ("market://details?id=com.welvedor.chess3d_master");
	}

	public void swift(){
		StartCoroutine(swiftIEnum());
	}
	
	IEnumerator swiftIEnum(){
		playSound ();
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL ("market://details?id=com.WelveDor.Swift");
	}

	public void tictac(){
		StartCoroutine(tictacIEnum());
	}
	
	IEnumerator tictacIEnum(){
		playSound ();
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL ("market://details?id=com.WelveDor.tictactoe_free");
	}
	
	/// <summary>
	/// Needs an AudioSource on this same GameObject; every handler calls this, so a missing one
	/// fails each button.
	/// </summary>
	void playSound(){
		AudioSource audio = GetComponent<AudioSource> ();
		audio.clip = clickSound;
		audio.Play ();
	}
	
	/// <summary>
	/// The mode flag is written at once, while the panel swap waits 0.3 s in SinglePlayerArrive.
	/// </summary>
	public void singlePlayer(){
		playSound ();
		StartCoroutine (SinglePlayerArrive());
		PlayerPrefs.SetInt ("Multiplayer", 0);
	}
	
	/// <summary>
	/// Hiding mainPanel and then making singlePanel active is what lets Update begin sliding it
	/// toward the centre.
	/// </summary>
	IEnumerator SinglePlayerArrive(){
		yield return new WaitForSeconds (0.3f);
		mainPanel.SetActive (false);
		inActivePanel=mainPanel;
		activePanel = singlePanel.transform.gameObject;
	}
	
	/// <summary>
	/// Same as singlePlayer but stores Multiplayer as 1 and brings in multiPanel.
	/// </summary>
	public void multiPlayer(){
		playSound ();
		StartCoroutine (MultiPlayerArrive());
		PlayerPrefs.SetInt ("Multiplayer", 1);
	}
	
	IEnumerator MultiPlayerArrive(){
		yield return new WaitForSeconds (0.3f);
		mainPanel.SetActive (false);
		inActivePanel=mainPanel;
		activePanel = multiPanel.transform.gameObject;
	}
	
	/// <summary>
	/// Moves the active sub-panel a fixed share of the remaining distance each frame. At 60 fps t
	/// is 1/60 × 6 = 0.1, so from x 1000 it goes to 900, then 810, an easing that nears the target
	/// without landing on it exactly.
	/// </summary>
	void panelSlerp(){
		float newPosition;
		
		if (activePanel == singlePanel.transform.gameObject) {
			newPosition = Mathf.Lerp (singlePanel.anchoredPosition.x, finalPositionCenter, Time.deltaTime * 6);
			singlePanel.anchoredPosition = new Vector2 (newPosition, singlePanel.anchoredPosition.y);
		} else if (activePanel == multiPanel.transform.gameObject) {
			newPosition = Mathf.Lerp (multiPanel.anchoredPosition.x, finalPositionCenter, Time.deltaTime * 6);
			multiPanel.anchoredPosition = new Vector2 (newPosition, multiPanel.anchoredPosition.y);
		}
	}
	
	/// <summary>
	/// Same easing toward finalPositionAway for the panel being dismissed; with inActivePanel null
	/// or mainPanel, neither branch runs.
	/// </summary>
	void panelSlerpAway(){
		float newPosition;
		
		if (inActivePanel == singlePanel.transform.gameObject) {
			newPosition = Mathf.Lerp (singlePanel.anchoredPosition.x, finalPositionAway, Time.deltaTime * 6);
			singlePanel.anchoredPosition = new Vector2 (newPosition, singlePanel.anchoredPosition.y);
		} else if (inActivePanel == multiPanel.transform.gameObject) {
			newPosition = Mathf.Lerp (multiPanel.anchoredPosition.x, finalPositionAway, Time.deltaTime * 6);
			multiPanel.anchoredPosition = new Vector2 (newPosition, multiPanel.anchoredPosition.y);
		}
	}
	
	/// <summary>
	/// Roles swap at once so the panel starts sliding out next frame, while mainPanel returns only
	/// after the 0.2 s delay in SinglePlayerDepart.
	/// </summary>
	public void singleBack(){
		playSound ();
		StartCoroutine (SinglePlayerDepart());	
		activePanel=mainPanel;
		inActivePanel=singlePanel.transform.gameObject;
		
	}
	
	IEnumerator SinglePlayerDepart(){
		yield return new WaitForSeconds (0.2f);
		mainPanel.SetActive (true);
	}
	
	/// <summary>
	/// The difficulty buttons are children 3, 4 and 5 of singlePanel; child 2 of each is its
	/// selection marker, and exactly one is left visible.
	/// </summary>
	public void EasySelect(){
		playSound ();
		PlayerPrefs.SetInt ("GameDifficulty", 1);
		singlePanel.transform.GetChild (3).GetChild (2).gameObject.SetActive (true);
		singlePanel.transform.GetChild (4).GetChild (2).gameObject.SetActive (false);
		singlePanel.transform.GetChild (5).GetChild (2).gameObject.SetActive (false);
		
	}
	
	public void MediumSelect(){
		playSound ();
		PlayerPrefs.SetInt ("GameDifficulty", 3);
		singlePanel.transform.GetChild (3).GetChild (2).gameObject.SetActive (false);
		singlePanel.transform.GetChild (4).GetChild (2).gameObject.SetActive (true);
		singlePanel.transform.GetChild (5).GetChild (2).gameObject.SetActive (false);
	}
	
	public void HardSelect(){
		playSound ();
		PlayerPrefs.SetInt ("GameDifficulty", 5);
		singlePanel.transform.GetChild (3).GetChild (2).gameObject.SetActive (false);
		singlePanel.transform.GetChild (4).GetChild (2).gameObject.SetActive (false);
		singlePanel.transform.GetChild (5).GetChild (2).gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Colour buttons are children 7 (white) and 8 (black); child 2 of each marks the selection.
	/// </summary>
	public void WhiteSelect(){
		playSound ();
		PlayerPrefs.SetInt ("PlayerColor", 1);
		singlePanel.transform.GetChild (7).GetChild(2).gameObject.SetActive (true);
		singlePanel.transform.GetChild (8).GetChild(2).gameObject.SetActive (false);
	}
	public void BlackSelect(){
		playSound ();
		PlayerPrefs.SetInt ("PlayerColor", 0);
		singlePanel.transform.GetChild (7).GetChild(2).gameObject.SetActive (false);
		singlePanel.transform.GetChild (8).GetChild(2).gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Mirrors singleBack for multiPanel.
	/// </summary>
	public void multiBack(){
		playSound ();
		StartCoroutine (MultiPlayerDepart());	
		activePanel=mainPanel;
		inActivePanel=multiPanel.transform.gameObject;
	}
	
	IEnumerator MultiPlayerDepart(){
		yield return new WaitForSeconds (0.2f);
		mainPanel.SetActive (true);
	}
	

	/// <summary>
	/// The two view options sit under multiPanel child 2 as its children 1 and 2, each with its
	/// marker at child 4.
	/// </summary>
	public void oppView(){
		playSound ();
		PlayerPrefs.SetInt ("sameView", 0);
		multiPanel.transform.GetChild (2).GetChild(1).GetChild(4).gameObject.SetActive (true);
		multiPanel.transform.GetChild (2).GetChild(2).GetChild(4).gameObject.SetActive (false);
	}

	
	public void sameView(){
		playSound ();
		PlayerPrefs.SetInt ("sameView", 1);
		multiPanel.transform.GetChild (2).GetChild(1).GetChild(4).gameObject.SetActive (false);
		multiPanel.transform.GetChild (2).GetChild(2).GetChild(4).gameObject.SetActive (true);
	}

	/// <summary>
	/// Timer options are children 2 to 6 of multiPanel child 3, in the order 5, 10, 30, 60 minutes,
	/// unlimited; child 1 of each is the marker, and each handler shows one and hides the other
	/// four.
	/// </summary>
	public void mins5(){
		playSound ();
		PlayerPrefs.SetInt ("gameTimer", 300);
		multiPanel.transform.GetChild (3).GetChild(2).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (3).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}


	public void mins10(){
		playSound ();
		PlayerPrefs.SetInt ("gameTimer", 600);
		multiPanel.transform.GetChild (3).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(3).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (3).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}

	public void mins30(){
		playSound ();
		PlayerPrefs.SetInt ("gameTimer", 1800);
		multiPanel.transform.GetChild (3).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(4).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (3).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}

	public void mins60(){
		playSound ();
		PlayerPrefs.SetInt ("gameTimer", 3600);
		multiPanel.transform.GetChild (3).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(5).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (3).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}
	public void minsUnlimited(){
		playSound ();
		PlayerPrefs.SetInt ("gameTimer", 0);
		multiPanel.transform.GetChild (3).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (3).GetChild(6).GetChild(1).gameObject.SetActive (true);
	}


	/// <summary>
	/// Move-timer options are children 2 to 6 of multiPanel child 4, for 0, 5, 10, 30 and 60
	/// seconds, each with its marker at child 1.
	/// </summary>
	public void sec0(){
		playSound ();
		PlayerPrefs.SetInt ("moveTimer", 0);
		multiPanel.transform.GetChild (4).GetChild(2).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (4).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}

	public void sec5(){
		playSound ();
		PlayerPrefs.SetInt ("moveTimer", 5);
		multiPanel.transform.GetChild (4).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(3).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (4).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}

	public void sec10(){
		playSound ();
		PlayerPrefs.SetInt ("moveTimer", 10);
		multiPanel.transform.GetChild (4).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(4).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (4).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}
	
	public void sec30(){
		playSound ();
		PlayerPrefs.SetInt ("moveTimer", 30);
		multiPanel.transform.GetChild (4).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(5).GetChild(1).gameObject.SetActive (true);
		multiPanel.transform.GetChild (4).GetChild(6).GetChild(1).gameObject.SetActive (false);
	}
	public void sec60(){
		playSound ();
		PlayerPrefs.SetInt ("moveTimer", 60);
		multiPanel.transform.GetChild (4).GetChild(2).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(3).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(4).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(5).GetChild(1).gameObject.SetActive (false);
		multiPanel.transform.GetChild (4).GetChild(6).GetChild(1).gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Loads the game scene after the click delay; the settings reach it only through the
	/// PlayerPrefs written above.
	/// </summary>
	public void playGame(){
		
		StartCoroutine (playwithMusic ());
	}
	
	IEnumerator playwithMusic(){
		playSound ();
		yield return new WaitForSeconds(0.3f);
		SceneManager.LoadScene ("Chess_scene");
	}

	/// <summary>
	/// Sets both panels' music toggles to the new value so they stay in step, then stores the flag
	/// and sets the global listener volume to 1 or 0.
	/// </summary>
	public void musicChange(bool val){
		playSound ();
		multiPanel.transform.GetChild (5).GetComponent<Toggle> ().isOn = val;
		singlePanel.transform.GetChild (9).GetComponent<Toggle> ().isOn = val;
		if (val == true) {
			PlayerPrefs.SetInt ("musicFlag", 1);
			AudioListener.volume = 1; //unMute Audio
		} else {
			PlayerPrefs.SetInt ("musicFlag", 0);
			AudioListener.volume = 0; //Mute Audio
		}
	}

	/// <summary>
	/// Stores the step-back option as 1 or 0 and mirrors it on the single-player toggle (child 11)
	/// and the multiplayer one (child 6).
	/// </summary>
	public void stepBack(bool val){
		playSound ();
		if (val == true) {
			PlayerPrefs.SetInt ("backStepFlag", 1);
		} else {
			PlayerPrefs.SetInt ("backStepFlag", 0);
		}
		singlePanel.transform.GetChild (11).GetComponent<Toggle> ().isOn = val;
		multiPanel.transform.GetChild (6).GetComponent<Toggle> ().isOn = val;
	}

	/// <summary>
	/// Flips the stored gameView between 0 and 1 and updates the view button on both panels; the
	/// icons follow the same rule as Start, child 0 shown for 1 and child 1 for 0.
	/// </summary>
	public void viewToggle(){
		playSound ();
		Debug.Log ("view button toggled " + PlayerPrefs.GetInt ("gameView"));
		if (PlayerPrefs.GetInt ("gameView") == 0) {
			PlayerPrefs.SetInt ("gameView", 1);
			singlePanel.transform.GetChild (13).transform.GetChild (0).gameObject.SetActive (true);
			singlePanel.transform.GetChild (13).transform.GetChild (1).gameObject.SetActive (false);
			
			multiPanel.transform.GetChild (9).transform.GetChild (0).gameObject.SetActive (true);
			multiPanel.transform.GetChild (9).transform.GetChild (1).gameObject.SetActive (false);
		} else {
			PlayerPrefs.SetInt ("gameView", 0);
			singlePanel.transform.GetChild (13).transform.GetChild (0).gameObject.SetActive (false);
			singlePanel.transform.GetChild (13).transform.GetChild (1).gameObject.SetActive (true);
			
			multiPanel.transform.GetChild (9).transform.GetChild (0).gameObject.SetActive (false);
			multiPanel.transform.GetChild (9).transform.GetChild (1).gameObject.SetActive (true);
		}
	}
	
}
