/*
 * Drives the game's screens frame by frame through Play's helpers and checks what each job in the
 * list should do. Each frame turns the keys a test holds into a keyboard state for the shared game
 * pad, loads the level if needed, runs its update and then the world's per-frame travel. The tests
 * share static state (NinjaVsAlien.currentLevel, currentLevelState and the world's draw set), so
 * they run one at a time. A button counts as clicked only on the frame it goes down, so a second
 * press needs a frame without the key in between, which Press gives; arrow keys feed the stick and
 * count on every frame they are held.
 */
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XNACS1Lib;
using static BRIVIRIO.Tests.Play;

namespace BRIVIRIO.Tests
{
    /// <summary>
    /// One test for each job of ../shared/jobs.md, numbered as there.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Job01_StartShowsTheIntroThenTheMenu()
        {
            // The games are not disposed: MonoGame's SDL platform cannot run a game after another
            // one in the same process has been disposed.
            var game = new NinjaVsAlien();
            game.RunOneFrame();
            Assert.IsType<Intro>(NinjaVsAlien.currentLevel);
            // With no keyboard and no pad input, the intro must hand over to the menu within 101
            // frames.
            for (int i = 0; i < 101; i++)
                game.Frame(default, default);
            Assert.IsType<Menu>(NinjaVsAlien.currentLevel);
            Assert.Equal(NinjaVsAlien.levelState.menu, NinjaVsAlien.currentLevelState);
        }

        /// <summary>
        /// Eleven idle frames come before each Down, so each Down lands after the pause the menu
        /// keeps between moves; entry 2 takes two moves, for example.
        /// </summary>
        private static Menu MenuAt(Hero hero, int entry)
        {
            var menu = new Menu(ref hero);
            for (int i = 0; i < entry; i++)
            {
                Frames(menu, 11);
                Frame(menu, Keys.Down);
            }
            return menu;
        }

        [Fact]
        public void Job02_MenuMovesOneEntryAPressAndOpensEachEntry()
        {
            var hero = new Hero();
            Menu menu = MenuAt(hero, 1);
            // Holding Down for five more frames right after moving to entry 1 must leave the menu
            // on Start, since a held arrow registers every frame and only the menu's own pause
            // stops it moving on.
            Frames(menu, 5, Keys.Down);
            Assert.Equal(MenuState.Start, menu.mState);

            // Entry 2 opens Level1 with extra lives and is checked in Job05.
            var entries = new (int, NinjaVsAlien.levelState, System.Type)[]
            {
                (0, NinjaVsAlien.levelState.level0, typeof(Level0)),
                (1, NinjaVsAlien.levelState.level1, typeof(Level1)),
                (3, NinjaVsAlien.levelState.levelselect, typeof(LevelSelect)),
                (4, NinjaVsAlien.levelState.story, typeof(Story)),
            };
            foreach (var (entry, state, screen) in entries)
            {
                Press(MenuAt(hero, entry), Keys.A);
                Assert.Equal(state, NinjaVsAlien.currentLevelState);
                Assert.IsType(screen, NinjaVsAlien.currentLevel);
            }
        }

        [Fact]
        public void Job03_TutorialHeroWalksOnTheFloorAndStartGoesOn()
        {
            var level = new Level0();
            // Thirty frames give the hero time to fall and land before walking.
            Frames(level, 30);
            var hero = Get<Hero>(level, "fukuda");
            Assert.Equal(Hero.AirState.Land, hero.mCurrentAirState);
            float x = hero.CenterX;
            Frames(level, 10, Keys.Right);
            Assert.True(hero.CenterX > x + 20);
            Press(level, Keys.W);
            Assert.True(level.Completed());

            // The enemy chases a hero ahead of it at its own height, and its touch hurts.
            level = new Level0();
            Frames(level, 10);
            hero = Get<Hero>(level, "fukuda");
            x = Get<Baddie2>(level, "bad2").CenterX + 20;
            hero.Center = new Vector2(x, 57.5f);
            Frames(level, 20);
            Assert.Equal(2, hero.hpCount);
            // The touch costs one hit point and throws the hero 18 units further right; the
            // precision of 0 compares after rounding to whole units.
            Assert.Equal(x + 18, hero.CenterX, 0);
        }

        [Fact]
        public void Job04_Level1GoldCountsAndTheOniEndsTheLevel()
        {
            var hero = new Hero();
            var level = new Level1(ref hero);
            Frame(level);
            // Eleven units right of the first minion is close enough for one frame to bring
            // contact, which costs a hit point and throws him 18 units further.
            var minion = Get<BaddieSet1>(level, "bad1Set").getIndexOf(0);
            hero.Center = minion.Center + new Vector2(11, 0);
            Frame(level);
            Assert.Equal(2, hero.hpCount);
            Assert.Equal(minion.CenterX + 11 + 18, hero.CenterX, 0);

            hero.Center = Get<Gold>(level, "mGold").Center;
            Frame(level);
            Assert.Equal(1, hero.goldCount);

            // Standing on this point alone does not end the level; only the A click that follows
            // does.
            hero.Center = new Vector2(960, 85);
            Frame(level);
            Assert.False(level.Completed());
            Press(level, Keys.A);
            Assert.True(level.Completed());
        }

        [Fact]
        public void Job05_GuestStarOpensLevel1WithTenThousandLives()
        {
            var hero = new Hero();
            // Entry 2 opens Level1; the single frame loads it, and loading must give the hero
            // 10000 lives.
            Press(MenuAt(hero, 2), Keys.A);
            Assert.IsType<Level1>(NinjaVsAlien.currentLevel);
            Frame(NinjaVsAlien.currentLevel);
            Assert.Equal(10000, hero.lifeCount);
        }

        [Fact]
        public void Job06_ShopSellsTheShieldAndStartLeaves()
        {
            var hero = new Hero();
            hero.goldCount = 12;
            var shop = new market1(ref hero);
            // Twelve idle frames, then one Right, moves the shop's choice to the shield.
            Frames(shop, 12);
            Frame(shop, Keys.Right);
            Press(shop, Keys.A);
            Assert.True(hero.hasShield);
            // The shield costs 10: 12 gold less 10 leaves 2.
            Assert.Equal(2, hero.goldCount);
            Press(shop, Keys.W);
            Assert.True(shop.Completed());
        }

        [Fact]
        public void Job07_Level2DartPutsAFireEnemyToSleep()
        {
            var hero = new Hero();
            var level = new Level2(ref hero);
            Frame(level);
            // From this spot one click of B must send a dart that, within 30 frames, reaches the
            // set's first enemy.
            hero.Center = new Vector2(60, 67);
            Frame(level);
            Press(level, Keys.B);
            Frames(level, 30);
            Assert.True(Get<BaddieSet2>(level, "bad2Set").getIndexOf(0).sleepingBaddie);

            // A patrolling enemy that touches the hero knocks him three radii away.
            hero.invincible = false;
            // Invincibility is turned off just above, so this contact hurts; the hero starts 11
            // units left of the enemy and must end 18 units further left.
            var enemy = Get<BaddieExtraSet>(level, "badExtSet").getIndexOf(0);
            hero.Center = enemy.Center - new Vector2(11, 0);
            float x = hero.CenterX;
            Frame(level);
            Assert.Equal(2, hero.hpCount);
            Assert.Equal(x - 18, hero.CenterX, 0);
        }

        [Fact]
        public void Job08_FinalLevelStarsShrinkTheBossBarUntilItIsBeaten()
        {
            var hero = new Hero();
            // Ten thousand lives keep the hero alive through the long fight below.
            hero.setLife(10000);
            var level = new FinalLevel(ref hero);
            Frame(level);
            var bar = Get<XNACS1Rectangle>(Get<Boss>(level, "m68000"), "bossLifeBar");
            Press(level, Keys.B);
            Frames(level, 60);
            // One star and 60 frames must bring the bar below a width of 40.
            Assert.True(bar.Width < 40);

            // B is held only on even frames, so each one is a new click; the loop stops once the
            // width goes below zero, or after 30000 frames.
            for (int i = 0; i < 30000 && bar.Width >= 0; i++)
                Frame(level, i % 2 == 0 ? Keys.B : Keys.None);
            // Beating the boss is not enough; the A click is what completes the level.
            Assert.False(level.Completed());
            Press(level, Keys.A);
            Assert.True(level.Completed());
        }

        [Fact]
        public void Job09_EndingRunsToTheRisingCredits()
        {
            var ending = new Ending();
            // Up to 2000 frames for the scenes to reach s8, after which the credits must keep
            // rising.
            for (int i = 0; i < 2000 && ending.mScene != Ending.scene.s8; i++)
                Frame(ending);
            Assert.Equal(Ending.scene.s8, ending.mScene);
            var credit = Get<XNACS1Rectangle>(ending, "credit");
            float y = credit.CenterY;
            Frames(ending, 10);
            Assert.True(credit.CenterY > y);
        }

        [Fact]
        public void Job10_LevelSelectOpensLevel2AndTheFinalLevel()
        {
            var hero = new Hero();
            var select = new LevelSelect(ref hero);
            // Each Down is waited for as in MenuAt; one Down picks Level2, and the fresh screen
            // below takes two Downs to reach the final level.
            Frames(select, 11);
            Frame(select, Keys.Down);
            Press(select, Keys.A);
            Assert.IsType<Level2>(NinjaVsAlien.currentLevel);

            select = new LevelSelect(ref hero);
            Frames(select, 11);
            Frame(select, Keys.Down);
            Frames(select, 11);
            Frame(select, Keys.Down);
            Press(select, Keys.A);
            Assert.IsType<FinalLevel>(NinjaVsAlien.currentLevel);
            Assert.Equal(NinjaVsAlien.levelState.finalLevel, NinjaVsAlien.currentLevelState);
        }

        [Fact]
        public void Job11_StoryTurnsPagesAndBGoesBackToTheMenu()
        {
            var hero = new Hero();
            var story = new Story(ref hero);
            Frames(story, 41);
            Press(story, Keys.A);
            // After 41 idle frames, one A click must move the page counter, a private field read
            // by reflection, to 2.
            Assert.Equal(2, Get<int>(story, "charcount"));
            Press(story, Keys.B);
            Assert.IsType<Menu>(NinjaVsAlien.currentLevel);
            Assert.Equal(NinjaVsAlien.levelState.menu, NinjaVsAlien.currentLevelState);
        }

        private static Level1 LevelWithoutLives(Hero hero, Level1 level = null)
        {
            level ??= new Level1(ref hero);
            // The game-over countdown acts on whatever currentLevel holds, so the level is made
            // current before the hero runs out.
            NinjaVsAlien.currentLevel = level;
            Frame(level);
            // The first frame loads the level; the second spends the last life with zero hit
            // points.
            hero.lifeCount = 1;
            hero.hpCount = 0;
            Frame(level);
            return level;
        }

        [Fact]
        public void Job12_GameOverCountsDownToTheIntroOrStartContinues()
        {
            var hero = new Hero();
            Level1 level = LevelWithoutLives(hero);
            Frames(level, 400);
            Assert.Same(level, NinjaVsAlien.currentLevel);
            // The countdown must still be running after 400 frames and hand over to the intro
            // within 10 more.
            Frames(level, 10);
            Assert.IsType<Intro>(NinjaVsAlien.currentLevel);
            // Running out of lives again on the same level object must start the countdown anew.
            LevelWithoutLives(hero, level);
            Frames(level, 410);
            Assert.IsType<Intro>(NinjaVsAlien.currentLevel);

            level = LevelWithoutLives(hero);
            Frames(level, 50);
            Press(level, Keys.W);
            Assert.True(level.Loaded());
            // After 50 frames, W continues: the level reloads, the lives go back to 5 and the hero
            // is shown again.
            Assert.Equal(5, hero.lifeCount);
            Assert.True(hero.Visible);
        }

        [Fact]
        public void Job13_HeroSpendsLivesIsInvincibleForAWhileAndRespawnsAhead()
        {
            var level = new Level0();
            Frames(level, 10);
            var hero = Get<Hero>(level, "fukuda");
            hero.hpCount = 0;
            Frame(level);
            // Zero hit points cost a life on the next frame and refill the hit points to 3.
            Assert.Equal(3, hero.hpCount);
            Assert.Equal(4, hero.lifeCount);

            hero.invincible = true;
            // Invincibility lasts 120 frames: still on after 119, off after the 120th.
            Frames(level, 119);
            Assert.True(hero.invincible);
            Frame(level);
            Assert.False(hero.invincible);

            // He comes back above the top step, lands at once and stays invincible for a while.
            float x = hero.CenterX = 125;
            hero.setDying();
            Frames(level, 100);
            // Dying at x 125 must bring him back at 160 within 100 frames, with one more life
            // gone; the 100 frames after that are for the landing.
            Assert.Equal(x + 35, hero.CenterX, 2);
            Assert.Equal(3, hero.lifeCount);
            Frames(level, 100);
            Assert.Equal(Hero.AirState.Land, hero.mCurrentAirState);
            Assert.True(hero.invincible);
        }

        [Fact]
        public void Job14_EscapeEndsTheRun()
        {
            var game = new NinjaVsAlien();
            game.RunOneFrame();
            // Escape is read as the pad's Back button, clicked on this frame.
            game.Frame(new KeyboardState(Keys.Escape), default);
            bool stopped = false;
            // Should Escape fail to end the run, the timer stops it after 10 seconds and sets
            // stopped, so the test fails instead of hanging.
            using var guard = new Timer(_ => { stopped = true; game.Exit(); }, null, 10000, Timeout.Infinite);
            game.Run();
            Assert.False(stopped);
        }
    }
}
