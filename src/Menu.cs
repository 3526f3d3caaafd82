/*
 * Shows a five-entry vertical menu and moves a yellow highlight through it with the left
 * thumbstick, in the order Tutorial, Start Game, Guest Star Level, Level Selection, Story. Each
 * update dispatches on mState to a handler that colors its entry, listens for A to replace
 * NinjaVsAlien.currentLevel with the chosen screen, and steps to a neighbouring entry. A frame
 * counter spaces out moves so that one push does not skip several entries.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;

namespace BRIVIRIO
{
    class Menu : Level
    {
        XNACS1Rectangle tutorial=new XNACS1Rectangle();
        XNACS1Rectangle first= new XNACS1Rectangle();
        XNACS1Rectangle kelvinLevel= new XNACS1Rectangle();
        XNACS1Rectangle story= new XNACS1Rectangle();
        XNACS1Rectangle levels=new XNACS1Rectangle();
        /// <summary>
        /// The Hero received by the constructor; it is handed on to Level1, LevelSelect and Story.
        /// </summary>
        Hero hero;
        /// <summary>
        /// Debounce counter. It is lowered on every update, and a move is only accepted once it is
        /// below zero, after which it is set back to 10. This gives 11 updates between moves.
        /// </summary>
        int timer;
        public MenuState mState;
        /// <summary>
        /// The hero is passed by ref but stored in a field, so a later reassignment of the caller's
        /// variable is not seen here.
        /// </summary>
        public Menu(ref Hero fukuda)
        {
             tutorial.LabelColor = Color.White;

             kelvinLevel.LabelColor = Color.White;

             story.LabelColor = Color.White;

             levels.LabelColor = Color.White;

             first.LabelColor = Color.White;
             // The highlight starts on Tutorial.
             mState = MenuState.Turtorial;
             hero = fukuda;

        }



        public override void Load()
        {
            XNACS1Base.World.SetBackgroundTexture("backmenu");
            hero.resetHero();
            // Entries sit one above another, 10 units apart starting 30 below the top edge, a
            // fifth of the way across and a quarter of the world's width wide.
            tutorial.CenterX = XNACS1Base.World.WorldMax.X/5;
            tutorial.CenterY=XNACS1Base.World.WorldMax.Y-30;
            tutorial.Width = XNACS1Base.World.WorldMax.X * 0.25f;
            tutorial.Texture = "empty";
            tutorial.Label = "Tutorial";
            
            
            first.CenterX = XNACS1Base.World.WorldMax.X / 5;
            first.CenterY=XNACS1Base.World.WorldMax.Y-40;
            first.Width = XNACS1Base.World.WorldMax.X * 0.25f;
            first.Texture = "empty";
            first.Label = "Start Game";
            
            kelvinLevel.CenterX = XNACS1Base.World.WorldMax.X / 5;
            kelvinLevel.CenterY = XNACS1Base.World.WorldMax.Y - 50;
            kelvinLevel.Width = XNACS1Base.World.WorldMax.X * 0.25f;
            kelvinLevel.Texture = "empty";
            kelvinLevel.Label = "Guest Star Level";

            levels.CenterX = XNACS1Base.World.WorldMax.X / 5;
            levels.CenterY = XNACS1Base.World.WorldMax.Y - 60;
            levels.Width = XNACS1Base.World.WorldMax.X * 0.25f;
            levels.Texture = "empty";
            levels.Label = "Level Selection";
            
            story.CenterX = XNACS1Base.World.WorldMax.X / 5;
            story.CenterY = XNACS1Base.World.WorldMax.Y - 70;
            story.Width = XNACS1Base.World.WorldMax.X * 0.25f;
            story.Texture = "empty";
            story.Label = "Story";
            // Resetting the counter here makes the first move wait 11 updates after the menu
            // loads.
            timer = 10;
            base.Load();
        }

        public override void Unload()

        {
            // Clears everything drawn and the background so that the next screen starts bare.
            XNACS1Base.World.RemoveAllFromDrawSet();
            XNACS1Base.World.SetBackgroundTexture("");
        }
        public override void update()
        {
            timer--;
            switch(mState)
            {
                case MenuState.Turtorial  : updateTur();break;
                case MenuState.Story      : updateStory(); break;
                case MenuState.Start      : updateStart(); break;
                case MenuState.Levels     : updateLevels(); break;
                case MenuState.Kelvin     : updateKelvin(); break;
             
            }
            
            base.update();
        }


        /// <summary>
        /// Each handler turns its own entry yellow and its neighbours white, since those neighbours
        /// are the only entries the highlight can have come from.
        /// </summary>
        public void updateTur()
        {
            tutorial.LabelColor = Color.Yellow;
            first.LabelColor = Color.White;
            // The draw set is cleared before the new level is built, so the menu's labels do not
            // linger on the next screen.
            if (XNACS1Base.GamePad.ButtonAClicked())
            {
                XNACS1Base.World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.level0;
                NinjaVsAlien.currentLevel = new Level0();
            }
            // Down moves to Start Game; Tutorial is the top entry, so there is no up branch.
            if (XNACS1Base.GamePad.ThumbSticks.Left.Y < 0 && timer < 0)
            {
                mState = MenuState.Start;
                XNACS1Base.PlayACue("pop");
                timer = 10;
            }

        }
        public void updateStart()
        {
            tutorial.LabelColor = Color.White;
            first.LabelColor = Color.Yellow;
            kelvinLevel.LabelColor = Color.White;
            if (XNACS1Base.GamePad.ButtonAClicked())
            {
                XNACS1Base.World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.level1;
                NinjaVsAlien.currentLevel = new Level1(ref hero);
               
            }
            // Up and down are separate checks, but each one resets timer, so only one of them can
            // fire in a single call.
            if (XNACS1Base.GamePad.ThumbSticks.Left.Y > 0&&timer<0)
            {
                mState = MenuState.Turtorial;
                XNACS1Base.PlayACue("pop");
                timer = 10;
            }
            if (XNACS1Base.GamePad.ThumbSticks.Left.Y < 0 && timer < 0)
            {
                mState = MenuState.Kelvin;
                XNACS1Base.PlayACue("pop");
                timer = 10;
            }
        }
        
                public void updateKelvin()
                {
                  
                    first.LabelColor = Color.White;
                    levels.LabelColor = Color.White;
                    kelvinLevel.LabelColor = Color.Yellow;
                    if (XNACS1Base.GamePad.ButtonAClicked())
                    {
                        XNACS1Base.World.RemoveAllFromDrawSet();
                        NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.level1;
                        // Same destination as Start Game, except that the hero's life is set to
                        // 10000 first.
                        hero.setLife(10000);//reset life
                        NinjaVsAlien.currentLevel = new Level1(ref hero);
                    }
                    if (XNACS1Base.GamePad.ThumbSticks.Left.Y > 0 && timer < 0)
                    {
                        mState = MenuState.Start;
                        XNACS1Base.PlayACue("pop");
                        timer = 10;
                    }
                    if (XNACS1Base.GamePad.ThumbSticks.Left.Y < 0 && timer < 0)
                    {
                        mState = MenuState.Levels;
                        XNACS1Base.PlayACue("pop");
                        timer = 10;
                    }
        }
        public void updateLevels()
        {
            kelvinLevel.LabelColor = Color.White;
            story.LabelColor = Color.White;
            levels.LabelColor = Color.Yellow;
            if (XNACS1Base.GamePad.ButtonAClicked())
            {
                XNACS1Base.World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.levelselect;
                // The hero is handed on by ref here as well, so the selection screen works with
                // the same Hero the menu holds.
                NinjaVsAlien.currentLevel = new LevelSelect(ref hero);

            }
            if (XNACS1Base.GamePad.ThumbSticks.Left.Y > 0 && timer < 0)
            {
                mState = MenuState.Kelvin;
                XNACS1Base.PlayACue("pop");
                timer = 10;
            }
            if (XNACS1Base.GamePad.ThumbSticks.Left.Y < 0 && timer < 0)
            {
                mState = MenuState.Story;
                XNACS1Base.PlayACue("pop");
                timer = 10;
            }
        }
        /// <summary>
        /// Story is the bottom entry, so only up is handled.
        /// </summary>
        public void updateStory()
        {
            levels.LabelColor = Color.White;
            story.LabelColor = Color.Yellow;
            if (XNACS1Base.GamePad.ButtonAClicked())
            {
                XNACS1Base.World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.story;
                NinjaVsAlien.currentLevel = new Story(ref hero);

            }
            if (XNACS1Base.GamePad.ThumbSticks.Left.Y > 0 && timer<0)
            {
                mState = MenuState.Levels;
                XNACS1Base.PlayACue("pop");
                timer = 10;
            }
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool skipTutorial()
        {
            return true;
        }
    }
}
