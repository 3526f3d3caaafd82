/*
 * Hosts the game loop and the level sequence. The running level lives in the static currentLevel,
 * with currentLevelState naming it. UpdateWorld replaces the level when it reports completion,
 * loads whatever level is not yet loaded, and then updates it. Because the static fields are
 * public, levels can also switch the game directly. One Hero object is passed by reference to
 * every gameplay level, so its stats carry across stages.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace BRIVIRIO
{
    public class NinjaVsAlien: XNACS1Base
    {
        public NinjaVsAlien()
        {
            // The single hero that every gameplay level shares.
            fukuda = new Hero();
            World.SetBackgroundTexture("empty");
        }
        protected override void InitializeWorld()
        {
            currentLevelState = levelState.intro;
            currentLevel = new Intro();
        }
        public enum levelState
        {
            intro,
            menu,
            level0,
            level1,
            market1,
            level2,
            market2,
            level3,
            finalLevel,
            ending,
            story,
            levelselect
        }
        Hero fukuda;
        public static levelState currentLevelState;
        public static Level currentLevel;

        protected override void UpdateWorld()
        {
            if (GamePad.ButtonBackClicked())
            {
                Exit();
            }
            // Advances along fixed chains: intro leads to menu, and level0 leads through level1,
            // market1, level2, market2 and finalLevel to ending. A completed level is unloaded
            // before its successor is built. menu has no case, and ending, story and levelselect
            // never advance here, so leaving them is up to the level itself.
            switch (currentLevelState)
            {
                case levelState.intro:
                    if (currentLevel.Completed())
                    {
                        currentLevelState = levelState.menu;
                        currentLevel.Unload();
                        currentLevel = new Menu(ref fukuda);
                    }
                    break;
                case levelState.level0:
                    if (currentLevel.Completed())
                    {
                        currentLevelState = levelState.level1;
                        currentLevel.Unload();
                        currentLevel = new Level1(ref fukuda);
                    }
                    break;
                case levelState.level1:
                    if (currentLevel.Completed())
                    {
                        currentLevelState = levelState.market1;
                        currentLevel.Unload();
                        currentLevel = new market1(ref fukuda);
                    }
                    break;
                case levelState.market1:
                    if (currentLevel.Completed())
                    {
                        currentLevelState = levelState.level2;
                        currentLevel.Unload();
                        currentLevel = new Level2(ref fukuda);
                    }
                    break;
                case levelState.level2:
                    if (currentLevel.Completed())
                    {
                        currentLevelState = levelState.market2;
                        currentLevel.Unload();
                        currentLevel = new market2(ref fukuda);
                    }
                    break;
                case levelState.market2:
                    if (currentLevel.Completed())
                    {
                        currentLevelState = levelState.finalLevel;
                        currentLevel.Unload();
                        currentLevel = new FinalLevel(ref fukuda);
                    }
                    break;
                case levelState.finalLevel:
                    if (currentLevel.Completed())
                    {
                        currentLevelState = levelState.ending;
                        currentLevel.Unload();
                        currentLevel = new Ending();
                    }
                    break;
                case levelState.ending:
                    break;
                case levelState.story:
                    break;
                case levelState.levelselect:
                    break;
            }
            // Runs after the switch, so a level created there is loaded in the same frame, before
            // its first update.
            if (!currentLevel.Loaded())
            {
                currentLevel.Load();
            }
            currentLevel.update();
        }      
    }
}
