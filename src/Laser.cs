/*
 * Laser shot that falls from a fixed ufo rectangle in a loop. It starts at the ufo's center, moves
 * down 2 units per update, and update returns it to the ufo once it drops to -20 or lower; on
 * contact it damages the hero.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BRIVIRIO
{
    class Laser:XNACS1Rectangle
    {
        private XNACS1Rectangle ufo;
        private Vector2 intialPosition;
        /// <summary>
        /// The tail is attached to the laser in the constructor, so it follows the shot.
        /// </summary>
        private XNACS1ParticleEmitter.TailEmitter tail = new XNACS1ParticleEmitter.TailEmitter(Vector2.One, 30,  0.5f, "slaser", Color.Red);
        public Laser(Vector2 pos)
        {
            intialPosition = pos;
            Height = 20;
            Width = 5;
            Texture = "slaser";

            Velocity = new Vector2(0, -2);
            ShouldTravel = true;
            ufo = new XNACS1Rectangle(pos, 20, 25, "ufoaaa");

            Center = ufo.Center;
            tail.AttachedPrimitive = this;
        }

        public void update(Hero hero)
        {
            // Whichever branch runs, a hit costs one hp, makes the hero invincible and calls
            // setAir.
            if (!hero.invincible && Collided(hero))
            {
                hero.hpCount--;
                XNACS1Base.PlayACue("lazer");
                if (LeftOf(hero) && Collided(hero))
                {
                    hero.invincible = true;
                    hero.setAir();
                }
                if (RightOf(hero) && Collided(hero))
                {
                    hero.invincible = true;
                    hero.setAir();
                }
                else
                {
                    hero.invincible = true;
                    hero.setAir();
                }
            }
            if (Center.Y <= -20)
            {
                Center = ufo.Center;
            }
            
        }


    }
}
