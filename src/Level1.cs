/*
 * Builds and runs one scrolling stage. The constructor only stores the hero, and Load creates
 * every platform, enemy, bomb, trap, coin and the Oni, so Load must run before update. Each frame,
 * update first advances the object sets against the hero. It then either moves the hero by the
 * left stick or, while the hero touches the Oni, holds it in place and starts the Oni music; once
 * that music has started, pressing A completes the level. The camera and a background marker
 * follow the hero only forward, and when lives run out the level unloads and may reset the hero.
 * BombSet pairs each bomb with the baddie at the same list index.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;

namespace BRIVIRIO
{ 
    class Level1 : Level
    {
        /// <summary>
        /// Sets how many blades the first three platform loops make: four in a staircase, three in
        /// a low row (i from 0 to kNumBlades - 2) and four in a rising row.
        /// </summary>
        private const int kNumBlades = 4;
        private XNACS1Rectangle background;
        private Camera view;
        /// <summary>
        /// Hero X at the last background shift; the camera follows only while the hero is past it,
        /// so walking back does not scroll.
        /// </summary>
        private float backtrack;
        /// <summary>
        /// Stage length: the ground is maxX * 2 wide, the background marker is maxX / 2 wide, and
        /// the camera stops following at maxX minus 0.4 of the world width.
        /// </summary>
        private float maxX = 1000;
        private int display = 120;
        public XNACS1Rectangle mVelocity;
        private float mFriction;
        private LeafTrapSet Traps;
        private Blades oniPlatform;
        private SolidRectSet BladeSet;
        private MovingBladeSet mbSet;
        private bool levelFailed = false;
        private bool levelCompleted = false;
        private Oni oni;
        private BaddieSet1 bad1Set;
        private BombSet bombSet;
        private Buns bun;
        /// <summary>
        /// Set on the first frame the hero touches the Oni; it then also serves as the gate that
        /// lets A finish the level.
        /// </summary>
        private bool playingMusic;
        private Gold mGold;
        private Gold mGold1;
        private Gold mGold2;
        private Gold mGold3;
        private Gold mGold4;
        private int numOfBaddiesLeft;
        private BaddieExtraSet badExtraSet;
        private Hero fukuda;

        public Level1(ref Hero hero) {
            fukuda = hero;
            fukuda.hp = hero.hp;
            fukuda.hp.Center = hero.hp.Center;
            fukuda.hpCount = hero.hpCount;
            fukuda.life = hero.life;
            fukuda.life.Center = hero.life.Center;
            fukuda.lifeCount = hero.lifeCount;
            fukuda.gold.Center = hero.gold.Center;
        }


        public override void Load()
        {
            XNACS1Base.World.SetWorldCoordinate(new Vector2(0, 0), 200);
            XNACS1Base.World.SetBackgroundTexture("bg2");
            // Marker rectangle, 500 wide, with the "empty" texture; update moves it ahead of the
            // hero and uses its left edge to decide when to shift it again.
            background = new XNACS1Rectangle(new Vector2((float)(XNACS1Base.World.WorldMax.X * 1.25), XNACS1Base.World.WorldMax.Y / 2), maxX / 2, XNACS1Base.World.WorldMax.Y, "empty");
            backtrack = 0;
            numOfBaddiesLeft = 5;
            fukuda.life.CenterY = XNACS1Base.World.WorldMax.Y - 5;
            fukuda.hp.CenterY = XNACS1Base.World.WorldMax.Y - 15; 
            fukuda.gold.CenterY = XNACS1Base.World.WorldMax.Y - 25;
            fukuda.angel.AddToAutoDrawSet();
            fukuda.hp.AddToAutoDrawSet();
            fukuda.gold.AddToAutoDrawSet();
            fukuda.life.AddToAutoDrawSet();
            fukuda.CenterX = 0;
            fukuda.CenterY = 7.5f;
            fukuda.Visible = true;
            fukuda.AddToAutoDrawSet();
            fukuda.ShouldTravel = true;
            view = new Camera(new Vector2(XNACS1Base.World.WorldMax.X / 2, XNACS1Base.World.WorldMax.Y / 2), 200);
            XNACS1Base.PlayBackgroundAudio("Level1", 0.8f);
            playingMusic = false;
            levelFailed = false;
            // Hidden rectangle that starts with the hero's velocity and is passed to the hero's
            // Update each frame as its velocity holder.
            mVelocity = new XNACS1Rectangle(new Vector2(0, 0), new Vector2(2, 2), 2f, "");
            mVelocity.Velocity = fukuda.Velocity;
            mVelocity.Visible = false;
            mFriction = 1f;
            bun = new Buns(new Vector2(fukuda.CenterX, fukuda.CenterY + fukuda.Radius), 4);


            bombSet = new BombSet();
            // Six bombs, all starting at (100, 200). updateBombs hands bomb i the baddie at index
            // i of bad1Set, and six Baddie1 are added below, so keep the two counts aligned when
            // changing either.
            for (int i = 0; i < 6; i++)
            {
                bombSet.add(new Bombs(new Vector2(100, 200), 4));
            }
            bad1Set = new BaddieSet1();
            bad1Set.add(new Baddie1(new Vector2(120, 7.5f)));
            bad1Set.add(new Baddie1(new Vector2(456, 7.5f)));
            bad1Set.add(new Baddie1(new Vector2(215, 7.5f)));
            bad1Set.add(new Baddie1(new Vector2(930, 7.5f)));
            bad1Set.add(new Baddie1(new Vector2(60, 45f)));
            bad1Set.add(new Baddie1(new Vector2(688, 83f)));

            BladeSet = new SolidRectSet();
             
            // i from 1 to 4 gives blades at (40,20), (80,40), (120,60) and (160,80), a rising
            // staircase.
            for (int i = 1; i <= kNumBlades; ++i)
            {
                BladeSet.add(new Blades(new Vector2(i * 40, i * 20)));
            }

            // i from 0 to 2 gives three size-25 blades at x 320, 370 and 420, all at height 30.
            for (int i = 0; i <= kNumBlades - 2; ++i)
            {   
                BladeSet.add(new Blades(new Vector2((i * 50) + 320, 30), 25));
            }

            // i from 0 to 3 gives four size-40 blades from (510,30) up to (630,90), stepping 40
            // right and 20 up.
            for (int i = 0; i <= kNumBlades - 1; ++i)
            {
                BladeSet.add(new Blades(new Vector2(510 + (i * 40), (20 * i) + 30), 40));
            }

            // Counts down, so the blades are added at (710,75), (670,55) and (630,35).
            for (int i = 2; i >= 0; --i)
            {
                BladeSet.add(new Blades(new Vector2(630 + (i * 40), (20 * i) + 35), 45));
            }
            
            BladeSet.add(new Blades(new Vector2(850, 15), 40));
            BladeSet.add(new Blades(new Vector2(850, 65), 40));
            BladeSet.add(new Blades(new Vector2(900, 35), 25));
            BladeSet.add(new Blades(new Vector2(940, 60), 25));
            // This platform holds the Oni spirit, which is created just above it at (975,92).
            oniPlatform = new Blades(new Vector2(975, 80), 50);
            // Bamboo ground strip centered at x 0 with width maxX * 2 (2000), so it reaches as far
            // as maxX on the right.
            BladeSet.add(new Blades(new Vector2(0, 1), maxX * 2, 8, "bamboo"));
            BladeSet.add(oniPlatform);
             

            mbSet = new MovingBladeSet();

            Traps = new LeafTrapSet();
            Traps.add(new Leaf(new Vector2(340.6f, 10)));
            Traps.add(new Leaf(new Vector2(538.5f, 60.5f)));
            Traps.add(new Leaf(new Vector2(830.3f, 10.5f)));
            badExtraSet = new BaddieExtraSet();
            badExtraSet.add(new BaddieExtra(new Vector2(50, 8)));
            badExtraSet.add(new BaddieExtra(new Vector2(360, 37)));
            badExtraSet.add(new BaddieExtra(new Vector2(581, 77)));
            badExtraSet.add(new BaddieExtra(new Vector2(835, 72)));
            mGold = new Gold(new Vector2(160, 85));
            mGold1 = new Gold(new Vector2(630, 95));
            mGold2 = new Gold(new Vector2(845, 20));
            mGold3 = new Gold(new Vector2(420, 35));
            mGold4 = new Gold(new Vector2(932, 65));
            oni = new Oni(new Vector2(975, 92));

            base.Load();
        }

        public override void Unload()
        { 
            XNACS1Base.World.RemoveAllFromDrawSet();
            isLoaded = false;
        }

        public override void update()
        { 
            // Gameplay runs only while the hero has lives. Blades update first, then bombs,
            // baddies, extras, the bun (steered by the right stick), traps, the Oni and each coin.
            if (fukuda.lifeCount > 0)
            {
                BladeSet.Update(fukuda, bun, bad1Set, bombSet);
                bombSet.updateBombs(fukuda, bad1Set);
                bad1Set.updateBaddie(fukuda, bombSet,bun);
                badExtraSet.updateBaddieExtra(fukuda,bun);
                bun.UpdateBun(fukuda, BladeSet, XNACS1Base.GamePad.ThumbSticks.Right.X);
                Traps.updateLeafSet(fukuda);
                oni.update(fukuda);
                mGold.UpdateGold(fukuda);
                mGold1.UpdateGold(fukuda);
                mGold2.UpdateGold(fukuda);
                mGold3.UpdateGold(fukuda);
                mGold4.UpdateGold(fukuda);
 
                // While touching the Oni, the hero is snapped to (960,85), unrotated, set airborne
                // and stopped from travelling. Its own Update is skipped, so stick input has no
                // effect. The Oni music starts only once.
                if (oni.Collided(fukuda))
                { 
                    if (playingMusic == false)
                    {
                        XNACS1Base.PlayBackgroundAudio("Oni", 0.6f);
                        playingMusic = true;
                    }
                    fukuda.Center = new Vector2(960, 85);
                    fukuda.RotateAngle = 0;
                    fukuda.setAir();
                    fukuda.ShouldTravel = false;
                }
                else
                {
                    fukuda.Update(mVelocity, mFriction, XNACS1Base.GamePad.ThumbSticks.Left.X, BladeSet, mbSet);
                }

                if (playingMusic == true && XNACS1Base.GamePad.ButtonAClicked())
                {
                    isCompleted = true;
                }

                // The camera follows only when the hero is beyond 0.6 of the world width, beyond
                // backtrack, and before maxX minus 0.4 of the width. With a 200-wide world that
                // window is x 120 to 920.
                if(fukuda.CenterX > XNACS1Base.World.WorldDimension.X * 0.6 && fukuda.CenterX > backtrack && fukuda.CenterX < maxX - XNACS1Base.World.WorldDimension.X * 0.4)
                { 
                    view.KeepPointInSafeZone(fukuda.Center);
                    // When the hero passes three quarters of the marker's width from its left
                    // edge, the marker is recentered 125 ahead of the hero. Example: a left edge
                    // at 0 gives a threshold of 375; a hero at 380 moves the center to 505, so the
                    // next threshold is 630.
                    if (fukuda.CenterX > background.Width * 0.75 + background.LowerLeft.X)
                    {
                        background.CenterX = (float)(fukuda.CenterX + background.Width * 0.25);
                        backtrack = fukuda.Center.X;
                    }
                } 
            }
         
            else
            {
                // With no lives left, Unload clears the draw set on every such frame. If gameOver
                // reports true, the camera is moved near the world's lower-left and the hero is
                // reset and made vulnerable.
                Unload();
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
    /// Keeps the bombs in a list; remove also takes the bomb out of the draw set.
    /// </summary>
    class BombSet
    {
        private List<Bombs> solidBomb;

        public BombSet()
        {
            solidBomb = new List<Bombs>();    
        }

        public void add(Bombs a)
        {
            solidBomb.Add(a);
        }

        public void remove(Bombs a)
        {
            a.RemoveFromAutoDrawSet();
            solidBomb.Remove(a);
        }

        public int getSize()
        {
            return solidBomb.Count;
        }

        public Bombs getIndexOf(int i)
        {
            return solidBomb[i];
        }
         
        /// <summary>
        /// Calls each bomb's updateBomb with the hero and the baddie at the same index in villian.
        /// </summary>
        public void updateBombs(Hero hero,BaddieSet1 villian)
        {
            for (int i = 0; i < solidBomb.Count; i++)
            {
                solidBomb[i].updateBomb(hero,villian.getIndexOf(i));
            }
        }
    } 
} 
