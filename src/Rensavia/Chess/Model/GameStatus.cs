/*
 * Lists game states: normal play, check, checkmate, stalemate and three kinds of draw.
 */
namespace Rensavia.Chess.Model
{
    public enum GameStatus
    {
        Normal,
        Check,
        Checkmate,
        Stalemate,
        Draw50Move,
        DrawInsufficientMaterial,
        DrawRepetition
    }
}
