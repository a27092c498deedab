/*
 * Mutable value type that pairs a Move with an integer score.
 */
namespace Rensavia.Chess.Engine
{
    struct ValuedMove
    {
        public Move move;
        public int score;
    }
}
