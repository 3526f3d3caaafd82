/*
 * Runs a vertical final stage. Level3.Load resets the world, the HUD and the hero and creates a
 * Rocket and a StarWeapon, and update then drives them once per frame. The Rocket rises along a
 * sine path and spawns a Baddie3 every 50 updates. Whenever it gets far enough above the hero, it
 * lifts the hero and slides the world window up with it. The hero moves sideways with the right
 * stick's X axis and is clamped inside the world bounds.
 */
using System;
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Rocket : SolidCircle
    {
        /// <summary>
        /// kWorldWidth is the width passed to SetWorldCoordinate each time the view is moved up.
        /// </summary>
        const float kWorldWidth = 200,kWorldHeight= 500;
        float mPeriods;  // sin curve period
        float mFrequencyScale;
        float mAmplitude;
        Vector2 mInitPos;
        int deadCount;
        Baddie3Sets bd3;
        /// <summary>
        /// Frames left until the next Baddie3; it counts down from 50 and is refilled after each
        /// spawn.
        /// </summary>
        int counter;
        public Rocket()
            :base(){
            mPeriods = 7;  // sin curve periods
            // This must run after mPeriods is set. It also reads the current world width, so the
            // Rocket has to be built after the world is sized, as Load does.
            ComputeFrequencyScale();
            mAmplitude = 20; // to the left and to the right of center

            mInitPos = new Vector2(100, 50);
            Center = mInitPos;
            Radius = 10;
            Texture = "rocket";
            counter = 50;
            bd3 = new Baddie3Sets();
        }
        public void update(ref Hero hero)
        {
            CenterY += 0.5f;  // just going upward
            // X follows a sine of the height around x 100. For example, at height 50.5 the phase
            // is 50.5 * 7π / 200 ≈ 5.55 rad and sin ≈ -0.67, so X ≈ 100 - 13.3 = 86.7. One full
            // swing takes about 57 units of climb.
            CenterX = mInitPos.X + GetXOffset(CenterY);
            float gap = CenterY - hero.CenterY;
            // Once the rocket is 70% of the world height above the hero, the hero rises 0.5 with
            // it. The world window is then re-anchored so its bottom sits 10 below the hero's
            // lowest point.
            if (gap >= (XNACS1Base.World.WorldMax.Y - XNACS1Base.World.WorldMin.Y) * 0.7)
            {
                hero.CenterY += 0.5f;
                Vector2 temp;
                temp.Y = hero.CenterY - hero.Radius-10;
                temp.X = 0;
                XNACS1Base.World.SetWorldCoordinate(temp, kWorldWidth);
            }
            hero.CenterX += XNACS1Base.GamePad.ThumbSticks.Right.X * 2;
            XNACS1Base.World.ClampAtWorldBound(hero);
            counter--;
            if(counter == 0)
            {
                bd3.add(new Baddie3(Center));
                counter = 50;
            }
            bd3.update(hero);

        }
        private void ComputeFrequencyScale()
        {
            // With a 200-wide world this is 7π / 200, giving 3.5 sine cycles over 200 units of
            // height.
            mFrequencyScale =
                mPeriods * (float)System.Math.PI / XNACS1Base.World.WorldDimension.X;
        }

        /// <summary>
        /// Horizontal offset of the sine path at the given height.
        /// </summary>
        private float GetXOffset(float height)
        {
            return mAmplitude * (float)System.Math.Sin(height * mFrequencyScale);
        }
    }
    class Level3 : Level
    {

        private Hero fukuda;
        Camera view;
        float maxX = 100f;
        float backtrack;
        public XNACS1Rectangle mVelocity;
        XNACS1Rectangle background;
        Rocket ship;
        StarWeapon star;

        public Level3(ref Hero hero)
        {
            background = new XNACS1Rectangle(new Vector2((float)(XNACS1Base.World.WorldMax.X * 1.25), XNACS1Base.World.WorldMax.Y / 2), maxX / 2, XNACS1Base.World.WorldMax.Y, "empty");
            fukuda = hero;
            fukuda.hp = hero.hp;
            fukuda.hp.Center = hero.hp.Center;
            fukuda.hpCount = hero.hpCount;
            fukuda.life = hero.life;
            fukuda.life.Center = hero.life.Center;
            fukuda.lifeCount = hero.lifeCount;

        }

        public override void Load()
        {
            backtrack = 0;
            XNACS1Base.PlayBackgroundAudio("level3", 0.8f);

            XNACS1Base.World.SetBackgroundTexture("space");
            XNACS1Base.World.SetWorldCoordinate(new Vector2(0, 0), 200);
            view = new Camera(new Vector2(XNACS1Base.World.WorldMax.X / 2, XNACS1Base.World.WorldMax.Y / 2), 200);
            ship = new Rocket();
            star = new StarWeapon(fukuda.Center);
            fukuda.life.CenterY = XNACS1Base.World.WorldMax.Y - 5;
            fukuda.hp.CenterY = XNACS1Base.World.WorldMax.Y - 15;
            fukuda.gold.CenterY = XNACS1Base.World.WorldMax.Y - 25;
            fukuda.hp.AddToAutoDrawSet();
            fukuda.gold.AddToAutoDrawSet();
            fukuda.angel.AddToAutoDrawSet();
            fukuda.AddToAutoDrawSet();
            fukuda.Visible = true;
            fukuda.life.AddToAutoDrawSet();
            fukuda.ShouldTravel = true;
            fukuda.Center = new Vector2(100, 15);
            mVelocity = new XNACS1Rectangle(new Vector2(0, 0), new Vector2(2, 2), 2, "");
            mVelocity.Velocity = fukuda.Velocity;
            mVelocity.Visible = false;

            base.Load();
        }
        public override void Unload()
        {
            XNACS1Base.World.RemoveAllFromDrawSet();
            isLoaded = false;
        }
        public override void update()
        {

            // This uses the same forward-only camera rule as Level2, but against maxX 100.
            if (fukuda.CenterX > XNACS1Base.World.WorldDimension.X * 0.6 && fukuda.CenterX > backtrack && fukuda.CenterX < maxX - XNACS1Base.World.WorldDimension.X * 0.4)
            {
                view.KeepPointInSafeZone(fukuda.Center);
                
                if (fukuda.CenterX > background.Width * 0.75 + background.LowerLeft.X)
                {
                    background.CenterX = (float)(fukuda.CenterX + background.Width * 0.25);
                    backtrack = fukuda.Center.X;
                }
            }

            // The rocket moves first and may shift the world window; then the star weapon and
            // finally the hero are updated.
            ship.update(ref fukuda);
            star.updateinSpace(fukuda);
            fukuda.UpdateLastLevel();



        }
    }
}
