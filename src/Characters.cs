/*
 * Empty SolidCircle subclass with no members of its own; NPC derives from it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Characters : SolidCircle
    {
        public Characters()
        {
        }

    }
}
