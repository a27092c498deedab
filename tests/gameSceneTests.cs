/*
 * Drives the chess scene the way a player reaches it from the menu, then checks the camera pose,
 * the lights and the bottom panel's turn against the marker objects that chessScene places. It
 * also checks the pop-up panels and the move log written by gameControl. Poses are compared within
 * tolerances because the camera moves frame by frame toward its target.
 */
using UnityEngine;
using Xunit;

// The game scene, reached from the menu as a player reaches it.
public class gameSceneTests : playerTest {

	static float distance (Vector3 a, Vector3 b) {
		return (a - b).magnitude;
	}

	/// <summary>
	/// Uses 1 − |dot product|, so the result is 0 for equal rotations and also for q and −q, which
	/// are the same rotation. For example, identity against a 180° turn about y has a dot product
	/// of 0 and gives 1.
	/// </summary>
	static float distance (Quaternion a, Quaternion b) {
		return System.Math.Abs (1 - System.Math.Abs (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w));
	}

	/// <summary>
	/// Counts as arrived within 0.01 units of position and 1e-4 in the rotation measure above.
	/// </summary>
	static void assertAt (Transform camera, Transform place) {
		Assert.InRange (distance (camera.position, place.position), 0, 0.01f);
		Assert.InRange (distance (camera.rotation, place.rotation), 0, 1e-4f);
	}

	/// <summary>
	/// A 180° turn about z has a quaternion z of sin(90°) = ±1, so a magnitude above 0.99 means the
	/// panel is upside down.
	/// </summary>
	static bool turned () {
		return System.Math.Abs (find ("bottomPanel").rotation.z) > 0.99f;
	}

	/// <summary>
	/// Exactly one light must be found. GameObject.Find skips inactive objects, so the hidden light
	/// reads as null.
	/// </summary>
	static void assertLights (bool light1) {
		Assert.Equal (light1, GameObject.Find ("light1") != null);
		Assert.Equal (!light1, GameObject.Find ("light2") != null);
	}

	[Fact]
	public void cameraGlidesInTheOppositeView () {
		run ("playGame", "wait 0.4");
		Transform camera = find ("Main Camera"), init = find ("initCamPos"), final = find ("finalCamPos");
		assertLights (false);
		Assert.True (turned ());
		Assert.InRange (distance (camera.position, init.position), 1, 20);
		run ("wait 3");
		assertAt (camera, init);
		run ("changeStatus false", "wait 0.1");
		assertLights (true);
		Assert.InRange (distance (camera.position, final.position), 1, 20);
		run ("wait 3");
		assertAt (camera, final);
		run ("changeStatus true", "wait 3");
		assertLights (false);
		assertAt (camera, init);
	}

	[Fact]
	public void cameraJumpsInTheSameView () {
		// In the same view the camera lands on initCamPos exactly, with no glide. After
		// changeStatus false it takes finalCamPos's position but finalCamPosSame's rotation.
		run ("multiPlayer", "sameView", "playGame", "wait 0.35");
		Transform camera = find ("Main Camera");
		Assert.True (turned ());
		Assert.Equal (find ("initCamPos").position, camera.position);
		Assert.Equal (find ("initCamPos").rotation, camera.rotation);
		run ("changeStatus false");
		Assert.Equal (find ("finalCamPos").position, camera.position);
		Assert.Equal (find ("finalCamPosSame").rotation, camera.rotation);
	}

	[Fact]
	public void gameViewOneGlidesAndLeavesAMultiplayerPanelUnturned () {
		run ("multiPlayer", "sameView", "viewToggle", "playGame", "wait 0.4");
		Assert.False (turned ());
		Assert.InRange (distance (find ("Main Camera").position, find ("initCamPos").position), 1, 20);
	}

	[Fact]
	public void popUpsOpenAndCloseAndLeadToANewGameOrTheMenu () {
		run ("playGame", "wait 0.4");
		Transform panel = find ("popUpPanel");
		run ("NewGame");
		Assert.True (panel.GetChild (2).gameObject.activeSelf);
		run ("closeNew", "quit");
		Assert.False (panel.GetChild (2).gameObject.activeSelf);
		Assert.True (panel.GetChild (1).gameObject.activeSelf);
		run ("closeQuit");
		Assert.False (panel.GetChild (1).gameObject.activeSelf);
		// Each checkmate or timeout message sits at gamePanel's child index 4–7, as chessScene
		// built it. Each one is shown by hand, and its own close handler must hide it again.
		foreach (var (handler, index) in new[] { ("closeCheckMateWhite", 4), ("closeCheckMateBlack", 5), ("closeTimeoutWhite", 6), ("closeTimeoutBlack", 7) }) {
			panel.GetChild (0).GetChild (index).gameObject.SetActive (true);
			run (handler);
			Assert.False (panel.GetChild (0).GetChild (index).gameObject.activeSelf);
		}
		run ("newGameYes", "wait 0.05");
		Assert.NotSame (panel, find ("popUpPanel"));
		run ("quitGame", "wait 0.05");
		Assert.NotNull (GameObject.Find ("mainPanel"));
		// Quitting to the menu shows one interstitial, and the relaunch that follows adds no
		// second one.
		Assert.Equal (1, count ("Interstitial ad shown"));
		relaunch ();
		Assert.Equal (1, count ("Interstitial ad shown"));
	}

	[Fact]
	public void takeBackUndoesTheLastMoves () {
		// takeBAck is the handler's name as it stands, and the lookup is case-sensitive. Undoing
		// the capture e4d5 puts P back on e4 and the taken p on d5. The second undo returns the
		// pawn to d7 and leaves d5 empty.
		run ("playGame", "wait 0.4", "move e2e4", "move d7d5", "move e4d5", "takeBAck");
		Assert.Equal ("take back e4 P, d5 p", last ());
		run ("takeBAck");
		Assert.Equal ("take back d7 p, d5 .", last ());
	}

	[Fact]
	public void takeBackWithNoMoveLeavesTheBoard () {
		run ("playGame", "wait 0.4", "takeBAck");
		Assert.Equal ("take back: no move made", last ());
		run ("move e2e4");
		// The empty take back left the board as it was, so e2e4 reports e2 empty and e4 holding P,
		// because report reads the squares after the move.
		Assert.Equal ("move e2 ., e4 P", last ());
	}
}
