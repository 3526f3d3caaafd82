/*
 * Rolling bomb thrown by a Baddie1. fireBombNow places and launches it beside the villain, and
 * updateBomb must then run each update to slow it, roll it, bounce it off the ground and damage
 * the hero on contact. Between throws the bomb is hidden and parked at the villain.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BRIVIRIO
{
    class Bombs : SolidCircle
    {
        /// <summary>
        /// Used twice: times 0.3 it is the per-update horizontal slowdown, and negated it scales
        /// vertical speed on a bounce.
        /// </summary>
        float mElasticity = 0.225f;
        /// <summary>
        /// Vertical speed below which a bounce is dropped to zero, and also the margin above Radius
        /// that counts as touching the ground.
        /// </summary>
        float smallValue = 0.05f;
        float gravitationPull = 9.8f / 100;
        /// <summary>
        /// Particle burst attached to the bomb, so it plays wherever the bomb is when the hero is
        /// hit.
        /// </summary>
        XNACS1ParticleEmitter.ExplodeEmitter controllableExplosion;
        /// <summary>
        /// The bomb starts hidden and not traveling; it only moves after fireBombNow.
        /// </summary>
        public Bombs(Vector2 center, float radius) 
        {
            Center = center;
            Texture = "Bomb";//Picture of a Bomb
            VelocityX = 1;//heading to head

            VelocityY = 0;
            ShouldTravel = false;
            this.RemoveFromAutoDrawSet();
            Radius = radius;
            TextureTintColor = Color.White;


            controllableExplosion = new XNACS1ParticleEmitter.ExplodeEmitter(Vector2.Zero, 30, 1f, "Bomb", Color.WhiteSmoke,10);
            controllableExplosion.AttachedPrimitive = this;
        }

        /// <summary>
        /// Spawns 2 units right of the villain, moving at three times the villain's horizontal
        /// speed with an upward speed of 1, and returns a random value between 90 and 100 for the
        /// caller.
        /// </summary>
        public float fireBombNow(Baddie1 Villian)
        {
            this.AddToAutoDrawSet();
            Center = new Vector2(2, 0) + Villian.Center;
            VelocityX = 3 * Villian.Velocity.X;//Set Ball velocity
            VelocityY = 1;
            ShouldTravel = true;
            return XNACS1Base.RandomFloat(90, 100);
        }

        public void updateBomb(Hero hero, Baddie1 villian)
        {
            //applies the physics
            if (VelocityX > 0)
            {
                // Friction is 0.225 × 0.3 = 0.0675 per update, clamped so speed never crosses
                // zero; a throw at speed 3 drops to 2.9325 after one update.
                VelocityX = Math.Max(0, VelocityX - mElasticity * 0.3f);
            }
            else if (VelocityX < 0)
            {
                VelocityX = Math.Min(0, VelocityX + mElasticity * 0.3f);
            }
            //makes bomb vanish is our hero is affected
            if (!hero.invincible && LeftOf(hero) && Collided(hero))
            {
                hero.hpCount--;
                hero.CenterX = hero.CenterX+(hero.Radius * 3f);
                hero.invincible = true;
                controllableExplosion.Explode(200);
                this.RemoveFromAutoDrawSet();
                XNACS1Base.PlayACue("bomb");
                
            }
            //makes bomb vanish is our hero is affected
            if (!hero.invincible && RightOf(hero) && Collided(hero))
            {
                hero.hpCount--;
                hero.CenterX = hero.CenterX -(hero.Radius * 3f);
                hero.invincible = true;
                controllableExplosion.Explode(200);
                this.RemoveFromAutoDrawSet();
                XNACS1Base.PlayACue("bomb");
                
            }
            //keeps bomb from continual motion behind enemy
            if (Velocity.X == 0)
            {
                this.RemoveFromAutoDrawSet();
                Center = villian.Center;
            }
            //physics to make the bomb appear to roll
            float deltaAngle = VelocityX / Radius * (180 / (float)Math.PI);
            RotateAngle -= deltaAngle;

            float boundary = Radius + smallValue;
            // Below Radius plus the margin the bomb counts as grounded; above it, gravity pulls it
            // down by 0.098 per update.
            if (CenterY < boundary)
            {
                if ((Math.Abs(VelocityY) < smallValue))
                {
                    VelocityY = 0;
                }
                else
                {
                    VelocityY *= -mElasticity;//bounces, keeping 22.5% of its speed
                }
                VelocityX *= 0.7f;//stops the bomb when landed
            }
            else
            {
                VelocityY -= gravitationPull;//applies gravity while in air
            }

        }
    }
}
