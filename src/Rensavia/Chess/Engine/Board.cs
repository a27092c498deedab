using System.Collections.Generic;

namespace Rensavia.Chess.Engine
{
    /// <summary>
    /// The squares of a game, from its start, and the moves made on them. A square holds the index
    /// of its piece in Pieces, 0 when it is empty.
    /// </summary>
    class Board
    {
        public const string Pieces = ".PNBRQKpnbrqk";

        public int[] squares = new int[64];
        public List<HistoryMove> history = new List<HistoryMove>();

        public Board()
        {
            string start = "RNBQKBNRPPPPPPPP" + new string('.', 32) + "pppppppprnbqkbnr";
            for (int square = 0; square < 64; square++)
            {
                squares[square] = Pieces.IndexOf(start[square]);
            }
        }

        public void MakeMove(Move move)
        {
            history.Add(new HistoryMove { move = move, capture = squares[move.to] });
            squares[move.to] = squares[move.from];
            squares[move.from] = 0;
        }

        /// <summary>
        /// Puts both squares of the last move back as they were and returns that move. It needs a
        /// move made.
        /// </summary>
        public HistoryMove TakeBack()
        {
            HistoryMove last = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            squares[last.move.from] = squares[last.move.to];
            squares[last.move.to] = last.capture;
            return last;
        }
    }
}
