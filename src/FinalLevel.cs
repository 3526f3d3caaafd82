/*
 * Runs the boss stage. Load builds the world, HUD, platforms, boss and weapons around the shared
 * hero, and update advances them each frame in a fixed order while the hero has lives. Beating the
 * boss switches the music once and then waits for the A button to finish. The stage also finishes
 * if the boss moves past the right edge, and with no lives left it unloads and resets the hero
 * when gameOver() is true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;
using static XNACS1Lib.XNACS1Base;
namespace BRIVIRIO
{
    class FinalLevel : Level
    {
        Hero fukuda;
        Fire fireBall;
        Boss m68000;
        bool bossDead;
        StarWeapon ninjaStar;

        SolidRectSet BladeSet;
        /// <summary>
        /// Hidden rectangle that carries the hero's velocity into Hero.Update.
        /// </summary>
        XNACS1Rectangle mVelocity;
        float mFriction;
        MovingBladeSet mbSet;

        bool playingMusic;
        public FinalLevel(ref Hero hero)
        {
            fukuda = hero;
            fukuda.hp = hero.hp;
            fukuda.hp.Center = hero.hp.Center;
            fukuda.hpCount = hero.hpCount;
            fukuda.life = hero.life;
            fukuda.life.Center = hero.life.Center;
            fukuda.gold.Center = hero.gold.Center;
            fukuda.shield = hero.shield;
            fukuda.shield2 = hero.shield2;
            fukuda.shield3 = hero.shield3;
            fukuda.lifeCount = hero.lifeCount;
        }
        public override void Load()
        {
            // The world is 200 units wide; the platform and boss positions below fall inside that
            // width.
            World.SetWorldCoordinate(new Vector2(0, 0), 200f);
            World.SetBackgroundTexture("board");
            PlayBackgroundAudio("finallevel", 0.8f);
            fukuda.life.CenterY = World.WorldMax.Y - 5;
            fukuda.hp.CenterY = World.WorldMax.Y - 15;
            fukuda.gold.CenterY = World.WorldMax.Y - 25;
            playingMusic = false;
            fukuda.angel.AddToAutoDrawSet();
            fukuda.hp.AddToAutoDrawSet();
            fukuda.gold.AddToAutoDrawSet();
            fukuda.life.AddToAutoDrawSet();
            fukuda.shield.AddToAutoDrawSet();
            fukuda.shield2.AddToAutoDrawSet();
            fukuda.shield3.AddToAutoDrawSet();
            fukuda.life.LabelColor = Color.White;
            fukuda.gold.LabelColor = Color.White;
            fukuda.hp.LabelColor = Color.White;
            // The hero starts near the left edge, above the floor platform built below.
            fukuda.CenterX = 10;
            fukuda.CenterY = 10.5f;
            fukuda.Visible = true;
            fukuda.AddToAutoDrawSet();
            fukuda.ShouldTravel = true;
            mVelocity = new XNACS1Rectangle(new Vector2(0, 0), new Vector2(2, 2), 2, "");
            mVelocity.Velocity = fukuda.Velocity;
            mVelocity.Visible = false;
            mFriction = 1.0f;
            mbSet = new MovingBladeSet();
            m68000 = new Boss();
            fireBall = new Fire(new Vector2(100, 200));
            m68000.Center = new Vector2(150, 14);
            m68000.bossPosition(m68000.Center);
      

            // Platform Stuff
            BladeSet = new SolidRectSet();
            BladeSet.add(new Blades(new Vector2(25, 25), 20f, 5f, "plat"));
            BladeSet.add(new Blades(new Vector2(98, 25), 20, 5, "plat"));
            BladeSet.add(new Blades(new Vector2(175, 25), 20, 5, "plat"));
            BladeSet.add(new Blades(new Vector2(25, 65), 30, 5, "plat"));
            BladeSet.add(new Blades(new Vector2(98, 85), 30, 5, "plat"));
            BladeSet.add(new Blades(new Vector2(175, 65), 30, 5, "plat"));
            // Floor at the origin, twice the world width across.
            BladeSet.add(new Blades(new Vector2(0, 0), World.WorldMax.X * 2, 10, "plat"));
            ninjaStar = new StarWeapon(fukuda.Center);

            base.Load();
        }
        public override void Unload()
        {
            World.RemoveAllFromDrawSet();
            isLoaded = false;
        }

        public override void update()
        {
            if (fukuda.lifeCount > 0)
            {
                // Order: star, then the boss (which reports whether it is dead), the fire ball,
                // hero movement against the platforms, and finally the platforms against the
                // hero's new position.
                ninjaStar.updateFinalWeapon(ref fukuda);
                bossDead = m68000.update(fukuda, fireBall, ninjaStar);
                fireBall.updateFire(fukuda, m68000);
                fukuda.Update(mVelocity, mFriction, GamePad.ThumbSticks.Left.X, BladeSet, mbSet);
                BladeSet.UpdateTo(fukuda);

                // playingMusic latches, so the victory track starts only once. It also gates the A
                // button, so pressing A before the boss dies does nothing.
                if (bossDead && playingMusic == false)
                {
                    PlayBackgroundAudio("Oni", 0.6f);
                    playingMusic = true;
                }
                if (playingMusic && GamePad.ButtonAClicked())
                {
                    isCompleted = true;
                }
            }
            else {

                // Runs on every frame while no lives remain; Unload empties the draw set and
                // clears isLoaded.
                Unload();
                if (gameOver())
                {
                    fukuda.resetHero();
                    fukuda.invincible = false;
                }
            }
            // Completes whenever the boss passes the right edge, whatever the lives count or the A
            // button.
            if (m68000.CenterX > World.WorldMax.X)
            {
                isCompleted = true;
            }
            base.update();
        }
    }
}
