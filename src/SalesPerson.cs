/*
 * A 30 by 35 rectangle drawn with the storePerson texture at the given position; update only
 * advances a counter by 0.05 per call.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;

namespace BRIVIRIO
{
    class SalesPerson:XNACS1Rectangle
    {
        double i;
        private XNACS1ParticleEmitter.ExplodeEmitter o1,o2,o3;
        private Vector2 salesPersonCirle;
        public SalesPerson(Vector2 position)
        {
            Center = salesPersonCirle=position;
            Texture = "storePerson";
            Width = 30;
            Height = 35;
        }
        public void update()
        {
            i += 0.05;
        }
    }
}
