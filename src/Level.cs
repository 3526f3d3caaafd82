/*
 * Base class for game screens. Subclasses override Load, Unload and update and set isCompleted
 * when they are done, and callers read Completed and Loaded. gameOver runs a ten-step continue
 * countdown on a shared rectangle and returns true once the player either continues or lets the
 * countdown run out.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace BRIVIRIO
{
    public class Level
    {
        protected bool isCompleted;
        protected bool isLoaded;
        /// <summary>
        /// Number of gameOver calls per countdown step. It counts down to 0 before it resets, so
        /// each step lasts 41 calls.
        /// </summary>
        private int timer = 40;
        /// <summary>
        /// Steps left in the continue countdown; reset to 10 whenever gameOver returns true.
        /// </summary>
        private int continueTime = 10;
        /// <summary>
        /// Starts centered in the world, 50 by 50, with the empty texture; gameOver shows it and
        /// swaps in digit textures.
        /// </summary>
        XNACS1Rectangle countdown=new XNACS1Rectangle(new Vector2(XNACS1Base.World.WorldMax.X/2, XNACS1Base.World.WorldMax.Y / 2), 50, 50,"empty");
        
        public Level()
        {
            
        }

        

        public virtual bool Completed()
        {
            
            return isCompleted;
        }

        public bool Loaded()
        {
            return isLoaded;
        }

        /// <summary>
        /// Subclasses call this at the end of their own Load so that Loaded reports true.
        /// </summary>
        public virtual void Load()
        {
            
            isLoaded = true;
        }

        public virtual void Unload()
        {
         
        }

        public virtual void update()
        {

        }

        public bool gameOver()
        {
            // Background music is silenced on every call while the countdown is active.
            XNACS1Base.PlayBackgroundAudio(null, 0f);
            if (continueTime > 0)
            {
                countdown.AddToAutoDrawSet();
                countdown.CenterX = XNACS1Base.World.WorldMax.X/2;
                countdown.CenterY = XNACS1Base.World.WorldMax.Y / 2;
                countdown.Label = "press start(w) to continue";
                // Only the values 9 down to 1 change the texture. At 10 the rectangle keeps
                // whatever texture it already has, which is empty on the first run.
                switch (continueTime)
                {
                    case 9:
                        countdown.Texture = "9";
                        break;
                    case 8:
                        countdown.Texture = "8";
                        break;
                    case 7:
                        countdown.Texture = "7";
                        break;
                    case 6:
                        countdown.Texture = "6";
                        break;
                    case 5:
                        countdown.Texture = "5";
                        break;
                    case 4:
                        countdown.Texture = "4";
                        break;
                    case 3:
                        countdown.Texture = "3";
                        break;
                    case 2:
                        countdown.Texture = "2";
                        break;
                    case 1:
                        countdown.Texture = "1";
                        break;
                    default:
                        break;
                }
                if (timer > 0)
                {
                    timer--;
                }
                else
                {
                    XNACS1Base.PlayACue("gold");
                    timer = 40;
                    continueTime--;
                }
                // Timing out resets the flags and the countdown so a later return to this level
                // reloads it from scratch.
                if (continueTime == 0)
                {
                    XNACS1Base.PlayACue("gameover");
                    countdown.Label = "";
                    countdown.Texture = "empty";
                    continueTime = 10;
                    NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.intro;
                    NinjaVsAlien.currentLevel = new Intro();
                    isLoaded = false;
                    isCompleted = false;
                    return true;
                }
            }
            // Start is checked after the countdown, so a press on the same call that ends the
            // countdown is not seen. Continuing keeps the current level object but clears its
            // flags, and timer keeps its leftover value.
            if (XNACS1Base.GamePad.ButtonStartClicked())
            {
                XNACS1Base.PlayACue("continue");
                countdown.Label = "";
                countdown.Texture = "empty";
                
                continueTime = 10;
                isLoaded = false;
                isCompleted = false;
                return true;
            }
                
            // False means neither outcome has happened yet.
            return false;
        }
    }
}
