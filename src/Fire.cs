/*
 * Fireball shot by a Baddie2 or a Boss and drawn only by particles: an explosion emitter follows
 * the invisible circle, and a tail emitter follows the explosion emitter. fireNow shows the
 * fireball and launches it from the villain, and the matching updateFire must run each update to
 * grow the flame, move the emitters, and hurt the hero or be put out by the hero's shield. The two
 * fireNow overloads and the two updateFire overloads differ only in the villain type and the
 * random return range.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BRIVIRIO
{
    class Fire:SolidCircle
    {
        /// <summary>
        /// Number of updates left in the growth phase after a shot; it is -1 until the first shot,
        /// so no growth runs before then.
        /// </summary>
        private int explosionCounter;
        private Vector2 initialpos;
        private XNACS1ParticleEmitter.ExplodeEmitter firepower;
        private XNACS1ParticleEmitter.TailEmitter fireTail;

        /// <summary>
        /// Everything starts hidden and still, and the circle's "empty" texture leaves only the
        /// particles visible once the fireball is fired.
        /// </summary>
        public Fire(Vector2 pos)
        {
            initialpos = pos;
            firepower = new XNACS1ParticleEmitter.ExplodeEmitter(initialpos, 3, 4, "flame", Color.OrangeRed, 2);
            fireTail = new XNACS1ParticleEmitter.TailEmitter(initialpos, 3, 4, "flame", Color.OrangeRed);

            // Chaining the tail to the explosion emitter makes it trail the flame rather than the
            // invisible circle.
            fireTail.AttachedPrimitive = firepower;
            firepower.CenterX = initialpos.X;// This effectively make ParticleFollows follows ball
            firepower.CenterY = initialpos.Y;

            Radius = 2;
            Center = pos;
            Velocity =new Vector2(0.02f,0);
            ShouldTravel = false;
            this.RemoveFromAutoDrawSet();
            firepower.RemoveFromAutoDrawSet();
            fireTail.RemoveFromAutoDrawSet();
            explosionCounter = -1;
            Texture = "empty";
           
        }

        public float fireNow(Baddie2 villian)
        {
            this.AddToAutoDrawSet();
            firepower.AddToAutoDrawSet();
            fireTail.AddToAutoDrawSet();
            // Resets the flame to size 2; over 40 updates of +0.2 each it grows to 10.
            explosionCounter = 40;
            firepower.InitialSize =2;
            Center = new Vector2(2,0) + villian.Center;
            VelocityX = 2 * villian.Velocity.X;//Set Ball velocity
            ShouldTravel = true;
            // A random value between 50 and 100 is returned for the caller.
            return XNACS1Base.RandomFloat(50, 100);
        }

        public float fireNow(Boss villian)
        {
            this.AddToAutoDrawSet();
            firepower.AddToAutoDrawSet();
            fireTail.AddToAutoDrawSet();
            explosionCounter = 40;
            firepower.InitialSize = 2;
            Center = new Vector2(2, 0) + villian.Center;
            VelocityX = 2 * villian.Velocity.X;//Set Ball velocity
            ShouldTravel = true;
            // The Boss range starts at 60 instead of 50.
            return XNACS1Base.RandomFloat(60, 100);
        }

        public void updateFire(Hero hero, Boss villian)
        {
            // While the fireball is charging, the villain is held in place on every update.
            if (explosionCounter > 0)
            {
                villian.ShouldTravel = false;
                firepower.InitialSize += 0.2f;
                explosionCounter--;// Give some initial duration for particles to generate
            }
            firepower.CenterX = Center.X;// This effectively make ParticleFollows follows ball
            firepower.CenterY = Center.Y;

            firepower.Explode(4);// explode with max 4 particles/cycle

            // Each side check lets a touch of the flame or the tail cost one hp unless the hero
            // has a shield; setting invincible stops the second check from charging again in the
            // same update.
            if (!hero.invincible && firepower.LeftOf(hero))
            {
                if (firepower.Collided(hero) || fireTail.Collided(hero))
                {
                    if (!hero.hasShield)
                    {
                        XNACS1Base.PlayACue("hit");
                        hero.hpCount--;
                        hero.invincible = true;
                    }
                }
            }
            if (!hero.invincible && firepower.RightOf(hero))
            {
                if (firepower.Collided(hero) || fireTail.Collided(hero))
                {
                    if (!hero.hasShield)
                    {
                        XNACS1Base.PlayACue("hit");
                        hero.hpCount--;
                        hero.invincible = true;
                    }
                }
            }
            // With a shield, contact puts the fire out: only the two emitters leave the draw set,
            // while the circle itself keeps traveling.
            if (firepower.Collided(hero) || fireTail.Collided(hero))
            {
                if (hero.hasShield)
                {
                    XNACS1Base.PlayACue("water");
                    fireTail.RemoveFromAutoDrawSet();
                    firepower.RemoveFromAutoDrawSet();
                }
            }
        }
    





        /// <summary>
        /// Same steps as the Boss overload, applied to a Baddie2.
        /// </summary>
        public void updateFire(Hero hero, Baddie2 villian)
        {
            if (explosionCounter > 0)
            {
                villian.ShouldTravel = false;
                firepower.InitialSize += 0.2f;
                explosionCounter--;// Give some initial duration for particles to generate
            }
            firepower.CenterX = Center.X;// This effectively make ParticleFollows follows ball
            firepower.CenterY = Center.Y;

            firepower.Explode(4);// explode with max 4 particles/cycle

            if (!hero.invincible && firepower.LeftOf(hero))
            {
                if (firepower.Collided(hero) || fireTail.Collided(hero))
                {
                    if (!hero.hasShield)
                    {
                        XNACS1Base.PlayACue("hit");
                        hero.hpCount--;
                        hero.invincible = true;
                    }
                }
            }
            if (!hero.invincible && firepower.RightOf(hero))
            {
                if (firepower.Collided(hero) || fireTail.Collided(hero))
                {
                    if (!hero.hasShield)
                    {
                        XNACS1Base.PlayACue("hit");
                        hero.hpCount--;
                        hero.invincible = true;
                    }
                }
            }
            if (firepower.Collided(hero) || fireTail.Collided(hero))
            {
                if (hero.hasShield)
                {
                    XNACS1Base.PlayACue("water");
                    fireTail.RemoveFromAutoDrawSet();
                    firepower.RemoveFromAutoDrawSet();
                }
            }
        }
    }
}
