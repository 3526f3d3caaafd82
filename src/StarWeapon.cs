/*
 * A throwing star that rides hidden on the hero in Retrieve and becomes visible when thrown.
 * updateinSpace throws it straight up for 60 frames and shrinks it as it climbs. updateFinalWeapon
 * instead sends it sideways in the hero's facing direction until it leaves the world's x range.
 * Both switch on the same state, and setRetrieve lets other code recall the star.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    class StarWeapon : SolidCircle
    {
        public enum StarWeaponState { Throw, Retrieve}

        private StarWeaponState mstar;
        private int starCounter;

        public StarWeapon(Vector2 pos)
        {
            Texture = "star";
            Radius = 4f;
            Center = pos;
            mstar = StarWeaponState.Retrieve;
            starCounter = 60;
        }


        public void updateinSpace(Hero hero)
        {
            // The state becomes Throw before the switch, so a click here skips the Retrieve
            // branch, and the star cue plays only on the updateFinalWeapon path.
            if (XNACS1Base.GamePad.ButtonBClicked())
            {
                mstar = StarWeaponState.Throw;

            }

            switch (mstar)
            {
                case StarWeaponState.Retrieve:
                    updateRetrieve(ref hero);
                    break;
                
                case StarWeaponState.Throw:
                    updateThrow(hero);
                    break;
            }

        }

        public void updateFinalWeapon(ref Hero hero) {

            switch (mstar)
            {
                case StarWeaponState.Retrieve:
                    updateRetrieve(ref hero);
                    break;

                case StarWeaponState.Throw:
                    updateThrowSideways(hero);
                    break;
            }
        }

       

        public void updateRetrieve(ref Hero hero)
        {
            Center = hero.Center;
            Visible = false;
            Velocity = new Vector2(0, 0);
            starCounter = 60;
            Radius = 4f;
            ShouldTravel = false;
            if (XNACS1Base.GamePad.ButtonBClicked())
            {
                XNACS1Base.PlayACue("star");
                mstar = StarWeaponState.Throw;

            }
            
        }

        public void updateThrow(Hero hero)
        {
            
            RotateAngle += 10f;
            
            // Fixed upward speed of 2 per frame; the flight starts wherever Retrieve last left the
            // star, on the hero's center.
            Velocity = new Vector2(0, 2f);
            ShouldTravel = true;
            Visible = true;

            // More than 2 units above the hero, the radius shrinks by 0.6 divided by the height
            // above, so the shrink slows as it climbs. Example: 3 units above removes 0.2.
            if(CenterY - hero.CenterY > 2 && Radius < 5f)
            {
             
                Radius -= 0.6f / (CenterY - hero.CenterY);
            }

            // After 60 frames the star returns to Retrieve, which restores the counter and the
            // radius of 4.
            starCounter--;
            if(starCounter <= 0)
            {
                mstar = StarWeaponState.Retrieve;
            }
        }
        public void updateThrowSideways(Hero hero)
        {
            Visible = true;
            ShouldTravel = true;
            RotateAngle += 10f;
            
            if (hero.Texture == "HeroR" || hero.Texture == "eyeR")
            {
                // Launch happens only while the star still overlaps the hero, where Retrieve
                // placed it; after it leaves, it keeps the velocity set here.
                if (hero.Collided(this))
                {
                    CenterX = CenterX + hero.Radius;
                    VelocityX = 3f;
                }


            }
            else if (hero.Texture == "HeroL" || hero.Texture == "eyeL")
            {
                if (hero.Collided(this))
                {
                    VelocityDirection = new Vector2(-1, 0);
                    CenterX = CenterX - hero.Radius;
                    VelocityX = -3f;
                }
            }
            

            if(CenterX < XNACS1Base.World.WorldMin.X || CenterX > XNACS1Base.World.WorldMax.X)
            {
                mstar = StarWeaponState.Retrieve;
            }
        }
        public void setRetrieve()
        {
            mstar = StarWeaponState.Retrieve;
        }

    }
}
