/*
 * Circle of radius 4 with no other setup.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BRIVIRIO
{
    class Shield:SolidCircle
    {
        public Shield()
        {
            Radius = 4;


        }
    }
}
