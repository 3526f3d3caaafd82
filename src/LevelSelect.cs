/*
 * Shows a three-entry level menu and starts the chosen level. mState marks the highlighted entry,
 * and update sends each frame to that entry's handler. The handler colors its label yellow, moves
 * the highlight when the left stick is pushed up or down, and on the A button clears the draw set
 * and installs a new level in NinjaVsAlien's static fields. A frame countdown stops one stick push
 * from skipping several entries.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;
using static XNACS1Lib.XNACS1Base;

namespace BRIVIRIO
{
    class LevelSelect : Level
    {
        public LevelState mState;
        Hero hero;
        XNACS1Rectangle first = new XNACS1Rectangle();
        XNACS1Rectangle second = new XNACS1Rectangle();
        XNACS1Rectangle third = new XNACS1Rectangle();
        /// <summary>
        /// Debounce counter: it drops on every update and is reset to 10 after each move, so the
        /// next move is allowed only once it goes negative, 11 updates later.
        /// </summary>
        int timer;
        public LevelSelect(ref Hero fukuda)
        {
            first.LabelColor = Color.White;
            second.LabelColor = Color.White;
            third.LabelColor = Color.White;
            mState = LevelState.level1;
            hero = fukuda;
        }

        public override void Load()
        {
            World.SetBackgroundTexture("backmenu");
            // Resets the shared hero, so each chosen level starts from the hero's reset state.
            hero.resetHero();

            // All three entries share x and width and are stacked 10 units apart, starting 30
            // below the top.
            first.CenterX = World.WorldMax.X / 5;
            first.CenterY = World.WorldMax.Y - 30;
            first.Width = World.WorldMax.X * 0.25f;
            first.Texture = "empty";
            first.Label = "Level 1";

            second.CenterX = World.WorldMax.X / 5;
            second.CenterY = World.WorldMax.Y - 40;
            second.Width = World.WorldMax.X * 0.25f;
            second.Texture = "empty";
            second.Label = "Level 2";

            third.CenterX = World.WorldMax.X / 5;
            third.CenterY = World.WorldMax.Y - 50;
            third.Width = World.WorldMax.X * 0.25f;
            third.Texture = "empty";
            third.Label = "Level 3";

            timer = 10;

            base.Load();
        }

        public override void Unload()
        {
            World.RemoveAllFromDrawSet();
            World.SetBackgroundTexture("");

        }
        public override void update()
        {
            timer--;
            switch (mState)
            {
                case LevelState.level1:
                    updateLevel1();
                    break;
                case LevelState.level2:
                    updateLevel2();
                    break;
                case LevelState.level3:
                    updateLevel3();
                    break;
            }
            base.update();
        }
        public void updateLevel1()
        {
            first.LabelColor = Color.Yellow;
            third.LabelColor = Color.White;
            second.LabelColor = Color.White;
            if (GamePad.ButtonAClicked())
            {
                World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.level1;
                // The new level isn't loaded here; NinjaVsAlien.UpdateWorld loads it on a later
                // frame when it reports not loaded.
                NinjaVsAlien.currentLevel = new Level1(ref hero);
            }
            // Negative Y moves the highlight down one entry; the top and bottom entries ignore
            // pushes past the end.
            if (GamePad.ThumbSticks.Left.Y < 0 && timer < 0)
            {
                mState = LevelState.level2;
                PlayACue("pop");
                timer = 10;
            }
        }
        public void updateLevel2()
        {
            second.LabelColor = Color.Yellow;
            first.LabelColor = Color.White;
            third.LabelColor = Color.White;

            if (GamePad.ButtonAClicked())
            {
                World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.level2;
                NinjaVsAlien.currentLevel = new Level2(ref hero);
            }
            if (GamePad.ThumbSticks.Left.Y > 0 && timer < 0)
            {
                mState = LevelState.level1;
                PlayACue("pop");
                timer = 10;
            }
            if (GamePad.ThumbSticks.Left.Y < 0 && timer < 0)
            {
                mState = LevelState.level3;
                PlayACue("pop");
                timer = 10;
            }
        }
        public void updateLevel3()
        {
            first.LabelColor = Color.White;
            second.LabelColor = Color.White;
            third.LabelColor = Color.Yellow;

            if (GamePad.ButtonAClicked())
            {
                World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.finalLevel;
                // The third entry opens the final boss stage, and its state is set to finalLevel
                // so the main loop carries on to the ending afterwards.
                NinjaVsAlien.currentLevel = new FinalLevel(ref hero);
            }
            if (GamePad.ThumbSticks.Left.Y > 0 && timer < 0)
            {
                mState = LevelState.level2;
                PlayACue("pop");
                timer = 10;
            }
        }
    }
}
