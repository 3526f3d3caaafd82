/*
 * Tutorial level. The constructor sets up a 200-wide world, the background, the music and the help
 * pictures. Load builds the blades, a Baddie2 with its fireball, and the hero's darts. update
 * drives these each frame and switches help pictures as the player gets hit and puts the baddie to
 * sleep. Pressing Start unloads the level and marks it completed.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BRIVIRIO
{
    class Level0 : Level
    {
        private Hero fukuda;
        private Darts heroD;
        private Baddie2 bad2;
        private Fire fireBall;

        /// <summary>
        /// Invisible rectangle that only carries the velocity passed to the hero's Update.
        /// </summary>
        public XNACS1Rectangle mVelocity;
        private float mFriction;             // in the range of 0 - 1
        private SolidRectSet BladeSet;
        private MovingBladeSet mbSet;
        public XNACS1Rectangle help;
        public XNACS1Rectangle help2;
        public XNACS1Rectangle help3;
        public XNACS1Rectangle help4;
        public XNACS1Rectangle next;
        /// <summary>
        /// Number of updates left to show help2 and help3 together before help4 replaces them.
        /// </summary>
        private int showtime;
        private const int kNumBlades = 4;
        public Level0()
        {
            XNACS1Base.World.SetWorldCoordinate(new Vector2(0, 0), 200);
            
            XNACS1Base.World.SetBackgroundTexture("spring");
            XNACS1Base.PlayBackgroundAudio("Oni", 0.8f);

            help = new XNACS1Rectangle(new Vector2(60, XNACS1Base.World.WorldMax.Y - 15), 80, 30);
            help.Texture = "help";
            help2 = new XNACS1Rectangle(new Vector2(50, XNACS1Base.World.WorldMax.Y - 40), 80, 30);
            help2.Texture = "help2";
            help3 = new XNACS1Rectangle(new Vector2(150, XNACS1Base.World.WorldMax.Y - 50), 80, 30);
            help3.Texture = "help3";
            help4 = new XNACS1Rectangle(new Vector2(150, XNACS1Base.World.WorldMax.Y - 80), 90, 40);
            help4.Texture = "help4";
            // Near-zero size, so only its label shows.
            next = new XNACS1Rectangle(new Vector2(145, XNACS1Base.World.WorldMax.Y - 90), 0.00001f, 0.00001f);
            next.Label = "Press Start(W) for continue";
            next.LabelColor = Color.Red;

            fukuda = new Hero();
            fukuda.hpCount = 3;
            fukuda.hp.CenterY = XNACS1Base.World.WorldMax.Y - 5;

            fukuda.hp.AddToAutoDrawSet();
            fukuda.angel.AddToAutoDrawSet();
            // Only the hp and angel displays are shown in this level; life and gold stay hidden.
            fukuda.life.RemoveFromAutoDrawSet();
            fukuda.gold.RemoveFromAutoDrawSet();
            fukuda.AddToAutoDrawSet();
        }

        public override void Load()
        {
            fukuda.ShouldTravel = true;
            mVelocity = new XNACS1Rectangle(new Vector2(0, 0), new Vector2(2, 2), 2, "");
            mVelocity.Velocity = fukuda.Velocity;
            mVelocity.Visible = false;
            next.Visible = false;
            help2.Visible = false;
            help3.Visible = false;
            help4.Visible = false;
            showtime = 160;
            // A friction of 1 is the top of the 0–1 range.
            mFriction = 1;
            bad2 = new Baddie2(new Vector2(61, 57));
            fireBall = new Fire(bad2.Center);

            BladeSet = new SolidRectSet();
            mbSet = new MovingBladeSet();
            // Blades at (40,25), (80,50), (120,75) and (160,100).
            for (int i = 1; i <= kNumBlades; i++)
            {// add in kNumBlades rectangles
                BladeSet.add(new Blades(new Vector2(i * 40, (i) * 25)));
            }
            // Floor strip at the origin, twice the world width and 7 units high.
            BladeSet.add(new Blades(new Vector2(0,0), XNACS1Base.World.WorldMax.X*2,7,"bamboo"));
            heroD = new Darts(fukuda.Center);
            base.Load();
        }

        public override void Unload()
        {
            XNACS1Base.World.RemoveAllFromDrawSet();
        }

       
        public override void update()
        {
            // The hero moves first, so the blades, baddie, fire and darts all react to its new
            // position.
            fukuda.Update(mVelocity, mFriction, XNACS1Base.GamePad.ThumbSticks.Left.X, BladeSet,mbSet);

            BladeSet.UpdateTo(fukuda);// update the blades with the hero

            bad2.update(fukuda, heroD,fireBall);
            fireBall.updateFire(fukuda, bad2);
            heroD.update(BladeSet, fukuda);
            // help2 appears after the hero's first hit and help3 once the baddie sleeps. Only
            // while both are shown does showtime count down, and after 160 updates both give way
            // to help4 and the continue prompt. Once help4 is visible, help3 cannot come back.
            if (fukuda.invincible)
            {
                help2.Visible = true;
            }
            if (bad2.sleepingBaddie && !help4.Visible)
            {
                help3.Visible = true;
            }
            if (help3.Visible && help2.Visible)
            {
                showtime--;
                if(showtime<0){
                    help2.Visible = false;
                    help3.Visible = false;
                    help4.Visible = true;
                    next.Visible = true;
                }
            }
            // Lives are topped back up to 3, so the player can't run out of them in the tutorial.
            if (fukuda.lifeCount < 3)
            {
                fukuda.setLife(3);
            }
            if (XNACS1Base.GamePad.ButtonStartClicked())
            {
                Unload();
                isCompleted = true;
                XNACS1Base.EchoToTopStatus(null);
            }
            
            base.update();
        }
    }
}
