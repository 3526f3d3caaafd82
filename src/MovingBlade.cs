/*
 * A bamboo platform that patrols sideways. Update turns its horizontal velocity around at its
 * start x and at 70 units to the right of it, and calls the hero's setOnMb whenever the two
 * overlap.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace BRIVIRIO
{
    class MovingBlade : Blades
    {
        private const float kBladeWidth = 42;
        private const float kBladeHeight = 3;
        private const float kGravitationPull = 0.098f;

        private Vector2 initialPosition;
        private float maxPatrol;

        public MovingBlade()
        {
            maxPatrol = 70;
            initialPosition = Center = new Vector2(10, 10);
            Width = kBladeWidth;
            Height = kBladeHeight;
            Texture = "bamboo";
            // Only this constructor sets a speed, and a tiny one; the others set no velocity here,
            // and Update turns only a blade that is already moving.
            VelocityX = 0.000001f;

        }
        public MovingBlade(Vector2 pos)
        {
            maxPatrol = 70;
            initialPosition = Center = pos;
            Width = kBladeWidth;
            Height = kBladeHeight;
            Texture = "bamboo";
        }
        public MovingBlade(Vector2 pos, float width)
        {
            maxPatrol = 70;
            initialPosition = Center = pos;
            Width = width;
            Height = kBladeHeight;
            Texture = "bamboo";
        }

        override public void Update(Hero fukuda)
        {
            ShouldTravel = true;
            // The velocity sign is checked along with the position so the blade turns once per
            // crossing; otherwise it would flip every frame while past the limit and jitter in
            // place.
            if(Center.X > initialPosition.X + maxPatrol && Velocity.X > 0)
            {
                VelocityX = -VelocityX;
            }
            else if (Center.X < initialPosition.X && Velocity.X <0)
            {
                VelocityX = -VelocityX;
            }

            if (Collided(fukuda))
            { // delegating with the hero
                fukuda.setOnMb();
            }
        }

    }
}
