/*
 * Builds and runs a side-scrolling stage about 2000 units long in which the shared Hero crosses
 * platforms, blades, leaf traps, enemies and lasers and collects gold until reaching a Fox near
 * the far end. Level2's constructor only keeps the Hero. Load resets the world to a 200-wide view,
 * places the HUD and creates every obstacle at fixed coordinates, so it must run before update.
 * update then ticks each set against the Hero once per frame. Gold adds coins on contact, and
 * touching the Fox switches the music, pins the Hero and lets button A finish the level, while the
 * camera and a hidden background marker only move forward, tracked by backtrack.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;


namespace BRIVIRIO
{
    /// <summary>
    /// A fixed end marker with a hidden dialog scroll and three flame emitters that circle it;
    /// Level2 calls update on it once per frame, which keeps the flames moving.
    /// </summary>
    class Fox : SolidCircle
    {
        XNACS1Rectangle dialog;

        /// <summary>
        /// The spawn point is kept apart from Center so the flame orbit stays anchored where the
        /// Fox was created.
        /// </summary>
        Vector2 FoxCenter;
        /// <summary>
        /// Orbit angle in radians. It starts at 0 and grows by 0.05 per update, so at creation
        /// every emitter sits 16 units straight above FoxCenter (sin 0 = 0, cos 0 = 1).
        /// </summary>
        double i;
        XNACS1ParticleEmitter.ExplodeEmitter f1;
        XNACS1ParticleEmitter.ExplodeEmitter f2;
        XNACS1ParticleEmitter.ExplodeEmitter f3;
        public Fox(Vector2 center)
        {
            ShouldTravel = false;
            Visible = true;
            Radius = 12;
            Center = center;
            // The scroll is centred left of and below the Fox at (CenterX - 60, CenterY - 40) and
            // stays hidden until the hero touches the Fox.
            dialog = new XNACS1Rectangle(new Vector2(CenterX - 60, CenterY - 40), 40, 80, "scroll2");
            dialog.Visible = false;

            Texture = "Fox";
            FoxCenter = center;
            f1 = new XNACS1ParticleEmitter.ExplodeEmitter(FoxCenter, 15, 4, "flame", Color.OrangeRed, 10);
            f2 = new XNACS1ParticleEmitter.ExplodeEmitter(FoxCenter, 15, 4, "flame", Color.OrangeRed, 10);
            f3 = new XNACS1ParticleEmitter.ExplodeEmitter(FoxCenter, 15, 4, "flame", Color.OrangeRed, 10);
            // Each emitter sits on a circle of radius 16 (8 * 2) around FoxCenter. f2 turns at
            // half the rate of f1 and f3 at twice it, so they drift apart as i grows.
            f1.CenterX = (float)(8 * Math.Sin(i) * 2 + FoxCenter.X);
            f1.CenterY = (float)(8 * Math.Cos(i) * 2 + FoxCenter.Y);
            f2.CenterX = (float)(8 * Math.Sin(i / 2) * 2 + FoxCenter.X);
            f2.CenterY = (float)(8 * Math.Cos(i / 2) * 2 + FoxCenter.Y);
            f3.CenterX = (float)(8 * Math.Sin(i * 2) * 2 + FoxCenter.X);
            f3.CenterY = (float)(8 * Math.Cos(i * 2) * 2 + FoxCenter.Y);
        }
        /// <summary>
        /// Replaces only the scroll's texture name; its position and visibility are left unchanged.
        /// </summary>
        public void setDialog(string b)
        {
            dialog.Texture = b;

        }
        public void update(Hero hero)
        {
            // Contact shows the scroll, and this runs on every frame the two overlap, not only the
            // first.
            if (Collided(hero))
            {
                dialog.AddToAutoDrawSet();
                dialog.Visible = true;
            }
            // With a step of 0.05, f1 completes a circle in about 126 updates (2π / 0.05), f2 in
            // about 251 and f3 in about 63.
            i += 0.05;
            f1.CenterX = (float)(8 * Math.Sin(i) * 2 + FoxCenter.X);
            f1.CenterY = (float)(8 * Math.Cos(i) * 2 + FoxCenter.Y);
            // Explode is called at the new position on every update, so the bursts follow the
            // orbit.
            f1.Explode(5);
            f2.CenterX = (float)(8 * Math.Sin(i / 2) * 2 + FoxCenter.X);
            f2.CenterY = (float)(8 * Math.Cos(i / 2) * 2 + FoxCenter.Y);
            f2.Explode(5);
            f3.CenterX = (float)(8 * Math.Sin(i * 2) * 2 + FoxCenter.X);
            f3.CenterY = (float)(8 * Math.Cos(i * 2) * 2 + FoxCenter.Y);
            f3.Explode(5);
        }
    }

    /// <summary>
    /// A collectible coin at a fixed point; Level2 checks each coin against the hero every frame
    /// through UpdateGold.
    /// </summary>
    class Gold : SolidCircle
    {
        public Gold(Vector2 center)
        {
            Texture = "gold";
            VelocityX = 0;
            VelocityY = 0;
            ShouldTravel = false;
            Visible = true;
            Radius = 5;
            Center = center;
        }

        public void UpdateGold(Hero hero)
        {
            // On contact the coin plays its sound and is parked at (-20, -20), below and left of
            // the (0, 0) world origin that Load sets. It is then dropped from drawing, and the
            // hero's gold is increased.
            if (Collided(hero))
            {
                XNACS1Base.PlayACue("gold");
                Center = new Vector2(-20, -20);
                this.RemoveFromAutoDrawSet();
                hero.goldIncrease();
            }
        }
    }

    class CircleWeapons : SolidCircle
    {
        public CircleWeapons()
        {
        }
    }

    class Level2 : Level
    {
        private Hero fukuda;
        private Darts heroD;
        private Fox kitsune;
        BaddieSet1 bad1Set;
        BaddieSet2 bad2Set;
        BaddieExtraSet badExtSet;
        FireSet fireSet;
        BombSet bombSet;
        /// <summary>
        /// A hidden rectangle that carries the hero's velocity into Hero.Update each frame,
        /// together with mFriction.
        /// </summary>
        public XNACS1Rectangle mVelocity;
        float mFriction;
        SolidRectSet BladeSet;
        MovingBladeSet mbSet;

        /// <summary>
        /// Set on the first contact with the Fox. It guards the one-time music switch and is the
        /// only thing that allows button A to complete the level.
        /// </summary>
        bool playingMusic;
        Laser laser;
        Laser laser2;
        Laser laser3;
        Laser laser4;
        Laser laser5;
        Laser laser6;
        Laser laser7;

        Gold g1;
        Gold g2;
        Gold g3;
        Gold g4;
        Gold g5;
        Gold g6;
        Gold g7;
        Gold g8;

        LeafTrapSet Traps;

        Camera view;
        /// <summary>
        /// The right end of the course. The camera stops following once the hero is within 40% of a
        /// view width of this value.
        /// </summary>
        float maxX = 2000f;
        /// <summary>
        /// Hero X at the last background recentre; the camera follows only while the hero is to the
        /// right of it.
        /// </summary>
        float backtrack;
        /// <summary>
        /// An untextured rectangle used as a scroll marker. It is maxX / 2 = 1000 wide and is first
        /// centred 1.25 world widths in.
        /// </summary>
        XNACS1Rectangle background;

        /// <summary>
        /// Keeps the Hero passed in as fukuda; no world objects are created until Load.
        /// </summary>
        public Level2(ref Hero hero)
        {
            background = new XNACS1Rectangle(new Vector2((float)(XNACS1Base.World.WorldMax.X * 1.25), XNACS1Base.World.WorldMax.Y / 2), maxX / 2, XNACS1Base.World.WorldMax.Y, "empty");
            fukuda = hero;
            fukuda.hp = hero.hp;
            fukuda.hp.Center = hero.hp.Center;
            fukuda.hpCount = hero.hpCount;
            fukuda.life = hero.life;
            fukuda.life.Center = hero.life.Center;
            fukuda.shield = hero.shield;
            fukuda.shield2 = hero.shield2;
            fukuda.shield3 = hero.shield3;
            fukuda.lifeCount = hero.lifeCount;

        }

        public override void Load()
        {
            backtrack =0;
            XNACS1Base.PlayBackgroundAudio("level2", 0.8f);
            
            XNACS1Base.World.SetBackgroundTexture("level2Bg");
            // Resets the view to start at (0, 0) with a width of 200 before anything is placed,
            // because every coordinate below assumes that scale.
            XNACS1Base.World.SetWorldCoordinate(new Vector2(0, 0), 200);
            view = new Camera(new Vector2(XNACS1Base.World.WorldMax.X / 2, XNACS1Base.World.WorldMax.Y / 2), 200);

            playingMusic = false;

            // The HUD rows are stacked 10 units apart below the top edge: lives 5 below it, HP 15
            // and gold 25.
            fukuda.life.CenterY = XNACS1Base.World.WorldMax.Y - 5;
            fukuda.hp.CenterY = XNACS1Base.World.WorldMax.Y - 15;
            fukuda.gold.CenterY = XNACS1Base.World.WorldMax.Y - 25;
            fukuda.hp.AddToAutoDrawSet();
            fukuda.gold.AddToAutoDrawSet();
            
            fukuda.angel.AddToAutoDrawSet();
            fukuda.shield.AddToAutoDrawSet();
            fukuda.shield2.AddToAutoDrawSet();
            fukuda.shield3.AddToAutoDrawSet();
            fukuda.AddToAutoDrawSet();
            fukuda.Visible = true;
            fukuda.life.AddToAutoDrawSet();
            fukuda.ShouldTravel = true;
            // The hero starts at the far left at height 31, the same height used for most ground
            // enemies.
            fukuda.Center = new Vector2(0, 31);
            mVelocity = new XNACS1Rectangle(new Vector2(0, 0), new Vector2(2, 2), 2, "");
            mVelocity.Velocity = fukuda.Velocity;
            mVelocity.Visible = false;
            mFriction = 1;

            fireSet = new FireSet();
            // Seven fires and two bombs all start at (100, 200); where they go from there is
            // decided by their sets' update methods.
            for (int i = 0; i < 7; i++)
            {
                fireSet.add(new Fire(new Vector2(100, 200)));
            }

            bad2Set = new BaddieSet2();
            bad2Set.add(new Baddie2(new Vector2(80,67)));
            bad2Set.add(new Baddie2(new Vector2(425, 31)));
            bad2Set.add(new Baddie2(new Vector2(807, 31)));
            bad2Set.add(new Baddie2(new Vector2(985, 31)));
            bad2Set.add(new Baddie2(new Vector2(1396, 31)));
            bad2Set.add(new Baddie2(new Vector2(1550, 31)));
            bad2Set.add(new Baddie2(new Vector2(1928, 31)));
            bad1Set = new BaddieSet1();
            bad1Set.add(new Baddie1(new Vector2(418,58.5f)));
            bad1Set.add(new Baddie1(new Vector2(1242, 31)));

            bombSet = new BombSet();
            for (int i = 0; i < 2; i++)
            { bombSet.add(new Bombs(new Vector2(100, 200), 4)); }

            badExtSet = new BaddieExtraSet();
            badExtSet.add(new BaddieExtra(new Vector2(123, 31)));
            badExtSet.add(new BaddieExtra(new Vector2(555, 31)));
            badExtSet.add(new BaddieExtra(new Vector2(949, 31)));
            badExtSet.add(new BaddieExtra(new Vector2(1682, 31)));
            badExtSet.add(new BaddieExtra(new Vector2(700, 58.5f)));

            laser = new Laser(new Vector2(210, 100));
            laser2 = new Laser(new Vector2(500, 100));
            laser3 = new Laser(new Vector2(620, 100));
            laser4 = new Laser(new Vector2(1054, 100));
            laser5 = new Laser(new Vector2(1200, 100));
            laser6 = new Laser(new Vector2(1340, 100));
            laser7 = new Laser(new Vector2(1900, 100));

            Traps = new LeafTrapSet();
            Traps.add(new Leaf(new Vector2(267.5f, 25.5f)));
            Traps.add(new Leaf(new Vector2(289.5f, 25.5f)));
            Traps.add(new Leaf(new Vector2(710, 25.5f)));
            Traps.add(new Leaf(new Vector2(1275, 25.5f)));
            Traps.add(new Leaf(new Vector2(1648, 25.5f)));

            /// new gold cordination
            g1 = new Gold(new Vector2(585, 60));
            g2 = new Gold(new Vector2(595, 31));
            g3 = new Gold(new Vector2(880, 31));
            g4 = new Gold(new Vector2(980, 70));
            g5 = new Gold(new Vector2(1200, 70));
            g6 = new Gold(new Vector2(1685, 50));
            g7 = new Gold(new Vector2(1775, 50));
            g8 = new Gold(new Vector2(1361, 60));

            BladeSet = new SolidRectSet();
            // The ground is fifteen roof pieces, i = 0 through 14, centred every 140 units from x
            // = 0 to x = 1960.
            for(int i =0; i <= 14; i++)
            {
                BladeSet.add(new Blades(new Vector2(i*140, 0), 100, 50, "roof"));
            }
            BladeSet.add(new Blades(new Vector2(40, 45),35,5, "la"));
            BladeSet.add(new Blades(new Vector2(100, 60),50,5, "la"));
            BladeSet.add(new Blades(new Vector2(435, 50),45, 5, "la"));
            BladeSet.add(new Blades(new Vector2(585, 50),30, 5, "la"));
            BladeSet.add(new Blades(new Vector2(710, 50),30, 5, "la"));
            BladeSet.add(new Blades(new Vector2(831, 60), 30, 5, "la"));
            BladeSet.add(new Blades(new Vector2(1975, 70), 50, 5, "la"));
            BladeSet.add(new Blades(new Vector2(1435, 50), 30, 5, "la"));
            BladeSet.add(new Blades(new Vector2(1361, 50), 30, 5, "la"));
            BladeSet.add(new Blades(new Vector2(860, 80), 30, 5, "la"));
            BladeSet.add(new Blades(new Vector2(980, 50), 30, 5, "la"));
            BladeSet.add(new FallingBlade(new Vector2(240, 50), 20));
            BladeSet.add(new FallingBlade(new Vector2(310, 50), 20));
            BladeSet.add(new FallingBlade(new Vector2(770, 50), 20));
            BladeSet.add(new FallingBlade(new Vector2(800, 40), 20));
            BladeSet.add(new FallingBlade(new Vector2(918, 50), 20));
            BladeSet.add(new FallingBlade(new Vector2(1054, 40), 20));
            BladeSet.add(new FallingBlade(new Vector2(1160, 50), 20));
            BladeSet.add(new FallingBlade(new Vector2(1200, 60), 20));
            BladeSet.add(new FallingBlade(new Vector2(1778, 75), 20));

            mbSet = new MovingBladeSet();
            mbSet.add(new MovingBlade(new Vector2(140, 40), 30));
            mbSet.add(new MovingBlade(new Vector2(470, 60), 30));
            mbSet.add(new MovingBlade(new Vector2(1475, 50), 30));
            mbSet.add(new MovingBlade(new Vector2(1575, 50), 30));
            mbSet.add(new MovingBlade(new Vector2(1657, 60), 30));
            mbSet.add(new MovingBlade(new Vector2(1262, 50), 30));
            mbSet.add(new MovingBlade(new Vector2(1396, 70), 30));
            mbSet.add(new MovingBlade(new Vector2(1780, 70), 30));
            // This blade is built at x 1850 and moved to 1925 before it joins the set.
            MovingBlade a = new MovingBlade(new Vector2(1850, 50), 30);
            a.CenterX = 1925;
            mbSet.add(a);
            // The darts start at the hero's position, so fukuda.Center must already be set above
            // this line.
            heroD = new Darts(fukuda.Center);
            // The Fox sits at (1985, 85), 15 units short of maxX, marking the end of the course.
            kitsune = new Fox(new Vector2(1985, 85));
            base.Load();         
        }
        public override void Unload()
        {
            XNACS1Base.World.RemoveAllFromDrawSet();
            isLoaded = false;
        }
        public override void update()
        {
            // Play continues while the hero has lives left; at zero or below, the game-over branch
            // runs instead.
            if(fukuda.lifeCount > 0)
            {//normal update
            // Hazards and enemies are ticked before the hero moves. Several of them receive other
            // sets (bombs, darts, fire) so those pieces can act on each other.
            BladeSet.UpdateTo(fukuda);
            mbSet.UpdateTo(fukuda);
            bombSet.updateBombs(fukuda, bad1Set);
            bad1Set.updateBaddie(fukuda, bombSet, heroD);
            bad2Set.updateBaddie2(fukuda, heroD,fireSet);
            badExtSet.updateBaddieExtra(fukuda, heroD);
            fireSet.updateFire(fukuda,bad2Set);
            heroD.update(BladeSet, fukuda);
            Traps.updateLeafSet(fukuda);
            // kitsune.update runs before the Collided test, so the scroll appears and the flames
            // advance in the same frame the hero arrives.
            kitsune.update(fukuda);
            if (kitsune.Collided(fukuda))
            {

                // The Oni track starts only once, because playingMusic stays true for later frames
                // of contact.
                if (!playingMusic)
                {
                    XNACS1Base.PlayBackgroundAudio("Oni", 0.6f);
                    playingMusic = true;
                }
                // While touching the Fox the hero is pinned at (1968, 81), upright, in the air
                // state and not travelling. Hero.Update is skipped, so stick input has no effect.
                fukuda.Center = new Vector2(1968f, 81f);
                fukuda.RotateAngle = 0;
                fukuda.setAir();
                fukuda.ShouldTravel = false;
            }
            else
            {
                fukuda.Update(mVelocity, mFriction, XNACS1Base.GamePad.ThumbSticks.Left.X, BladeSet, mbSet);
            }

            if (playingMusic && XNACS1Base.GamePad.ButtonAClicked())
                isCompleted = true;
            // The coins and lasers are updated every frame, whether or not the hero is at the Fox.
            g1.UpdateGold(fukuda);
            g2.UpdateGold(fukuda);
            g3.UpdateGold(fukuda);
            g4.UpdateGold(fukuda);
            g5.UpdateGold(fukuda);
            g6.UpdateGold(fukuda);
            g7.UpdateGold(fukuda);
            g8.UpdateGold(fukuda);

            laser.update(fukuda);
            laser2.update(fukuda);
            laser3.update(fukuda);
            laser4.update(fukuda);
            laser5.update(fukuda);
            laser6.update(fukuda);
            laser7.update(fukuda);

            // The camera follows only in a middle band: with a 200-wide view, hero X must be above
            // 120, above backtrack and below 2000 - 80 = 1920.
            if (fukuda.CenterX > XNACS1Base.World.WorldDimension.X * 0.6 && fukuda.CenterX > backtrack && fukuda.CenterX < maxX - XNACS1Base.World.WorldDimension.X * 0.4)
            {
                view.KeepPointInSafeZone(fukuda.Center);

                // Past 75% of the marker's width from its left edge, the marker is recentred 0.25
                // width ahead, which puts the hero at its 25% mark. For example, with width 1000
                // and left edge 0, at X 760 the centre moves to 1010, so the new left edge is 510.
                if (fukuda.CenterX > background.Width * 0.75 + background.LowerLeft.X)
                {
                    background.CenterX = (float)(fukuda.CenterX + background.Width * 0.25);
                    backtrack = fukuda.Center.X;
                }
            }

            }
            else
            {
                //gameover
                Unload();
                // The view moves back near the world's left edge and the hero is reset only when
                // gameOver() reports true.
                if (gameOver())
                {
                    view.KeepPointInSafeZone(new Vector2(XNACS1Base.World.WorldMin.X + 85, XNACS1Base.World.WorldMin.Y));
                    fukuda.resetHero();
                    fukuda.invincible = false;

                }

            }

        }
    }

    /// <summary>
    /// A trap circle of radius 10 that puts the hero into its dying state on contact through
    /// UpdateLeaf.
    /// </summary>
    class Leaf : SolidCircle
    {
        XNACS1Circle angel;
        float TrappedTime = 50f;
        public Leaf(Vector2 center)
        {
            Texture = "LeafTrap";
            VelocityX = 0;
            VelocityY = 0;
            ShouldTravel = false;
            Visible = true;
            Radius = 10;
            Center = center;
            angel = new XNACS1Circle(Center, 7, "Angel");
            angel.Visible = false;
        }

        public void UpdateLeaf(Hero hero)
        {
            if (Collided(hero))
            {


                hero.setDying();
            }

        }
    }
}
