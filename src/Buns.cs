/*
 * A throwable bun that stays hidden at the hero's side while In. Once B is clicked while the hero
 * has lives left, it flies Out under its own gravity and friction for a limited number of frames,
 * then returns to In. UpdateBun runs the update for the current state, rolls the sprite by its
 * horizontal speed and bounces the bun off blade tops. UpdateOut also pushes the bun sideways off
 * blade walls.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO{

    class Buns : SolidCircle
    {
        public enum BunState { In, Out}

        public BunState mCurrentBunState;
        /// <summary>
        /// Fraction of vertical speed kept, with its sign flipped, when the bun lands on a blade
        /// top.
        /// </summary>
        private float mElasticity = 0.225f;
        private float mFriction = 0.05f;
        private float smallValue = 0.05f;
        private float gravitationPull = 0.098f;
        /// <summary>
        /// Frames left in flight; UpdateIn resets it to 50 on every held frame, so 40 only counts
        /// if Out begins before any In update.
        /// </summary>
        private float BunLife = 40;



        public Buns(Vector2 center, float radius)
        {
            Texture = "sleepingBun";
            VelocityX = 0;
            VelocityY = 0;
            ShouldTravel = false;
            Visible = false;
            Radius = radius;
            Center = center;
            mCurrentBunState = BunState.In;
        }

        public void UpdateBun(Hero hero, SolidRectSet mAllBlades, float deltaX)
        {
            if (XNACS1Base.GamePad.ButtonBClicked() && hero.getLifeCount()>0)
            {
                mCurrentBunState = BunState.Out;
            }
            switch (mCurrentBunState)
            {
                case BunState.In:
                    UpdateIn( hero, mAllBlades, deltaX);
                    break;
                case BunState.Out:
                    UpdateOut(hero, mAllBlades);
                    break;

            }

            // Turns rolling distance into rotation: speed over radius gives radians, converted
            // here to degrees. Example: speed 2.8 and radius 2 gives about 80 degrees per frame.
            float angleInDegree = VelocityX / Radius * 180 / MathHelper.Pi;
            RotateAngle -= angleInDegree;

            for (int i = 0; i < mAllBlades.getSize(); i++)
            {
                if (Collided(mAllBlades.getIndexOf(i)) && Above(mAllBlades.getIndexOf(i)))
                {
                    VelocityY *= -mElasticity;
                }
            }
        }

        public void UpdateIn(SolidCircle hero, SolidRectSet mAllBlades, float deltaX)
        {
            Visible = false;
            BunLife = 50;
            // The throw direction comes from the hero's texture, and any other texture keeps the
            // old velocity. Example: facing right with deltaX 0.1 gives 2.8 + 0.3 = 3.1.
            if (hero.Texture == "HeroR" || hero.Texture == "eyeR")
            {
                VelocityX = 2.8f + deltaX * 3;
                VelocityY = 0.7f;
            }
            else if (hero.Texture == "HeroL" || hero.Texture == "eyeL")
            {
                VelocityDirection = new Vector2(-1, 1);
                VelocityX = -(2.8f + deltaX * 3);
                VelocityY = 0.7f;
            }
            CenterX = hero.CenterX + hero.Radius;
            CenterY = hero.CenterY;
            ShouldTravel = false;
        }


        public void UpdateOut(SolidCircle hero, SolidRectSet mAllBlades)
        {
            
            BunLife--;
            // The state switches back here, but the rest of this frame's flight still runs; the
            // next UpdateIn hides the bun and re-anchors it.
            if(BunLife <= 0)
            {
                mCurrentBunState = BunState.In;
            }
            Visible = true;
            ShouldTravel = true;
            VelocityY -= gravitationPull;

            // Friction depends on direction: 0.035 per frame is removed when moving left and 0.045
            // when moving right.
            if(VelocityX < 0)
            {
                VelocityX += mFriction * 0.7f;
            }
            else if (VelocityX > 0)
            {
                VelocityX -= mFriction * 0.9f;
            }

            // Snaps tiny speeds to zero so the bun comes to rest instead of creeping.
            if (Math.Abs(VelocityX) <= 0.005f)
            {
                VelocityX = 0;
            }



            for (int i = 0; i < mAllBlades.getSize(); i++)
            {
                //collision with the left of platform
                if (Collided(mAllBlades.getIndexOf(i)) && LeftOf(mAllBlades.getIndexOf(i)))
                {
                    // A side hit pushes the bun out by one and a half radii and stops its
                    // horizontal motion.
                    CenterX = (CenterX - Radius*1.5f);
                    VelocityX = 0;

                    
                }
                //collision with the right of platform
                if (Collided(mAllBlades.getIndexOf(i)) && RightOf(mAllBlades.getIndexOf(i)))
                {
                    CenterX = (CenterX + Radius * 1.5f);
                    VelocityX = 0;
                }
            }




        }
    }

}
