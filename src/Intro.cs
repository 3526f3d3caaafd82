/*
 * Plays a short intro scene. The heroR circle, with the Ninja rectangle riding above it, slides in
 * from the left, and the boss circle, with the Alien rectangle above it, slides in from the right.
 * Both speed up until they stop on either side of a centered vs sign, while a princess bobs up and
 * down below them. After about a hundred updates the level marks itself completed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Intro:Level
    {
        /// <summary>
        /// Drives the princess's bob: she rises while jumping and sinks while falling.
        /// </summary>
        protected enum princessState { jumping, falling }
        princessState currentState;
        XNACS1Circle fukuda = new XNACS1Circle();
        XNACS1Circle m68000 = new XNACS1Circle();
        NPC princess = new NPC();
        XNACS1Rectangle ninja = new XNACS1Rectangle();
        XNACS1Rectangle vs=new XNACS1Rectangle();
        XNACS1Rectangle alien = new XNACS1Rectangle();
        /// <summary>
        /// Counts the updates left before the intro completes. It is checked before it is
        /// decremented, so completion comes on the 101st update.
        /// </summary>
        int counter = 100;
        public Intro()
        {
            // Sets up a world that starts at the origin and is 200 units wide.
            XNACS1Base.World.SetWorldCoordinate(new Vector2(0,0), 200);
        }

        public override void Load()
        {
            XNACS1Base.World.SetBackgroundTexture("level2Bg");
            fukuda.Radius = 14;
            fukuda.Texture = "heroR";
            // Starts just off the left edge so that it slides into view.
            fukuda.CenterX = XNACS1Base.World.WorldMin.X - fukuda.Radius;
            fukuda.CenterY = XNACS1Base.World.WorldMax.Y/2;
            fukuda.VelocityX = 1;
            fukuda.ShouldTravel = true;

            m68000.Radius = 14;
            m68000.Texture = "bossL";
            m68000.CenterX = XNACS1Base.World.WorldMin.X - fukuda.Radius;
            m68000.CenterY = XNACS1Base.World.WorldMax.Y / 2;
            m68000.VelocityX = -1;
            m68000.ShouldTravel = true;

            ninja.Width = 28;
            ninja.Height = 14;
            // Sits above fukuda; update keeps its X matched to fukuda's so the two move together.
            ninja.CenterY = fukuda.CenterY + fukuda.Radius + ninja.Height;
            ninja.CenterX = fukuda.CenterX;
            ninja.Texture="Ninja";

            vs.Width = 20;
            vs.Height = 14;
            vs.CenterX = XNACS1Base.World.WorldMax.X/2;
            vs.CenterY = XNACS1Base.World.WorldMax.Y / 2;
            vs.Texture = "vs";

            // These later settings replace the ones above, so m68000 ends up starting just off the
            // right edge and moving left.
            m68000.Radius = 14;
            m68000.Texture = "boss";
            m68000.CenterX = XNACS1Base.World.WorldMax.X + m68000.Radius;
            m68000.CenterY = XNACS1Base.World.WorldMax.Y/2;
            m68000.VelocityX = -1;
            m68000.ShouldTravel = true;
            
            alien.Width = 28;
            alien.Height = 14;
            alien.CenterY = m68000.CenterY + m68000.Radius + alien.Height;
            alien.CenterX = m68000.CenterX;
            alien.Texture = "Alien";
          
            princess.Texture = "princess";
            princess.CenterX = XNACS1Base.World.WorldMax.X/2;
            princess.CenterY = XNACS1Base.World.WorldMax.Y *2/10;
            princess.Radius = 6;
            XNACS1Base.PlayBackgroundAudio("level3", 0.8f);
            base.Load();
        }
        public override void Unload()
        {
            fukuda.RemoveFromAutoDrawSet();
            m68000.RemoveFromAutoDrawSet();
            princess.RemoveFromAutoDrawSet();
            ninja.RemoveFromAutoDrawSet();
            vs.RemoveFromAutoDrawSet();
            alien.RemoveFromAutoDrawSet();
        }
        public override void update()
        {
            // Both checks run on every update, so at a turning point the state flips and the same
            // call already moves the princess the other way. She bobs between 2/10 of WorldMax.Y
            // and that height plus her radius of 6.
            if (currentState == princessState.jumping && princess.CenterY < XNACS1Base.World.WorldMax.Y*2/10+princess.Radius)
            {
                princess.CenterY+=1;
            }
            else
            {
                currentState = princessState.falling;
            }
            if (currentState == princessState.falling && princess.CenterY > XNACS1Base.World.WorldMax.Y * 2/10)
            {
                princess.CenterY -= 1;
            }
            else
            {
                currentState = princessState.jumping;
            }
            if (counter <= 0)
            {
                isCompleted = true;
            }
            counter--;
            // Stops both circles once the gap between their centers falls below the two radii plus
            // the vs width plus 5. With radii of 14 and a width of 20, motion halts when m68000 is
            // less than 53 units to the right of fukuda.
            if (m68000.CenterX - fukuda.CenterX - vs.Width-5 < m68000.Radius+fukuda.Radius)
            {
                fukuda.ShouldTravel = false;
                m68000.ShouldTravel = false;
            }
            ninja.CenterX=fukuda.CenterX;
            alien.CenterX = m68000.CenterX;
            // Each velocity grows by 0.05 per update, so the two circles approach faster and
            // faster until they stop.
            fukuda.VelocityX += 0.05f;
            m68000.VelocityX -= 0.05f; 
            
            base.update();
        }
    }
}
