namespace Rensavia.Chess.Engine
{
    /// <summary>
    /// Squares are numbered from a1 (0) to h8 (63), rank by rank.
    /// </summary>
    struct Move
    {
        public int from;
        public int to;
    }
}
