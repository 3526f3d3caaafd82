/*
 * Each update gives this enemy a fresh random downward direction at speed 0.8, and it grows while
 * it is more than two units above the hero.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Baddie3 : SolidCircle
    {
        public Baddie3(Vector2 pos) :base()
        {
            Texture = "Baddie3R";
            Radius = 3;
            Center = pos;
        }
        public void update(Hero hero)
        {
            ShouldTravel = true;
            Vector2 velo = new Vector2(XNACS1Base.RandomFloat(1,-1), XNACS1Base.RandomFloat(-0.02f, -1));
            velo.Normalize();
            Velocity = velo;
            if (CenterY - hero.CenterY > 2 && Radius < 7)
            {
                // Example: 10 units above adds 0.2.
                Radius += 2/(CenterY - hero.CenterY);
            }
            Speed = 0.8f;
        }
    }
}
