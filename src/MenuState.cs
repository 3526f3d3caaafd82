/*
 * Enumerates the five menu states that a MenuState value can hold.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAGameConstruction;
using XNACS1Lib;

namespace BRIVIRIO
{
    public enum MenuState
    {
        Turtorial,
        Start,
        Kelvin,
        Story,
        Levels
    }

}
