/*
 * A patrolling enemy whose behaviour is a per-frame state machine. Each frame the game calls one
 * of three update overloads with the hero, a bomb and one weapon (dart, ninja star or bun), and it
 * dispatches on currentState to a patrol, sleep, chase or dead routine. Every patrol routine keeps
 * the enemy between its start X and 40 units to the right, hurts the hero on contact and counts
 * shotBomb down to fire the bomb. The weapon contact then moves currentState to sleep, dead or
 * chaseBun. Once gold has been generated, every update also moves the gold and pays the hero when
 * they touch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Baddie1 : SolidCircle
    {
        public enum baddieState
        {
            patrol,
            chaseHero,
            sleep,
            chaseBun,
            dead
        }
        private baddieState currentState;
        /// <summary>
        /// shotBomb counts patrol frames down to the next bomb and is reloaded from fireBombNow's
        /// return value. sleepTimer counts sleep frames and is put back to 400 on every patrol
        /// frame, so each sleep starts from 400.
        /// </summary>
        private float shotBomb, sleepTimer, chaseTimer;
        private Boolean sleepingBaddie;
        /// <summary>
        /// maxPatrol is the width of the patrol range, measured to the right of initialPosition.X.
        /// </summary>
        private int maxPatrol, dartHitCount;
        private Vector2 initialPosition;
        /// <summary>
        /// Stays null until goldGenerator succeeds, so the update overloads skip gold until then.
        /// </summary>
        private Gold baddiegold;
        private Boolean hasBeenToSleep;//used to double check sleep counted
        public Boolean counted;

        public Baddie1(Vector2 center)
        {
            // Starts patrolling to the right at 0.75 per frame. With shotBomb at 60 and the check
            // made before the decrement, the first bomb goes out on the 61st patrol frame.
            currentState = baddieState.patrol;
            Center = initialPosition = center;
            Velocity = new Vector2(0.75f, 0);
            Radius = 6;
            ShouldTravel = true;
            shotBomb = 60;
            Texture = "baddie1R";
            sleepTimer = 400;
            chaseTimer = 100;
            sleepingBaddie = false;
            maxPatrol = 40;
            hasBeenToSleep = false;
            counted = false;
            dartHitCount = 0;
        }
        public Boolean baddieSleepCounted()
        {
            return hasBeenToSleep;
        }
        //gold gen
        public void goldGenerator()
        {
            // Gold spawns about 60% of the time. A later successful call replaces any earlier
            // gold.
            if (XNACS1Base.RandomFloat(0, 1) >= 0.4f)
            {
                baddiegold = new Gold(Center);
            }
        }
        //count set values
        public Boolean returnCounted()
        {
            return this.counted;
        }
        public void setCounted(Boolean sc)
        {
            counted = sc;
        }
        #region Chase bun
        //chasing state
        public void chasingBun(Buns bun, Hero hero, Bombs bomb)
        {
            // Travel is off here, so the only movement is the 0.75 step made by hand below.
            ShouldTravel = false;
            switchTexture();
            checkCollision(hero);
            bunCollide(bun);
            //if reach left moving edge go back to patrol state
            if (Center.X < initialPosition.X || (Center.X > initialPosition.X + maxPatrol))
            {
                currentState = baddieState.patrol;
            }
            else
            {//otherwise continue chasing bun
                if (bun.Visible && Collided(bun))
                {
                    // Touching a visible bun puts the enemy to sleep for 400 frames and marks the
                    // sleep as counted. It also sends the bun back In and hides the bomb by
                    // dropping it from auto-draw and parking it at Y 200 above the enemy.
                    sleepTimer = 400;
                    currentState = baddieState.sleep;
                    sleepingBaddie = true;
                    hasBeenToSleep = true;
                    XNACS1Base.PlayACue("snore");
                    bun.mCurrentBunState = Buns.BunState.In;
                    bomb.RemoveFromAutoDrawSet();
                    bomb.CenterX = Center.X;
                    bomb.CenterY = 200;
                }
                else if (bun.Center.X > Center.X)
                {
                    CenterX += 0.75f;
                }
                else if (bun.Center.X <= Center.X)
                {
                    CenterX -= 0.75f;
                }
            }
        }
        //check bun dist
        public Boolean checkDistance(XNACS1Circle obj)
        {
            // Returns true only when obj lies ahead in the direction of travel and is less than 40
            // X units away. For example, with Center.X 50 and VelocityX +0.75, an object at 80
            // gives 30, which is true. An object at 20 gives −30, which is false. A zero velocity
            // or a zero gap is always false.
            float disDiff = obj.Center.X - Center.X;
            if (((disDiff < 0) && (Velocity.X < 0)) || ((disDiff > 0) && (Velocity.X > 0)))
            {
                if (Math.Abs(disDiff) < 40)
                {
                    return true;
                }
            }
            return false;
        }

        //baddie collide with bun
        public void bunCollide(Buns bun)
        {
            if (Collided(bun))
            {
                // Stops the bun's horizontal motion while it overlaps the enemy, so it can't pass
                // through.
                bun.VelocityX = 0;
            }
        }
        #endregion

        //patrolling state
        public void patrolling(Hero hero, Buns bun, Bombs bomb)
        {
            // Keeps the patrol defaults topped up each frame, so sleep and chase always start from
            // their full timers.
            bunCollide(bun);
            ShouldTravel = true;
            chaseTimer = 100;
            sleepTimer = 400;
            checkCollision(hero);
            patrolRoute();
            switchTexture();
            //if bun on sight - chase mode
            float bunY = bun.Center.Y - Center.Y;
            // The bun must also be within 4 Y units, which means roughly the same floor. Returning
            // skips the bomb countdown for this frame.
            if (bun.Visible && checkDistance(bun) && Math.Abs(bunY) < 4)
            {
                currentState = baddieState.chaseBun;
                return;
            }
            else
            {//else fire bomb
                // Fires when the counter falls below 0.5, which is in effect 0.
                if (0.5 > shotBomb)
                {
                    shotBomb = bomb.fireBombNow(this);
                }
            }
            shotBomb--;//bomb counter
        }
        //check Hero Collision
        public void checkCollision(Hero hero)
        {
            // Damage is applied only while the hero is not invincible. Setting invincible after
            // one hit keeps the same overlap from taking more HP on the following frames.
            if (hero.invincible == false)
            {
                if (Collided(hero))
                {
                    {
                        hero.hpCount--;
                        XNACS1Base.PlayACue("hit");
                        // Pushes the hero 3 radii away on the side the hero is on. When the hero
                        // is neither left nor right of the enemy, the push is 4 radii to the
                        // right. The "hit" cue plays twice per hit.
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
        //start of SleepingMech
        public void sleeping()
        {
            ShouldTravel = false;
            sleepingBaddie = true;
            Texture = "sleepBaddie1";
            // The test runs before the decrement, so a sleep starting at 400 wakes on the 401st
            // call.
            if (sleepTimer == 0)
            {
                currentState = baddieState.patrol;
                sleepingBaddie = false;
            }
            sleepTimer--;
        }
        //end of SleepingMech


        //switching on direction of patrol
        public void switchTexture()
        {
            // A zero X velocity keeps the current texture.
            if (Velocity.X > 0)
            {
                Texture = "baddie1R";
            }
            else if (Velocity.X < 0)
            {
                Texture = "baddie1L";
            }
        }
        //end of SwitchMech
        #region PatrollingState
        //the patrolRoute mech

        public void patrolRoute()
        {
            // Reverses only while still heading outward. An enemy already past an edge and turning
            // back isn't flipped again on the next frame.
            if (Center.X > initialPosition.X + maxPatrol)
            {
                if (Velocity.X > 0)
                {
                    Velocity = -Velocity;
                }
            }
            else if (Center.X < initialPosition.X)
            {
                if (Velocity.X < 0)
                {
                    Velocity = -Velocity;
                }
            }
        }
        //sleepDart collide
        public void patrolling(Hero hero, Darts dart, Bombs bomb)
        {
            // Same patrol as the bun version, except a dart hit replaces the chase check.
            ShouldTravel = true;
            chaseTimer = 100;
            sleepTimer = 400;
            checkCollision(hero);
            patrolRoute();
            switchTexture();
            //if hit by sleepDart
            if (checkDartStatus(hero, dart)) { return; }
            else
            {
                if (0.5 > shotBomb)
                {
                    shotBomb = bomb.fireBombNow(this);
                }
            }
            shotBomb--;
        }
        //check dartstatus
        public Boolean checkDartStatus(Hero hero, Darts sleepDart)
        {
            // The dart must be visible, and the enemy must not be touching the hero in the same
            // frame. Only currentState changes here; hasBeenToSleep is set only by the bun path.
            if (Collided(sleepDart) && !(Collided(hero)) && sleepDart.Visible)
            {
                XNACS1Base.PlayACue("snore");
                currentState = baddieState.sleep;
                sleepDart.mCurrentDartState = Darts.DartState.Stable;
                return true;
            }
            return false;
        }

        public void deadState(ref StarWeapon ninjaStar)
        { }

        #endregion

        /// <summary>
        /// Lets outside code force the dead state.
        /// </summary>
        public void setState()
        {
            currentState = baddieState.dead;
        }

        #region deadState
        public void patrolling(Hero hero, StarWeapon ninjaStar, Bombs bomb)
        {
            ShouldTravel = true;
            chaseTimer = 100;
            sleepTimer = 400;
            checkCollision(hero);
            patrolRoute();
            switchTexture();
            //if hit by ninjaStar
            if (Collided(ninjaStar) && ninjaStar.Visible == true)
            {
                currentState = baddieState.dead;
                return;
            }
            else
            {
                if (0.5 > shotBomb)
                {
                    shotBomb = bomb.fireBombNow(this);
                }
            }
            shotBomb--;
        }
        #endregion
        //all update functions
        public void update(Hero hero, Bombs bomb, Darts dart)
        {
            // The dart overload handles only the patrol and sleep states.
            switch (currentState)
            {
                case baddieState.patrol:
                    patrolling(hero, dart, bomb);
                    break;
                case baddieState.sleep:
                    sleeping();
                    break;
            }
            // goldIncrease is called on every frame the hero overlaps the gold.
            if (baddiegold != null)
            {
                baddiegold.UpdateGold(hero);
                if (hero.Collided(baddiegold))
                {
                    hero.goldIncrease();
                }
            }
        }
        public void update(Hero hero, Bombs bomb, StarWeapon ninjaStar)
        {
            switch (currentState)
            {
                case baddieState.patrol:
                    patrolling(hero, ninjaStar, bomb);
                    break;
                case baddieState.sleep:
                    sleeping();
                    break;
                // Only the star overload routes the dead state.
                case baddieState.dead:
                    deadState(ref ninjaStar);
                    break;
            }
            if (baddiegold != null)
            {
                baddiegold.UpdateGold(hero);
                if (hero.Collided(baddiegold))
                {
                    hero.goldIncrease();
                }
            }
        }
        //bun call
        public void update(Hero hero, Bombs bomb, Buns sleepBuns)
        {
            switch (currentState)
            {
                case baddieState.patrol:
                    patrolling(hero, sleepBuns, bomb);
                    break;
                case baddieState.sleep:
                    sleeping();
                    break;
                // Only the bun overload reaches chaseBun.
                case baddieState.chaseBun:
                    chasingBun(sleepBuns, hero, bomb);
                    break;
            }
            if (baddiegold != null)
            {
                baddiegold.UpdateGold(hero);
                if (hero.Collided(baddiegold))
                {
                    hero.goldIncrease();
                }
            }
        }
    }

}
