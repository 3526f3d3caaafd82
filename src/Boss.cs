/*
 * A boss that walks the ground firing fireballs, then jumps to one of three fixed platforms and
 * summons a minion there. Platform 1 gives a Baddie1 with bombs, platform 2 a Baddie2 with fire,
 * and platform 3 a BaddieExtra. Each frame, update dispatches on mCurrentState, then lets
 * ninja-star hits shrink a life bar. Once the bar's width goes below zero it enters dead and
 * returns true. Otherwise it updates each live minion and knocks any minion the star hits across
 * the screen. The bad1Dead/bad2Dead/bad3Dead flags mean a slot holds no minion, and a platform
 * state spawns its minion only while its flag is true. bossPosition sets the right edge of the
 * ground walk.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Boss : Characters
    {
        protected enum bossState
        {
            groundState,
            platform1,
            platform2,
            platform3,
            dead
        }

        private bossState mCurrentState;
        private Baddie1 bad1;
        private Baddie2 bad2;
        private BaddieExtra bad3;
        public Boolean bad1Dead, bad2Dead, bad3Dead;
        XNACS1Rectangle bossLifeBar, bossName;
        private Fire bad2Fire;
        private Bombs bad1Bomb;
        /// <summary>
        /// lifePoints is taken off the 40-wide bar per star hit, so the bar reaches 0 after about
        /// 100 hits. Defeat needs a width below 0, so float rounding can move the exact hit count
        /// by one.
        /// </summary>
        private float shootFireBall, switchStateCounter, lifePoints = 0.4f, groundCounter, randomPlatform;
        /// <summary>
        /// The ground patrol turns back once X passes this value. It is set only through
        /// bossPosition.
        /// </summary>
        Vector2 initialPosition;
        //constructor
        public Boss()
        {
            randomPlatform = 0;
            Texture = "BorgL";
            Radius = 12;
            shootFireBall = 80;
            switchStateCounter = 300;
            groundCounter = 50;
            ShouldTravel = false;
            Visible = true;
            mCurrentState = bossState.groundState;
            Velocity = new Vector2(-1, 0);
            // Starting every slot as empty makes the first visit to each platform spawn its
            // minion.
            bad1Dead = true;
            bad2Dead = true;
            bad3Dead = true;
            //boss lifebar
            bossLifeBar = new XNACS1Rectangle(new Vector2(179, 110), 40, 4);
            // A zero-size rectangle at the bar's position, used only to draw the label text.
            bossName = new XNACS1Rectangle(new Vector2(179, 110), 0, 0, " ");
            bossName.LabelColor = Color.Yellow;
            bossName.Label = "\n M68000 LifeBar";
            bossLifeBar.Color = Color.Yellow;
        }
        //set boss position
        public void bossPosition(Vector2 position)
        {
            initialPosition = position;
        }
        ////AI
        public void onGround(Hero fukuda, Fire fireBall)
        {
            ShouldTravel = true;
            patrol();
            switchTexture();
            checkCollision(fukuda);
            //counter to switch state
            if (switchStateCounter < 0.5)
            {
                switchStateCounter = 300;
                randomPlatform = XNACS1Base.RandomFloat(0, 1);
                if (randomPlatform > 0.75f)
                {
                    mCurrentState = bossState.platform1;
                    return;
                }
                else if ((randomPlatform < 0.75f) && (randomPlatform > 0.35f))
                {
                    mCurrentState = bossState.platform2;
                    return;
                }
                else if (randomPlatform < 0.35f)
                {
                    mCurrentState = bossState.platform3;
                    return;
                }
            }
            if (0.5 > shootFireBall)
            {
                // fireNow's return value becomes the next countdown, so the fire rate is set by
                // the Fire object.
                shootFireBall = fireBall.fireNow(this);
            }
            switchStateCounter--;
            shootFireBall--;
        }




        public void onPlatform1(ref StarWeapon ninjaStar)
        {
            ShouldTravel = false;
            Texture = "BorgR";
            // The boss stands at a fixed spot while on this platform, whatever its ground position
            // was.
            Center = new Vector2(25, 77);
            if (bad1Dead)
            {
                // Spawns at half the world width, at Y 8, with its own bomb starting at the
                // minion's centre.
                bad1 = new Baddie1(new Vector2(XNACS1Base.World.WorldDimension.X / 2, 8));
                XNACS1Base.PlayACue("teleport");
                bad1Bomb = new Bombs(bad1.Center, 4);
                bad1Dead = false;
            }
            // A minion knocked outside the world bounds frees the slot and recalls the star. The
            // next frame on this platform then spawns a new minion.
            if (bad1 != null && (bad1.CenterX < XNACS1Base.World.WorldMin.X || bad1.CenterX > XNACS1Base.World.WorldMax.X))
            {
                bad1Dead = true;
                ninjaStar.setRetrieve();
            }

            // The test runs before the decrement, so 50 means the boss drops back to the ground on
            // the 51st platform frame. It lands at a random X between 30 and 150 and at Y 14.
            if (groundCounter < 0.5f)
            {
                groundCounter = 50;
                CenterX = XNACS1Base.RandomFloat(30, 150);
                CenterY = 14;
                mCurrentState = bossState.groundState;
            }
            else
            {
                groundCounter--;
            }
        }


        public void onPlatform2(ref StarWeapon ninjaStar)
        {
            ShouldTravel = false;
            Center = new Vector2(98, 96.5f);
            if (bad2Dead)
            {
                // Platform 2 spawns at a quarter of the world width and gives the minion a Fire
                // instead of bombs.
                bad2 = new Baddie2(new Vector2(XNACS1Base.World.WorldDimension.X / 4, 8));
                XNACS1Base.PlayACue("teleport");
                bad2Fire = new Fire(bad2.Center);
                bad2Dead = false;
            }
            if (bad2 != null && (bad2.CenterX < XNACS1Base.World.WorldMin.X || bad2.CenterX > XNACS1Base.World.WorldMax.X))
            {
                bad2Dead = true;
                ninjaStar.setRetrieve();
            }
            if (groundCounter < 0.5f)
            {
                groundCounter = 50;
                CenterX = XNACS1Base.RandomFloat(30, 150);
                CenterY = 14;
                mCurrentState = bossState.groundState;
            }
            else
            {
                groundCounter--;
            }
        }


        public void onPlatform3(ref StarWeapon ninjaStar)
        {
            ShouldTravel = false;
            Texture = "BorgL";
            Center = new Vector2(175, 77);
            if (bad3Dead)
            {
                // Platform 3 spawns at a sixth of the world width. This minion carries no weapon
                // object.
                bad3 = new BaddieExtra(new Vector2(XNACS1Base.World.WorldDimension.X / 6, 8));
                XNACS1Base.PlayACue("teleport");
                bad3Dead = false;
            }
            if (bad3 != null && (bad3.CenterX < XNACS1Base.World.WorldMin.X || bad3.CenterX > XNACS1Base.World.WorldMax.X))
            {
                bad3Dead = true;
                ninjaStar.setRetrieve();
            }
            if (groundCounter < 0.5f)
            {
                CenterX = XNACS1Base.RandomFloat(30, 150);
                CenterY = 14;
                groundCounter = 50;
                mCurrentState = bossState.groundState;
            }
            else
            {
                groundCounter--;
            }
        }
        #region Switching/ManipulatingStates
        public void switchTexture()
        {
            if (Velocity.X > 0)
            {
                Texture = "BorgR";
            }
            else if (Velocity.X < 0)
            {
                Texture = "BorgL";
            }
        }
        public void patrol()
        {
            // The walk is bounded by initialPosition.X on the right and by X 25 on the left.
            if (Center.X > initialPosition.X)
            {
                Velocity = -Velocity;
            }
            else if (Center.X < 25)
            {
                Velocity = -Velocity;
            }
        }
        public void checkCollision(Hero hero)
        {
            // Same contact damage and knock-back as the enemies: one HP, a 3-radius push to the
            // hero's side or 4 radii right when neither side applies, and invincibility to stop
            // repeat hits.
            if (hero.invincible == false)
            {
                if (Collided(hero))
                {
                    {
                        hero.hpCount--;
                        XNACS1Base.PlayACue("hit");
                        if (LeftOf(hero) && Collided(hero))
                        {
                            hero.CenterX = hero.CenterX + hero.Radius * 3;
                            hero.invincible = true;
                            XNACS1Base.PlayACue("hit");
                            hero.setAir();
                        }
                        else if (RightOf(hero) && Collided(hero))
                        {
                            hero.CenterX = hero.CenterX - hero.Radius * 3;
                            hero.invincible = true;
                            XNACS1Base.PlayACue("hit");
                            hero.setAir();
                        }
                        else
                        {
                            hero.CenterX = hero.CenterX + hero.Radius * 4;
                            hero.invincible = true;
                            XNACS1Base.PlayACue("hit");
                            hero.setAir();
                        }
                    }
                }
            }
        }

        public void bossDead(StarWeapon ninjaStar)
        {
            // In the dead state the boss and every live minion slide right at 4.5 per frame. A
            // minion that leaves the world is parked at X −100 with no velocity.
            if (bad1Dead == false)
            {
                bad1.VelocityX = 4.5f;
                bad1.ShouldTravel = true;
                if (bad1.CenterX < XNACS1Base.World.WorldMin.X || bad1.CenterX > XNACS1Base.World.WorldMax.X)
                {
                    bad1.VelocityX = 0;
                    bad1.CenterX = -100;
                }
            }
            if (bad2Dead == false)
            {
                bad2.VelocityX = 4.5f;
                bad2.ShouldTravel = true;
                if (bad2.CenterX < XNACS1Base.World.WorldMin.X || bad2.CenterX > XNACS1Base.World.WorldMax.X)
                {
                    bad2.VelocityX = 0;
                    bad2.CenterX = -100;
                }
            }
            if (bad3Dead == false)
            {
                bad3.VelocityX = 4.5f;
                bad3.ShouldTravel = true;
                if (bad3.CenterX < XNACS1Base.World.WorldMin.X || bad3.CenterX > XNACS1Base.World.WorldMax.X)
                {
                    bad3.VelocityX = 0;
                    bad3.CenterX = -100;
                }
            }
            VelocityX = 4.5f;
            ShouldTravel = true;
        }
        #endregion
        //update
        public Boolean update(Hero fukuda, Fire fireBall, StarWeapon ninjaStar)
        {
            switch (mCurrentState)
            {
                case bossState.groundState:
                    {
                        onGround(fukuda, fireBall);
                        break;
                    }
                case bossState.platform1:
                    {
                        onPlatform1(ref ninjaStar);
                        break;
                    }
                case bossState.platform2:
                    {
                        onPlatform2(ref ninjaStar);
                        break;
                    }
                case bossState.platform3:
                    {
                        onPlatform3(ref ninjaStar);
                        break;
                    }
                case bossState.dead:
                    {
                        bossDead(ninjaStar);
                        break;
                    }
            }// end of switch

            //check ninjaStar collision
            if (ninjaStar.Visible)
            {
                // Each hit trims 0.4 off the width and moves the centre 0.2 right. The right edge,
                // centre + width/2, stays where it is, so the bar shrinks from the left.
                if (Collided(ninjaStar))
                {
                    bossLifeBar.Width -= lifePoints;
                    bossLifeBar.CenterX += lifePoints / 2;
                    ninjaStar.setRetrieve();
                    XNACS1Base.PlayACue("bosshit");
                }
            }
            if (bossLifeBar.Width < 0)
            {
                // Returning here skips the minion updates for this frame. Later calls run bossDead
                // through the switch.
                mCurrentState = bossState.dead;
                return true;
            }
            //baddie update
            if (bad1Dead == false)
            {
                // The bombs are updated before the minion, and the minion uses its star update
                // overload.
                bad1Bomb.updateBomb(fukuda, bad1);
                bad1.update(fukuda, bad1Bomb, ninjaStar);
                if (ninjaStar.Visible && bad1.Collided(ninjaStar))
                {
                    XNACS1Base.PlayACue("baddieRun");
                    // A hit launches the minion at 1.5 times the star's X velocity. Once it is
                    // outside the world bounds, the matching platform method frees its slot.
                    bad1.VelocityX = ninjaStar.VelocityX * 1.5f;
                    bad1.ShouldTravel = true;
                    ninjaStar.setRetrieve();
                    if (bad1.CenterX < XNACS1Base.World.WorldMin.X || bad1.CenterX > XNACS1Base.World.WorldMax.X)
                    {
                        bad1.VelocityX = 0;
                        bad1.CenterX = -100;
                    }
                }
            }
            if (bad2Dead == false)
            {
                bad2Fire.updateFire(fukuda, bad2);
                bad2.update(fukuda, bad2Fire, ninjaStar);
                if (ninjaStar.Visible && bad2.Collided(ninjaStar))
                {
                    XNACS1Base.PlayACue("baddieRun");
                    bad2.VelocityX = ninjaStar.VelocityX * 1.5f;
                    bad2.ShouldTravel = true;
                    ninjaStar.setRetrieve();
                    if (bad2.CenterX < XNACS1Base.World.WorldMin.X || bad2.CenterX > XNACS1Base.World.WorldMax.X)
                    {
                        bad2.VelocityX = 0;
                        bad2.CenterX = -100;
                    }

                }
            }
            if (bad3Dead == false)
            {
                // This minion takes only the hero and the star, since it has no weapon object.
                bad3.Update(fukuda, ninjaStar);
                if (ninjaStar.Visible && bad3.Collided(ninjaStar))
                {
                    XNACS1Base.PlayACue("baddieRun");
                    bad3.VelocityX = ninjaStar.VelocityX * 1.5f;
                    bad3.ShouldTravel = true;
                    ninjaStar.setRetrieve();
                    if (bad3.CenterX < XNACS1Base.World.WorldMin.X || bad3.CenterX > XNACS1Base.World.WorldMax.X)
                    {
                        bad3.VelocityX = 0;
                        bad3.CenterX = -100;
                    }
                }
            }
            return false;
        }
    }
}
