/*
 * Empty Characters subclass with no members of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    class NPC : Characters
    {
        public NPC()
        {
        }

    }
}
