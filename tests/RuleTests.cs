/*
 * Checks game rules through short scripted runs: each test builds a hero with enemies, blades, the
 * shop or a whole level, feeds keys through the shared XNACS1Base.GamePad, steps frames with the
 * Play helpers or World.Advance, and then asserts positions, states and counts. The world and the
 * input are static and shared between tests, so several tests reset the world with
 * SetWorldCoordinate first. Shop results are read back from the Hero that was passed to the shop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XNACS1Lib;
using static BRIVIRIO.Tests.Play;

namespace BRIVIRIO.Tests
{
    /// <summary>
    /// The rules that the jobs rest on, where a fault would pass the job tests.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Replaces the input with a KeyboardState that has exactly these keys down, so a call with
        /// no keys holds none.
        /// </summary>
        private static void Read(params Keys[] keys)
        {
            XNACS1Base.GamePad.Read(new KeyboardState(keys), default);
        }

        /// <summary>
        /// Selects the item that many steps left of none, then presses A.
        /// </summary>
        private static void Buy(Hero hero, int stepsLeft)
        {
            // The shop gets the caller's hero by ref, so the caller's asserts read the purchase
            // from that same hero.
            var shop = new market2(ref hero);
            for (int i = 0; i < stepsLeft; i++)
            {
                Frames(shop, 12);
                Frame(shop, Keys.Left);
            }
            Press(shop, Keys.A);
        }

        [Fact]
        public void ShopRefusesWithoutGoldAtFullHealthAndASecondShield()
        {
            var hero = new Hero();
            // Four gold is too little for the item two steps left, so lives stay at 5 and gold
            // stays at 4.
            hero.goldCount = 4;
            Buy(hero, 2);
            Assert.Equal(5, hero.lifeCount);
            Assert.Equal(4, hero.goldCount);

            hero.goldCount = 10;
            // One step left is the health item. At the new hero's health, which the test treats as
            // full, the purchase is refused. At 1 health it sells for 3 gold and adds 2, giving 3
            // health and 7 gold.
            Buy(hero, 1);
            Assert.Equal(10, hero.goldCount);
            hero.hpCount = 1;
            Buy(hero, 1);
            Assert.Equal(3, hero.hpCount);
            Assert.Equal(7, hero.goldCount);

            hero.goldCount = 10;
            hero.hasShield = true;
            // Three steps left is the shield, and it is refused while hasShield is already true.
            Buy(hero, 3);
            Assert.Equal(10, hero.goldCount);
        }

        [Fact]
        public void ReflectRestsACircleOnABlockAndStopsItAtTheBlockEnd()
        {
            var block = new Blades(Vector2.Zero, 40, 4, "bamboo");
            var bun = new Buns(new Vector2(0, 5), 4);
            bun.Velocity = new Vector2(2, -1);
            // The bun starts 5 above the block centre and moves down. The asserted 6 fits a block
            // top at 2 plus the radius of 4, with the vertical speed zeroed and the horizontal
            // speed kept.
            Assert.True(bun.Reflect(block));
            Assert.Equal(6, bun.CenterY, 3);
            Assert.Equal(new Vector2(2, 0), bun.Velocity);

            // This bun sits past the block's left end at -20. It is held at -20 minus the radius
            // of 4, its horizontal speed is cleared and its vertical -1 is kept.
            bun = new Buns(new Vector2(-21, 1), 4);
            bun.Velocity = new Vector2(2, -1);
            Assert.True(bun.Reflect(block));
            Assert.Equal(-24, bun.CenterX, 3);
            Assert.Equal(0, bun.VelocityX, 3);
            Assert.Equal(-1, bun.VelocityY, 3);
        }

        [Fact]
        public void CameraPansToKeepThePointInItsSafeZoneAndZoomsAboutItsCentre()
        {
            var camera = new Camera(new Vector2(100, 56.25f), 200);
            // In the 200-wide view, the point at 150 pans WorldMin.X to 30, which leaves the point
            // 120 in from the left edge. The point at 60 then pans it to -20, which leaves that
            // point 80 in.
            camera.KeepPointInSafeZone(new Vector2(150, 50));
            Assert.Equal(30, XNACS1Base.World.WorldMin.X, 3);
            camera.KeepPointInSafeZone(new Vector2(60, 50));
            Assert.Equal(-20, XNACS1Base.World.WorldMin.X, 3);
            // After the percentage is raised, the point at 80 is 100 in from the left edge and
            // needs no pan.
            camera.SafeZonePercentage = 0.45f;
            camera.KeepPointInSafeZone(new Vector2(80, 50));
            Assert.Equal(-20, XNACS1Base.World.WorldMin.X, 3);
            Vector2 centre = XNACS1Base.World.WorldMin + XNACS1Base.World.WorldDimension / 2;
            // Zooming by -100 takes the width from 200 to 100, while the centre measured before
            // the zoom stays where it was.
            camera.ZoomBy(-100);
            Assert.Equal(100, XNACS1Base.World.WorldDimension.X, 3);
            Vector2 after = XNACS1Base.World.WorldMin + XNACS1Base.World.WorldDimension / 2;
            Assert.Equal(centre.X, after.X, 3);
            Assert.Equal(centre.Y, after.Y, 3);
        }

        [Fact]
        public void BombBouncesOnTheGroundThenStopsAndGoesBackToItsMinion()
        {
            // The world is static and another test may have moved it, so it is reset before the
            // run.
            XNACS1Base.World.SetWorldCoordinate(Vector2.Zero, 200);
            var hero = new Hero();
            var minion = new Baddie1(new Vector2(100, 8));
            var bomb = new Bombs(minion.Center, 4);
            bomb.fireBombNow(minion);
            // For 60 frames the bomb must stay above height 3 while it bounces. By then its
            // horizontal speed is zero, and one more update puts it back on the minion's centre.
            for (int i = 0; i < 60; i++)
            {
                bomb.updateBomb(hero, minion);
                XNACS1Base.World.Advance();
                Assert.True(bomb.CenterY > 3);
            }
            Assert.Equal(0, bomb.VelocityX);
            bomb.updateBomb(hero, minion);
            Assert.Equal(minion.Center, bomb.Center);
        }

        [Fact]
        public void GoldIsRolledOnceAfterAnEnemysFirstSleep()
        {
            XNACS1Base.World.SetWorldCoordinate(Vector2.Zero, 200);
            var hero = new Hero();
            var baddie = new Baddie2(new Vector2(100, 50));
            var baddies = new BaddieSet2();
            baddies.add(baddie);
            var fires = new FireSet();
            fires.add(new Fire(baddie.Center));
            var dart = new Darts(baddie.Center);
            // B is held for the dart's first update and the baddies' first update, then released.
            // Two more updates leave the baddie counted.
            Read(Keys.B);
            dart.update(new SolidRectSet(), hero);
            baddies.updateBaddie2(hero, dart, fires);
            Read();
            baddies.updateBaddie2(hero, dart, fires);
            baddies.updateBaddie2(hero, dart, fires);
            Assert.True(baddie.returnCounted());
            // Assert.Same checks for the same object, so a new Gold rolled on a later update fails
            // even if it has equal values.
            object gold = Get<Gold>(baddie, "baddiegold");
            for (int i = 0; i < 30; i++)
            {
                baddies.updateBaddie2(hero, dart, fires);
                Assert.Same(gold, Get<Gold>(baddie, "baddiegold"));
            }
        }

        [Fact]
        public void BunFliesUntilItsLifeEndsThenComesBackHidden()
        {
            var hero = new Hero();
            var bun = new Buns(hero.Center, 4);
            var blades = new SolidRectSet();
            // An update with nothing held comes before B, so B is read as a change from released.
            Read();
            bun.UpdateBun(hero, blades, 0);
            Read(Keys.B);
            // Ten frames after the press, the bun is still visible and more than 20 right of the
            // hero. Another 41 frames end its life, leaving it In, hidden and at the hero's right
            // edge (CenterX plus Radius).
            for (int i = 0; i < 10; i++)
            {
                bun.UpdateBun(hero, blades, 0);
                XNACS1Base.World.Advance();
                Read();
            }
            Assert.True(bun.Visible);
            Assert.True(bun.CenterX > hero.CenterX + 20);
            for (int i = 0; i < 41; i++)
            {
                bun.UpdateBun(hero, blades, 0);
                XNACS1Base.World.Advance();
            }
            Assert.Equal(Buns.BunState.In, bun.mCurrentBunState);
            Assert.False(bun.Visible);
            Assert.Equal(hero.CenterX + hero.Radius, bun.CenterX, 3);
        }

        [Fact]
        public void DartReturnsToStableAfterItsLifeOrAtTheScreenEdge()
        {
            XNACS1Base.World.SetWorldCoordinate(Vector2.Zero, 200);
            var hero = new Hero();
            var dart = new Darts(hero.Center);
            Read(Keys.B);
            // After 39 updates, with B released after the first, the dart is still in Throw. The
            // 40th update turns it Stable, and the next one hides it on the hero's centre.
            for (int i = 0; i < 39; i++)
            {
                dart.update(new SolidRectSet(), hero);
                XNACS1Base.World.Advance();
                Read();
            }
            Assert.Equal(Darts.DartState.Throw, dart.mCurrentDartState);
            dart.update(new SolidRectSet(), hero);
            Assert.Equal(Darts.DartState.Stable, dart.mCurrentDartState);
            dart.update(new SolidRectSet(), hero);
            Assert.False(dart.Visible);
            Assert.Equal(hero.Center, dart.Center);

            // At 195 the hero is 5 from the right side of the 0 to 200 world. One update with the
            // hero moved runs before the throw, which then ends in Stable within 5 frames.
            hero.CenterX = 195;
            dart.update(new SolidRectSet(), hero);
            Read(Keys.B);
            for (int i = 0; i < 5; i++)
            {
                dart.update(new SolidRectSet(), hero);
                XNACS1Base.World.Advance();
                Read();
            }
            Assert.Equal(Darts.DartState.Stable, dart.mCurrentDartState);
        }

        [Fact]
        public void HeroWalkingPastABladesEndFallsOffIt()
        {
            var hero = new Hero();
            var level = new Level2(ref hero);
            // One frame settles the hero into Land on the level. Then 30 frames of Right carry him
            // past the blade's end to below height 25.
            Frame(level);
            Assert.Equal(Hero.AirState.Land, hero.mCurrentAirState);
            Frames(level, 30, Keys.Right);
            Assert.True(hero.CenterY < 25);
        }

        /// <summary>
        /// Runs the tutorial with the hero held in the enemy's line of fire until a fireball
        /// reaches him, within a bound.
        /// </summary>
        private static Hero FireAtHero(bool shield)
        {
            var level = new Level0();
            Frames(level, 10);
            var hero = Get<Hero>(level, "fukuda");
            // The hero is placed at (40,60) after 10 frames of the level, the spot the test treats
            // as in the fire's line.
            hero.Center = new Vector2(40, 60);
            hero.hasShield = shield;
            var flame = Get<XNACS1ParticleEmitter>(Get<Fire>(level, "fireBall"), "firepower");
            // The 400-frame bound ends the loop if the flame never collides. One further frame
            // runs after the first collision before the hero is returned.
            for (int i = 0; i < 400 && !flame.Collided(hero); i++)
                Frame(level);
            Frame(level);
            return hero;
        }

        [Fact]
        public void TutorialFireCostsOneHealthUnlessTheHeroHoldsAShield()
        {
            // Without a shield, health drops from 3 to 2 and the hero becomes invincible. With a
            // shield, health stays at 3 and invincible stays false.
            Hero hero = FireAtHero(false);
            Assert.Equal(2, hero.hpCount);
            Assert.True(hero.invincible);

            hero = FireAtHero(true);
            Assert.Equal(3, hero.hpCount);
            Assert.False(hero.invincible);
        }

        [Fact]
        public void FallingBladeDropsOnlyWhenStoodOn()
        {
            XNACS1Base.World.SetWorldCoordinate(Vector2.Zero, 200);
            var blade = new FallingBlade(new Vector2(100, 50), 20);
            var hero = new Hero();
            // At (84,50) the hero is beside the blade at (100,50) rather than on it, so the blade
            // does not travel.
            hero.Center = new Vector2(84, 50);
            blade.Update(hero);
            Assert.False(blade.ShouldTravel);

            // At height 57.5 the hero stands on top, so the blade starts moving down and the hero
            // is set to Fall.
            hero.Center = new Vector2(100, 57.5f);
            blade.Update(hero);
            Assert.True(blade.ShouldTravel);
            Assert.True(blade.VelocityY < 0);
            Assert.Equal(Hero.AirState.Fall, hero.mCurrentAirState);

            // The hero stays in Fall on it, however many other blades the stage holds.
            var blades = new SolidRectSet();
            blades.add(new Blades(Vector2.Zero, 100, 50, "roof"));
            blades.add(blade);
            blades.UpdateTo(hero);
            hero.Update(null, 1, 0, blades, new MovingBladeSet());
            Assert.Equal(Hero.AirState.Fall, hero.mCurrentAirState);
        }
    }
}
