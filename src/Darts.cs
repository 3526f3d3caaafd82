/*
 * A dart that sits hidden on the hero while Stable and flies straight out at 2 units per frame
 * once B is clicked with lives left. The direction is fixed from the hero's texture on the first
 * Throw frame. Both moving flags then lock that direction until the dart leaves the world's x
 * range or its 40 frames run out. After that, Stable re-centres the dart and resets it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Darts : RectWeapons
    {
        public enum DartState { Throw, Stable}

        public DartState mCurrentDartState;
        /// <summary>
        /// Frames of flight left; updateTostable puts it back to 40.
        /// </summary>
        private float dartLife;
        private bool movingDartR;
        private bool movingDartL;


        public Darts(Vector2 pos)
        {
            Center = pos;
            Texture = "dartR";
            Height = 6;
            Width = 6;
            Visible = false;
            dartLife = 40;
            mCurrentDartState = DartState.Stable;
            movingDartR = false;
            movingDartL = false;
            
        }

        public void update(SolidRectSet mAllBlades, Hero hero)
        {
            if (XNACS1Base.GamePad.ButtonBClicked() && hero.getLifeCount()>0)
            {
                mCurrentDartState = DartState.Throw;
            }
            switch (mCurrentDartState)
            {
                case DartState.Throw:
                    updateToThrow(hero, mAllBlades);
                    break;
                case DartState.Stable:
                    updateTostable(hero);
                    break;
            }
        }

        public void updateToThrow(SolidCircle hero, SolidRectSet mAllBlades)
        {
            Visible = true;
            ShouldTravel = true;
            if (hero.Texture == "HeroL" || hero.Texture == "eyeL")
            {
                // Both flags are set in either branch, so once launched the dart keeps its
                // direction even if the hero turns mid-flight.
                if (!movingDartL)
                {
                    VelocityX = -2;
                    VelocityY = 0;
                    Texture = "dartL";
                    movingDartL = true;
                    movingDartR = true;
                }
            }
            else
            {
                if (!movingDartR)
                {
                    VelocityX = 2;
                    VelocityY = 0;
                    Texture = "dartR";
                    movingDartR = true;
                    movingDartL = true;
                }
            }

            // Leaving the world switches to Stable without clearing the flags; updateTostable
            // clears them on the next update.
            if (CenterX < XNACS1Base.World.WorldMin.X || CenterX > XNACS1Base.World.WorldMax.X)
            {
                mCurrentDartState = DartState.Stable;
            }
            dartLife--;
            if (dartLife <= 0)
            {
                movingDartR = false;
                movingDartL = false;
                mCurrentDartState = DartState.Stable;
            }
        }
        public void updateTostable(SolidCircle hero)
        {
            // Runs on every Stable frame, so the hidden dart follows the hero and every throw
            // starts from the hero's center.
            CenterX = hero.CenterX;
            CenterY = hero.CenterY;
            ShouldTravel = false;
            Velocity = new Vector2(0, 0);
            Visible = false;
            dartLife = 40;
            movingDartR = false;
            movingDartL = false;


        }


    }
}
