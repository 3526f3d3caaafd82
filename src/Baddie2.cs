/*
 * Drives one enemy through a small state machine. It patrols a fixed span from its spawn point,
 * chases a hero who is ahead of it at the same height, falls asleep when a sleep dart hits it, and
 * is knocked away when a ninja star hits it. Each frame the owning level calls one of two update
 * overloads: the dart one covers patrol, chase and sleep, and the star one covers patrol and dead.
 * Patrol also counts down a fire-ball timer, and both updates handle an optional gold drop.
 */
using Microsoft.Xna.Framework;
using System;
using XNACS1Lib;
using static XNACS1Lib.XNACS1Base;

namespace BRIVIRIO
{
   class Baddie2 : SolidCircle
    {
        /// <summary>
        /// Set true only while in the sleep state; patrolState checks it before it allows a chase.
        /// </summary>
        public Boolean sleepingBaddie;
        /// <summary>
        /// Counts sleep frames down from 400. Patrol and chase reset it to 400 on every frame, so
        /// each nap starts from the full count.
        /// </summary>
        private float sleepTimer;
        /// <summary>
        /// Zeroed in the constructor and again on waking; nothing in this class increments it.
        /// </summary>
        public int dartHitCount;
        /// <summary>
        /// Width of the patrol span in world units, measured rightward from initialPosition.X.
        /// </summary>
        private int maxPatrol;
        private Vector2 initialPosition;
        public enum baddieState
        {
            patrol,
            chaseHero,
            sleep,
            dead
        }
        /// <summary>
        /// Frames until the next fire-ball attempt. It drops by one on each patrol frame and is
        /// refilled from fireBall.fireNow or a random 50 to 100 once it falls below 0.5.
        /// </summary>
        private float shootFireBall = 60;
        private baddieState currentState;
        /// <summary>
        /// Stays null unless goldGenerator created a drop; both update overloads skip gold handling
        /// while it is null.
        /// </summary>
        private Gold baddiegold;
        /// <summary>
        /// Kept for callers through returnCounted and setCounted; the class itself only clears it,
        /// in the constructor.
        /// </summary>
        private bool counted;
        /// <summary>
        /// Latches true on the first sleep frame and is never cleared here.
        /// </summary>
        private bool hasBeenToSleep;

        public void goldGenerator()
        {
            // Creates gold at the current center only when RandomFloat(0, 1) returns at least 0.2;
            // otherwise baddiegold is left as it was.
            if (RandomFloat(0, 1) >= 0.2f)
            {
                baddiegold = new Gold(Center);
            }
        }
        public bool returnCounted()
        {
            return counted;
        }
        public bool baddieSleepCounted()
        {
            return hasBeenToSleep;
        }
        public void setCounted(bool sc)
        {
            counted = sc;
        }

        public Baddie2(Vector2 position) : base()
        {
            currentState = baddieState.patrol;
            // initialPosition anchors the patrol span, so the span always starts at the spawn x.
            Center = initialPosition = position;
            Velocity = new Vector2(1, 0);
            Radius = 6;
            Texture = "baddie2R";
            maxPatrol = 40;
            sleepingBaddie = false;
            sleepTimer = 400;
            dartHitCount = 0;
            shootFireBall = 60;
            counted = false;
            hasBeenToSleep = false;
        }
        public bool checkDartStatus(Hero hero, Darts sleepDart)
        {
            // The dart counts only while it is visible, and a dart that overlaps the hero as well
            // as the baddie is ignored.
            if (Collided(sleepDart) && !Collided(hero) && sleepDart.Visible)
            {
                PlayACue("snore");
                currentState = baddieState.sleep;
                sleepDart.mCurrentDartState = Darts.DartState.Stable;
                // Callers return as soon as this is true, so the sleep state first runs on the
                // next update.
                return true;
            }

            return false;
        }

        public void sleepState(Hero hero, Darts sleepDart)
        {

            // Travel is turned off so the baddie stays where it fell asleep.
            ShouldTravel = false;
            sleepingBaddie = true;
            Texture = "sleepBaddie2";
            hasBeenToSleep = true;

            // Wakes when the timer is exactly 0. Starting from 400 and losing 1 per call, that
            // happens on the 401st sleep frame; the timer is then refilled and patrol resumes.
            if (sleepTimer == 0)
            {
                sleepTimer = 400;
                currentState = baddieState.patrol;
                sleepingBaddie = false;
                dartHitCount = 0;
            }
            else
            {
                sleepTimer--;
            }

        }
        public void patrolState(Hero hero, Darts sleepDart, Fire fireBall)
        {
            ShouldTravel = true;
            // Keeps the nap length full while awake, so the next dart hit sleeps for the whole
            // count.
            sleepTimer = 400;
            patrolRoute();
            switchTexture();
            float yDifference = hero.Center.Y - Center.Y;
            // A dart hit ends the frame at once, so the chase check, the fire-ball countdown and
            // contact damage are all skipped.
            if (checkDartStatus(hero, sleepDart))
            {
                return;
            }
            // If the hero is ahead, within range and at almost the same height, the baddie starts
            // chasing him.
            if (checkDistance(hero) && sleepingBaddie == false)
            {
                // Example: a height gap of 0.8 starts the chase, and a gap of 1.2 does not.
                if (Math.Abs(yDifference) < 1)
                {
                    currentState = baddieState.chaseHero;
                    return;
                }
            }
            // Fires only once the countdown is below 0.5 and the hero is within one world width
            // horizontally. A farther hero just re-arms the countdown at a random 50 to 100
            // without firing.
            if (0.5 > shootFireBall)
            {
                if(Math.Abs(hero.CenterX - CenterX) < World.WorldDimension.X)
                {
                    shootFireBall = fireBall.fireNow(this);
                }
                else
                {
                    shootFireBall = RandomFloat(50, 100);
                }
               
            }
            // Runs even on the frame a new value was set, so a refill of 60 becomes 59 here.
            shootFireBall--;
            // Contact costs one hp and then sets invincible, so it applies once until invincible
            // is cleared again.
            if (hero.invincible == false && Collided(hero))
            {
                hero.hpCount--;
                PlayACue("hit");
                // Pushes the hero three radii away on its own side, and to the right when neither
                // LeftOf nor RightOf holds. Example: a hero of radius 2 at x 30, right of the
                // baddie, moves to x 36.
                if (LeftOf(hero) && Collided(hero))
                {
                    hero.CenterX = hero.CenterX + hero.Radius * 3;
                    hero.invincible = true;
                    PlayACue("hit");
                    hero.setAir();
                }
                else if (RightOf(hero) && Collided(hero))
                {
                    hero.CenterX = hero.CenterX - hero.Radius * 3;
                    hero.invincible = true;
                    PlayACue("hit");
                    hero.setAir();
                }
                else
                {
                    hero.CenterX = hero.CenterX + hero.Radius * 3;
                    hero.invincible = true;
                    PlayACue("hit");
                    hero.setAir();
                }

            }
            // A second dart check after contact; its result isn't needed because the method ends
            // here either way.
            checkDartStatus(hero, sleepDart);
        }
        public void chaseHeroState(Hero hero, Darts sleepDart)
        {
            // Travel is off while chasing; the code below moves the baddie by hand, 0.75 units per
            // update toward the hero.
            ShouldTravel = false;
            sleepTimer = 400;
            if (LeftOf(hero))
            {
                Texture = "baddie2R";
            }
            else if (RightOf(hero))
            {
                Texture = "baddie2L";
            }
            if (checkDartStatus(hero, sleepDart))
            {
                return;
            }

            // Leaving the patrol span ends the chase unless the baddie's y is exactly 7.5.
            // Example: a spawn at x 20 gives a span of 20 to 60, and at x 61 the baddie returns to
            // patrol, where patrolRoute turns it inward.
            if (Center.X < initialPosition.X || Center.X > initialPosition.X + maxPatrol)
            {
                if (Center.Y != 7.5f)
                {
                    currentState = baddieState.patrol;
                    return;
                }
            }

            if (hero.invincible == false && Collided(hero))
            {
                hero.hpCount--;
                PlayACue("hit");
                if (LeftOf(hero) && Collided(hero))
                {
                    hero.CenterX = hero.CenterX + hero.Radius * 3;
                    hero.invincible = true;
                    PlayACue("hit");
                    hero.setAir();
                }
                else if (RightOf(hero) && Collided(hero))
                {
                    hero.CenterX = hero.CenterX - hero.Radius * 3;
                    hero.invincible = true;
                    PlayACue("hit");
                    hero.setAir();
                }
                else
                {
                    // This fallback pushes four radii instead of three and plays a different cue.
                    hero.CenterX = hero.CenterX + hero.Radius * 4;
                    hero.invincible = true;
                    PlayACue("pop");
                    hero.setAir();
                }
            }
            // When the hero has the same x, the baddie steps left.
            if (hero.Center.X > Center.X)
            {
                CenterX += (0.75f);
            }
            else if (hero.Center.X <= Center.X)
            {
                CenterX -= (0.75f);
            }
        }
        public Boolean checkDistance(XNACS1Circle obj)
        {
            float xDifference = obj.Center.X - Center.X;
            // True only when obj is on the side the baddie is moving toward and less than 40 units
            // away. Example: a baddie at x 50 with VelocityX 1 gives true for a hero at 80 (+30)
            // and false for one at 40 (-10). With VelocityX 0 it is always false.
            if (xDifference < 0 && Velocity.X < 0 || xDifference > 0 && Velocity.X > 0)
            {
                if (Math.Abs(xDifference) < 40)
                {
                    return true;
                }
            }
            return false;
        }
        public void switchTexture()
        {
            if (Velocity.X > 0)
            {
                Texture = "baddie2R";
            }
            else if (Velocity.X < 0)
            {
                Texture = "baddie2L";
            }
        }
        public void patrolRoute()
        {
            // Reverses only when past a bound and still heading outward, so a baddie that is still
            // outside after the flip isn't flipped back on the next frame.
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

        /// <summary>
        /// Empty, so once dead nothing more acts on the baddie, and patrolRoute no longer bounds
        /// the knock-back velocity.
        /// </summary>
        public void deadState(Fire fireBomb, ref StarWeapon ninjaStar)
        {
        }

        public void patrolState(Hero hero, StarWeapon ninjaStar, Fire fireBall)
        {
            ShouldTravel = true;
            sleepTimer = 400;
            patrolRoute();
            switchTexture();

            // A visible star hit kills the baddie and throws it along the star's horizontal
            // direction at 1.5 times the star's x speed.
            if (ninjaStar.Visible && Collided(ninjaStar))
            {
                currentState = baddieState.dead;
                VelocityX = ninjaStar.VelocityX * 1.5f;
                return;
            }

            if (0.5 > shootFireBall)
            {
                if (Math.Abs(hero.CenterX - CenterX) < World.WorldDimension.X)
                {
                    shootFireBall = fireBall.fireNow(this);
                }
                else
                {
                    shootFireBall = RandomFloat(50, 100);
                }
            }
            shootFireBall--;
        }

        /// <summary>
        /// Star-based update: only patrol and dead have cases here.
        /// </summary>
        public void update(Hero hero, Fire fireBomb, StarWeapon ninjaStar)
        {
            switch (currentState)
            {
                case baddieState.patrol:
                    patrolState(hero, ninjaStar, fireBomb);
                    break;
                case baddieState.dead:
                    deadState(fireBomb, ref ninjaStar);
                    break;
            }
            // Gold is handled in every state, so a drop keeps updating after the baddie is dead or
            // asleep.
            if (baddiegold != null)
            {
                baddiegold.UpdateGold(hero);
                if (hero.Collided(baddiegold))
                {
                    hero.goldIncrease();
                }
            }
        }

        /// <summary>
        /// Dart-based update: dead has no case here, so a baddie killed through the other overload
        /// does nothing in this one.
        /// </summary>
        public void update(Hero hero, Darts sleepDart, Fire fireBall)
        {
            switch (currentState)
            {
                case baddieState.chaseHero:
                    chaseHeroState(hero, sleepDart);
                    break;
                case baddieState.patrol:
                    patrolState(hero, sleepDart, fireBall);
                    break;
                case baddieState.sleep:
                    sleepState(hero, sleepDart);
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
