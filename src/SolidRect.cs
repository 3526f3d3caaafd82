/*
 * Rectangle whose constants feed SolidCircle.Reflect: elasticity 0 removes the speed across the
 * face that is hit, and friction 1 keeps the speed along it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    class SolidRect : XNACS1Rectangle
    {
        private const float Elastic = 0.0f;  // Collison enegy loss 
        private const float Friction = 1.0f; // Remains same
        public SolidRect()
        {
        }

        public virtual void update(XNACS1Circle hero)
        {
        }



        public float Elasticity()
        {
            return Elastic;
        }
        public float FrictionReduction()
        {
            return Friction;
        }
    }
}
