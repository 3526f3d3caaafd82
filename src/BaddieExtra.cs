/*
 * A small circular enemy walks back and forth and hurts and knocks back the hero on contact; a
 * dart or bun puts it to sleep and a star kills it. Each frame the game calls one of three Update
 * overloads, passing whichever weapon object is in play, and each overload dispatches on
 * currentState to a patrol overload or to goSleep. Falling asleep sets a flag that the owning set
 * reads to roll for Gold once. After that, the dart and bun overloads also keep that Gold updated.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNAGameConstruction;
using XNACS1Lib;

namespace BRIVIRIO
{
    class BaddieExtra : SolidCircle
    {
        /// <summary>
        /// Only patrol, sleep and dead are handled by the Update overloads. Which of sleep or dead
        /// can occur depends on the overload in use.
        /// </summary>
        public enum baddieState
        {
            patrol,
            chaseHero,
            sleep,
            chaseBun,
            dead
        }

        /// <summary>
        /// Counts down by one per goSleep call. Every patrol call resets it to 400, so each sleep
        /// starts from a full timer.
        /// </summary>
        float sleepTimer;
        /// <summary>
        /// How far right the patrol reaches, measured from initialPosition.X.
        /// </summary>
        float maxPatrol;
        /// <summary>
        /// The left edge of the patrol route, fixed at construction.
        /// </summary>
        Vector2 initialPosition;
        int dartHitCount;
        /// <summary>
        /// A particle trail attached to this baddie. In the hit code it also acts as a collision
        /// area that decides the knockback direction.
        /// </summary>
        XNACS1ParticleEmitter.TailEmitter tail = new XNACS1ParticleEmitter.TailEmitter(Vector2.Zero, 10, 6, "baddieER", Color.Gray);
        /// <summary>
        /// Stays null unless goldGenerator wins its coin flip.
        /// </summary>
        Gold baddiegold;
        /// <summary>
        /// Set by the owning set once the gold roll has been made, so the set rolls for each baddie
        /// at most once.
        /// </summary>
        bool counted;
        /// <summary>
        /// Set on the first goSleep call and never cleared here.
        /// </summary>
        bool hasBeenToSleep;

        baddieState currentState;

        bool sleepingBaddie;

        public BaddieExtra(Vector2 pos)
        {
            // The starting position doubles as the left end of the patrol route.
            Center = initialPosition = pos;
            // Starts moving rightward at speed 1.
            Velocity = new Vector2(1.0f, 0);
            ShouldTravel = true;
            Radius = 6.0f;
            dartHitCount = 0;

            tail.AttachedPrimitive = this;
            Texture = "baddieER";
            currentState = baddieState.patrol;
            sleepTimer = 400.0f;
            maxPatrol = 20.0f;
            sleepingBaddie = false;

            counted = false;
            hasBeenToSleep = false;
        }
        public void goldGenerator()
        {
            // A 50% chance. On a miss, baddiegold keeps its previous value, which is null unless
            // an earlier call succeeded.
            if (XNACS1Base.RandomFloat(0f, 1f) >= 0.5f)
            {
                baddiegold = new Gold(Center);
            }
        }

        /// <summary>
        /// Forces the dead state whatever the current state is.
        /// </summary>
        public void setState()
        {
            currentState = baddieState.dead;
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


        /// <summary>
        /// Has no body, so a dead baddie does no per-frame work in the star overload of Update.
        /// </summary>
        public void deadState(StarWeapon ninjaStar)
        {

        }

        /// <summary>
        /// The star overload has no sleep branch, so it never advances goSleep and it never updates
        /// gold.
        /// </summary>
        public void Update(Hero hero, StarWeapon ninjaStar)
        {

            switch (currentState)
            {
                case baddieState.patrol:
                    patrol(hero, ninjaStar);
                    break;
                case baddieState.dead:
                    deadState(ninjaStar);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// The dart overload updates any gold but does not award it to the hero on contact.
        /// </summary>
        public void Update(Hero hero, Darts dart)
        {
            switch (currentState)
            {
                case baddieState.patrol:
                    patrol(hero, dart);
                    break;
                case baddieState.sleep:
                    goSleep();
                    break;
                default:
                    break;
            }

            if (baddiegold != null)
            {
                baddiegold.UpdateGold(hero);
            }
        }

        /// <summary>
        /// Unlike the dart overload, this one calls hero.goldIncrease in any update where the hero
        /// overlaps the gold.
        /// </summary>
        public void Update(Hero hero, Buns bun)
        {
            switch (currentState)
            {
                case baddieState.patrol:
                    patrol(hero, bun);
                    break;
                case baddieState.sleep:
                    goSleep();
                    break;
                default:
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
        /// <summary>
        /// Puts the baddie to sleep only when a visible dart touches it while the hero does not,
        /// and sets the dart to Stable. Returns whether that happened, though patrol does not use
        /// the result.
        /// </summary>
        public bool checkDartStatus(Hero hero, Darts sleepDart)
        {
            if (Collided(sleepDart) && !Collided(hero) && sleepDart.Visible)
            {
                XNACS1Base.PlayACue("snore");
                currentState = baddieState.sleep;
                sleepDart.mCurrentDartState = Darts.DartState.Stable;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resetting sleepTimer here means that a baddie which wakes gets a full 400-count sleep
        /// the next time.
        /// </summary>
        public void patrol(Hero hero, Darts dart)
        {

            ShouldTravel = true;
            sleepTimer = 400.0f;
            patrolRoute();
            switchTexture();

            // On contact the hero loses one hp, is pushed three radii away and is made invincible,
            // which blocks this branch while invincible stays true.
            if (!hero.invincible && Collided(hero))
            {
                hero.hpCount--;
                XNACS1Base.PlayACue("hit");
                // This baddie is left of the hero, so the hero is pushed right. Example: a hero of
                // radius 5 moves 15 units further right.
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
                // Only when neither side is clear does the tail pick the knockback direction.
                else if (tail.Collided(hero))
                {
                    hero.CenterX = hero.CenterX - hero.Radius * 3;
                    hero.invincible = true;
                    XNACS1Base.PlayACue("hit");
                    hero.setAir();
                }
                else
                {
                    hero.CenterX = hero.CenterX + hero.Radius * 3;
                    hero.invincible = true;
                    XNACS1Base.PlayACue("hit");
                    hero.setAir();
                }
            }
            // Runs even on a frame where the hero was hit, but it only sleeps the baddie if the
            // hero is not touching it.
            checkDartStatus(hero, dart);

        }
        public void patrol(Hero hero, Buns bun)
        {

            patrolRoute();
            switchTexture();


            ShouldTravel = true;
            sleepTimer = 400.0f;
            if (!hero.invincible && Collided(hero))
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
                else if (tail.Collided(hero))
                {
                    hero.CenterX = hero.CenterX - hero.Radius * 3;
                    hero.invincible = true;
                    XNACS1Base.PlayACue("hit");
                    hero.setAir();
                }
                else
                {
                    hero.CenterX = hero.CenterX + hero.Radius * 3;
                    hero.invincible = true;
                    XNACS1Base.PlayACue("hit");
                    hero.setAir();
                }
                // Skips the bun check for this frame, so a bun touching the baddie on the same
                // frame as a hit is ignored until a later frame.
                return;
            }

            // Unlike the dart check, this does not require the hero to be clear of the baddie. The
            // bun is set back to In.
            if (Collided(bun) && bun.Visible)
            {
                XNACS1Base.PlayACue("snore");
                currentState = baddieState.sleep;
                sleepingBaddie = true;
                bun.mCurrentBunState = Buns.BunState.In;

            }
        }

        /// <summary>
        /// A visible star touching the baddie kills it. Nothing here puts it to sleep.
        /// </summary>
        public void patrol(Hero hero, StarWeapon ninjaStar)
        {

            ShouldTravel = true;
            sleepTimer = 400.0f;
            patrolRoute();
            switchTexture();
            if (!hero.invincible && Collided(hero))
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
                else if (tail.Collided(hero))
                {
                    hero.CenterX = hero.CenterX - hero.Radius * 3;
                    hero.invincible = true;
                    XNACS1Base.PlayACue("hit");
                    hero.setAir();
                }
                else
                {
                    hero.CenterX = hero.CenterX + hero.Radius * 3;
                    hero.invincible = true;
                    XNACS1Base.PlayACue("hit");
                    hero.setAir();
                }
            }
            if (Collided(ninjaStar) && ninjaStar.Visible)
            {
                currentState = baddieState.dead;
            }
        }
        /// <summary>
        /// Trace: entering with sleepTimer at 400, calls 1 to 400 count it down to 0. Call 401 sees
        /// 0, returns to patrol and leaves the timer at -1 until patrol resets it.
        /// </summary>
        public void goSleep()
        {
            // Stops movement. The next patrol call turns it back on.
            ShouldTravel = false;
            sleepingBaddie = true;
            Texture = "sleepingBE";
            hasBeenToSleep = true;

            if (sleepTimer <= 0)
            {
                currentState = baddieState.patrol;
                sleepingBaddie = false;
            }
            sleepTimer--;
        }
        /// <summary>
        /// Flips velocity only when the baddie is past an edge and still heading outward, so
        /// overshooting cannot make it flip back and forth. Example: starting at x 100 with
        /// maxPatrol 20, it flips once x exceeds 120 and flips again once x drops below 100.
        /// </summary>
        public void patrolRoute()
        {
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
        /// The texture follows the direction of travel. At zero x velocity the current texture is
        /// kept, and the first patrol call after a sleep replaces the sleeping texture.
        /// </summary>
        public void switchTexture()
        {
            //right texture
            if (Velocity.X > 0)
            {
                Texture = "baddieER";
            }

            //left texture
            else if (Velocity.X < 0)
            {
                Texture = "baddieEL";

            }
        }
    }
}
