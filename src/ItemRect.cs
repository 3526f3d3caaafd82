/*
 * An empty SolidRect subclass with no behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNAGameConstruction;
using XNACS1Lib;

namespace BRIVIRIO
{
    class ItemRect : SolidRect
    {
        public ItemRect()
        {

        }
    }
}
