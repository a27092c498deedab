using UnityEngine;
using Rensavia.Chess.Engine;

/// <summary>
/// The game's controller, on the object Script2. It holds the board and reports each move and take
/// back with the pieces that then stand on both squares.
/// </summary>
public class gameControl : MonoBehaviour {

	private Board board = new Board ();

	/// <summary>
	/// squares is the board's click as from and to, e.g. "e2e4".
	/// </summary>
	public void move (string squares) {
		Move m = new Move { from = square (squares, 0), to = square (squares, 2) };
		board.MakeMove (m);
		Debug.Log ("move " + report (m));
	}

	//popUps sends true; the last move made is undone.
	public void takeBack (bool val) {
		if (board.history.Count == 0) {
			Debug.Log ("take back: no move made");
			return;
		}
		Move m = board.TakeBack ().move;
		Debug.Log ("take back " + report (m));
	}

	int square (string squares, int at) {
		return (squares[at] - 'a') + 8 * (squares[at + 1] - '1');
	}

	string report (Move m) {
		return squareName (m.from) + " " + Board.Pieces[board.squares[m.from]] + ", " + squareName (m.to) + " " + Board.Pieces[board.squares[m.to]];
	}

	string squareName (int square) {
		return "" + (char)('a' + square % 8) + (char)('1' + square / 8);
	}
}
