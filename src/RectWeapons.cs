/*
 * Empty SolidRect subclass that serves as the base class of Darts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    class RectWeapons : SolidRect
    {
        public RectWeapons() : base() {
            
        }
    }
}
