/*
 * Declares a delegate with no parameters that returns a System.Type.
 */
using System;

namespace Rensavia.Chess.Model
{
    public delegate Type PromotionHandler();
}
