/*
 * Pairs a Move with four integer fields: capture, castle, ep and fifty.
 */
using Rensavia.Chess.Model;

namespace Rensavia.Chess.Engine
{
    struct HistoryMove
    {
        public Move move;
        public int capture;
        public int castle;
        public int ep;
        public int fifty;
    }
}
