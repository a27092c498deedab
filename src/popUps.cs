using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class popUps : MonoBehaviour {
	public GameObject panel;
	void Start () {
		PlayerPrefs.SetInt("showInterstitial",1);
	}

	//to start a new game
	public void newGameYes() {
		SceneManager.LoadScene("Chess_scene");
	}

	//to close new game panel
	public void closeNew() {
		// Panel child order is fixed: 0 holds the result messages, 1 the quit panel and 2 the
		// new-game panel. Reordering them in the hierarchy breaks these indices.
		panel.transform.GetChild(2).gameObject.SetActive(false);
	}

	//to quit the game
	public void quitGame() {
		SceneManager.LoadScene("MenuScreen");
	}

	//to close quit game panel
	public void closeQuit() {
		panel.transform.GetChild(1).gameObject.SetActive(false);
	}

	//to open new game panel
	public void NewGame() {
		panel.transform.GetChild(2).gameObject.SetActive(true);
	}

	//to open quit game panel
	public void quit() {
		panel.transform.GetChild(1).gameObject.SetActive(true);
	}

	//to undo last move.
	public void takeBAck() {
		// This needs an active object named Script2 with a takeBack receiver; otherwise Find
		// returns null and this line throws.
		GameObject.Find ("Script2").SendMessage ("takeBack",true);
	}
	//to close checkmateblack
	public void closeCheckMateBlack() {
		// Result messages are children 4 to 7 of child 0: checkmate white, checkmate black,
		// timeout white, timeout black.
		panel.transform.GetChild(0).GetChild(5).gameObject.SetActive(false);
	}
	//to close checkmate white
	public void closeCheckMateWhite() {
		panel.transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
	}
	//to close timeout black
	public void closeTimeoutBlack() {
		panel.transform.GetChild(0).GetChild(7).gameObject.SetActive(false);
	}
	//to close timeout white
	public void closeTimeoutWhite() {
		panel.transform.GetChild(0).GetChild(6).gameObject.SetActive(false);
	}
}
