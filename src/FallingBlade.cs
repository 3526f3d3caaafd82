/*
 * A thin bamboo platform that starts dropping once the hero stands on it and pulls the hero into a
 * fall with it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAGameConstruction;
using XNACS1Lib;

namespace BRIVIRIO
{
    class FallingBlade : Blades
    {

        const float kBladeWidth = 42;
        const float kBladeHeight = 3;
        /// <summary>
        /// Scaled by 3 below to give a fixed fall speed of 0.294 units per update. Nothing here
        /// adds acceleration.
        /// </summary>
        const float kGravitationPull = 0.098f;
        public FallingBlade()
        {
            Center = new Vector2(10, 10);
            Width = kBladeWidth;
            Height = kBladeHeight;
            Texture = "bamboo";
        }

        public FallingBlade(Vector2 pos)
        {
            Center = pos;
            Width = kBladeWidth;
            Height = kBladeHeight;
            Texture = "bamboo";
        }

        public FallingBlade(Vector2 pos, float width)
        {
            Center = pos;
            Width = width;
            Height = kBladeHeight;
            Texture = "bamboo";
        }

        public override void Update(Hero fukuda)
        {

            // Both tests are needed, so touching the blade from the side or from below does not
            // trigger the fall.
            if (fukuda.Above(this) && fukuda.Collided(this))
            {
                ShouldTravel = true;
                VelocityY = -kGravitationPull * 3;
                VelocityX = 0;
                // Puts the hero into its falling state on every update in which it rests on the
                // blade.
                fukuda.setFall();
            }

        }
    }
}
