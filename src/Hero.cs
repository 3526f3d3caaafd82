/*
 * Runs the player character of a side-scrolling platformer. It keeps hit points, lives and gold,
 * the on-screen counter icons, three orbiting shield sprites and a movement state held in
 * mCurrentAirState. Update is meant to run once per frame with the horizontal input delta and the
 * current blade sets. It places the counter icons, orbits the shields, ticks the invincibility
 * timer and turns empty hit points into a lost life. It then clamps the hero to the world bounds
 * and passes control to the one handler that matches the current state. The handlers and the set
 * methods change that state, and the change takes effect on the next frame.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;




namespace BRIVIRIO
{
    class Hero:SolidCircle
    {
        /// <summary>
        /// Horizontal push built from input and clamped in each state (±1 in the air, ±1.2
        /// elsewhere). Land, Fall and OnMb use it only as the X part of a jump's launch velocity.
        /// </summary>
        public float changeX;

        private const float kMySmallValue = 0.05f;
        /// <summary>
        /// Subtracted from VelocityY once per Air frame. Scaled by 11 (about 1.08) it gives the
        /// downward kick after a side hit, and scaled by 3 (about 0.29) it gives the fixed drop per
        /// Fall frame.
        /// </summary>
        private const float kGravitationPull = 0.098f;
        /// <summary>
        /// Selects which per-frame handler Update runs.
        /// </summary>
        public enum AirState
        { 
            Air,
            Land,
            Fall,
            Die,
            OnMb
        } 
        public AirState mCurrentAirState;


        public int hpCount;
        /// <summary>
        /// Frames the death animation lasts before respawn; UpdateDying resets it to 100.
        /// </summary>
        public float dyingTime = 100;
        /// <summary>
        /// Frames of invincibility; when it reaches 0 invincibility ends and the counter returns to
        /// 120.
        /// </summary>
        public float invincibleTime = 120;

        public int lifeCount;

        /// <summary>
        /// The three shields circle the hero at fixed phase offsets. They show only after hasShield
        /// is set and are hidden again in UpdateDying.
        /// </summary>
        public XNACS1Circle shield;
        public XNACS1Circle shield2;
        public XNACS1Circle shield3;

        /// <summary>
        /// Counter icons stacked at the left edge: lives 7 units below the top, hit points 17, gold
        /// 27.
        /// </summary>
        public XNACS1Circle hp;
        public XNACS1Circle life;
        public XNACS1Circle gold;
        /// <summary>
        /// Shown with the "die" texture only once lifeCount reaches 0.
        /// </summary>
        public XNACS1Rectangle gameOver;

        public bool invincible;
        /// <summary>
        /// Idle-bob timers: bounceTime counts still frames before the raised texture appears, and
        /// bounceTime2 counts how long it stays. After the first bob both restart at 7, so later
        /// bobs come sooner, until movement sets bounceTime back to 50.
        /// </summary>
        private float bounceTime = 50;
        private float bounceTime2 = 7;

        /// <summary>
        /// When true, the next Fall frame zeroes VelocityX once; it is set back to true when the
        /// fall loses its support.
        /// </summary>
        public bool firstLanding;

        const float kSize = 6;

        public XNACS1Circle angel;

        public int goldCount;

        /// <summary>
        /// Orbit phase for the shields, advanced by 0.05 on each Update.
        /// </summary>
        private double i = 0;

        public bool hasShield;

        /// <summary>
        /// Set on a respawn with lives left. The next Air or Land frame turns on invincibility, and
        /// only Land clears the flag.
        /// </summary>
        public bool justDied;

        /// <summary>
        /// Icon positions are read from XNACS1Base.World, so the world bounds must exist before a
        /// Hero is built. The hero starts at (5, 0) in Land with 3 hit points and 5 lives.
        /// </summary>
        public Hero()
        {
            Center = new Vector2(5, 0);
            Radius = kSize;
            Texture = "HeroR";
            VelocityX = 0;
            VelocityY = 0;
            changeX = 0;
            mCurrentAirState = AirState.Land;
            hpCount = 3;
            lifeCount = 5;
            shield = new XNACS1Circle(Center, 4, "shield");
            shield2 = new XNACS1Circle(Center, 4, "shield");
            shield3 = new XNACS1Circle(Center, 4, "shield");
            hp = new XNACS1Circle(new Vector2(XNACS1Base.World.WorldMin.X+4, XNACS1Base.World.WorldMax.Y - 17), 5, "sushi");
            life = new XNACS1Circle(new Vector2(XNACS1Base.World.WorldMin.X+4, XNACS1Base.World.WorldMax.Y - 7), 5, "heroR");
            gold = new XNACS1Circle(new Vector2(XNACS1Base.World.WorldMin.X+4, XNACS1Base.World.WorldMax.Y - 27), 5, "gold");
            gold.Visible = true;
            gameOver = new XNACS1Rectangle(new Vector2(XNACS1Base.World.WorldMin.X + 4, XNACS1Base.World.WorldMax.Y - 12),25,16);
            gameOver.Visible=false;
            invincible = false;
            firstLanding = true;
            angel =new XNACS1Circle(Center,7,"Angel");
            angel.Visible = false;
            goldCount = 0;
            hasShield = false;
            
            shield.ShouldTravel = true;
            shield2.ShouldTravel = true;
            shield3.ShouldTravel = true;
            shield.Visible = false;
            shield2.Visible = false;
            shield3.Visible = false;
            
           
        }

        /// <summary>
        /// Restores only the counters; position, state, visibility and shields are left as they
        /// are.
        /// </summary>
        public void resetHero()
        {
            hpCount = 3;
            lifeCount = 5;
            goldCount = 0;
        }

        public int getHpCount()
        {
            return hpCount;
        }
        public int getLifeCount()
        {
            return lifeCount;
        }

        /// <summary>
        /// Always refills to 3, whatever the current value.
        /// </summary>
        public void setHpCount()
        {
            hpCount = 3;
        }
        /// <summary>
        /// Adds one life, despite the set name.
        /// </summary>
        public void setLifeCount()
        {
            lifeCount++;
        }
        public void goldIncrease()
        {
            goldCount++;
        }
        public int getGoldCount()
        {
            return goldCount;
        }
        /// <summary>
        /// Subtracts amount as given, with no lower bound on the result.
        /// </summary>
        public void goldDecrease(int amount)
        {
            goldCount-=amount;
        }
        public void setLife(int life)
        {
            lifeCount=life;
        }
        /// <summary>
        /// The sign of delta sets the facing and its size sets the push. The steps run in this
        /// order: icons, shields, invincibility, hit-point and life bookkeeping, bounds, facing
        /// texture, then the state handler.
        /// </summary>
        public void Update(XNACS1Rectangle m, float mFriction, float delta, SolidRectSet mAllBlades, MovingBladeSet mbSet)
        {
            

            // "display" part
            hp.CenterX = XNACS1Base.World.WorldMin.X+4;
            life.CenterX = XNACS1Base.World.WorldMin.X+4;
            gold.CenterX = XNACS1Base.World.WorldMin.X+4;
            
            // Each shield sits 10 units (5 * 2) from Center. The angle grows by 0.15 rad per
            // frame, so one full turn takes about 42 frames (2π / 0.15 ≈ 41.9).
            i += 0.05;
            shield.CenterX = 5f * (float)Math.Sin(i * 3) * 2f + Center.X;
            shield.CenterY = 5f * (float)Math.Cos(i * 3) * 2f + Center.Y;
            shield2.CenterX = 5f * (float)Math.Sin(i * 3 + 500) * 2f + Center.X;
            shield2.CenterY = 5f * (float)Math.Cos(i * 3 + 500) * 2f + Center.Y;
            shield3.CenterX = 5f * (float)Math.Sin(i * 3 + 2000) * 2f + Center.X;
            shield3.CenterY = 5f * (float)Math.Cos(i * 3 + 2000) * 2f + Center.Y;

            // Nothing in this block hides the shields; they stay visible until UpdateDying runs.
            if(hasShield == true)
            {
                shield.Visible = true;
                shield2.Visible = true;
                shield3.Visible = true;
            }
            
            gameOver.CenterX = life.CenterX;
            // On the first invincible frame the normal texture is swapped for an eye texture
            // facing right; later frames pick left or right from the sign of delta.
            if (invincible == true&&Texture!="eyeL"&&Texture!="eyeR")
            {
                Texture = "eyeR";
            }
            if (invincible == true)
            {
                if (delta<0)
                {
                    Texture = "eyeL";
                }
                else if (delta>0)
                {
                    Texture = "eyeR";
                }
                invincibleTime--;
                // The eye texture maps back to the normal texture with the same facing.
                if (invincibleTime<=0)
                {
                    if (Texture=="eyeL")
                    {
                        Texture = "HeroL";
                    }
                    else
                    {
                        Texture="HeroR";
                    }
                    invincible = false;
                    invincibleTime=120;
                }
            }
            if (hpCount > 0)
            {
                hp.Visible=true;
                hp.Label = "           X " + hpCount;
            }
            // Empty hit points cost one life and refill to 3 in the same frame, so hit points 0
            // and lives 2 become 3 and 1. With no lives left, hit points stay 0 and the icon stays
            // hidden.
            if (hpCount == 0)
            {
               
                hp.Visible = false;
            if(lifeCount>0)
                {
               
               
                    
                    
                        hpCount = 3;
                    hp.Visible = true;
                        lifeCount--;
                    
               
                }
            
            }

            gold.Label = "             X " + goldCount;

            if (lifeCount > 0)
            {    
                life.Visible=true;
                life.Label = "             X " + lifeCount;
            }
            // Game over is applied again on every frame while lifeCount is 0. Setting ShouldTravel
            // to false also skips the bounds reaction below.
            if (lifeCount == 0)
            {
                life.Visible = false;
                gameOver.Texture = "die";
                gameOver.Visible = true;
                hp.Visible = false;
                Visible = false;
                Center = new Vector2(CenterX, 200);
                ShouldTravel = false;
                mCurrentAirState = AirState.Air;
            }
            // ClampAtWorldBound keeps the hero inside the world and reports the edge it hit.
            // Hitting the top or a side reverses that velocity component, and hitting the bottom
            // starts dying.
            BoundCollideStatus b = XNACS1Base.World.ClampAtWorldBound(this);
            if (ShouldTravel)
            {
                switch (b)
                {
                    case BoundCollideStatus.CollideTop:
                        VelocityY = -VelocityY;
                        break;
                    case BoundCollideStatus.CollideLeft:
                        VelocityX = -VelocityX;
                        break;
                    case BoundCollideStatus.CollideRight:
                        VelocityX = -VelocityX;
                        break;
                    case BoundCollideStatus.CollideBottom:
                        setDying();
                        break;
                }
            }
            // A zero delta keeps the last texture. Any movement overrides an idle-bob texture.
            if (!invincible&&delta<0)
            {
                Texture = "HeroL";
            }
            if (!invincible && delta > 0)
            {
                Texture = "HeroR";
            }
            switch (mCurrentAirState)
            {
                case AirState.Air:
                    UpdateHeroAir(mFriction, delta, mAllBlades);
                    break;
                case AirState.Land:
                    
                    UpdateHeroLand(mFriction, delta, mAllBlades);
                
                    break;
                case AirState.Fall:
                    UpdateHeroFalling(delta, mAllBlades);
                    break;
                case AirState.Die:
                    UpdateDying();
                    break;
                case AirState.OnMb:
                    UpdateOnMb(mbSet, delta);
                    break;
            }
            
        }
        /// <summary>
        /// Updates only the counter icons, and also resets their Y positions. It does no movement,
        /// no bounds check, no state handling and no game-over display.
        /// </summary>
        public void UpdateLastLevel()
        {
            // "display" part
            hp.CenterX = XNACS1Base.World.WorldMin.X + 4;
            life.CenterX = XNACS1Base.World.WorldMin.X + 4;
            gold.CenterX = XNACS1Base.World.WorldMin.X + 4;

            hp.CenterY = XNACS1Base.World.WorldMax.Y - 17;
            life.CenterY = XNACS1Base.World.WorldMax.Y - 7;
            gold.CenterY = XNACS1Base.World.WorldMax.Y - 27;

            
            


            

            
            if (hpCount > 0)
            {
                hp.Visible = true;
                hp.Label = "           X " + hpCount;
            }
            if (hpCount == 0)
            {

                hp.Visible = false;
                if (lifeCount > 0)
                {




                    hpCount = 3;
                    hp.Visible = true;
                    lifeCount--;


                }

            }

            gold.Label = "             X " + goldCount;

            if (lifeCount > 0)
            {
                life.Visible = true;
                life.Label = "             X " + lifeCount;
            }
           

        }
        public void UpdateHeroAir(float mFriction, float delta, SolidRectSet mAllBlades)
        {
            // The hero spins 40 degrees per frame while airborne, and the sign of the spin depends
            // on the facing texture.
            if (Texture == "HeroL")
            {
                RotateAngle = RotateAngle+40;
            }
            else
            {
                RotateAngle = RotateAngle - 40;
            }
            // changeX grows by half of delta per frame. If it points the same way as VelocityX, or
            // either value is zero, it replaces VelocityX. Otherwise VelocityX shrinks by 15% per
            // frame, for example 1 → 0.85 → 0.7225.
            changeX = changeX + delta*0.5f;
            changeX = MathHelper.Clamp(changeX, -1, 1);
            if ((VelocityX >= 0 && changeX >= 0) || ((VelocityX <= 0 && changeX <= 0)))
            {
               
                VelocityX = changeX;
            }
            else
            {
                VelocityX = VelocityX * 0.85f;
            }
            if (justDied == true)
            {
                invincible = true;
            }
            VelocityY -= kGravitationPull;
            // A side hit pushes the hero out by one Radius (6) and gives it downward speed, which
            // cancels the rise. Landing on top switches to Land. The loop goes on to test every
            // blade.
            for ( int i=0; i<mAllBlades.getSize(); i++)
            {
                
                if (Collided(mAllBlades.getIndexOf(i)))
                {
                    if (LeftOf(mAllBlades.getIndexOf(i)))
                    {
                        changeX = 0;
                        RotateAngle = 0;
                        CenterX = CenterX - Radius;
                        VelocityY = -kGravitationPull * 11;
                        
                        
                    }
                    else if (RightOf(mAllBlades.getIndexOf(i)))
                    {
                        
                        changeX = 0;
                        RotateAngle = 0;
                        CenterX = CenterX + Radius;
                        VelocityY = -kGravitationPull * 11;
                       
                    }
                    else if (Above(mAllBlades.getIndexOf(i)))
                    {
                        
                        mCurrentAirState = AirState.Land;
                        
                    }
                   
                }
               

            }
             
            
        }
        /// <summary>
        /// VelocityX stays 0 here, so walking moves Center directly by 2.5 * delta per frame.
        /// changeX is rebuilt from zero each frame and serves only as the jump's X speed; delta 1
        /// gives 1.5, clamped to 1.2.
        /// </summary>
        public void UpdateHeroLand(float mFriction, float delta, SolidRectSet mAllBlades)
        {
            RotateAngle = 0;
            VelocityX = 0;
            changeX = 0;
            changeX = changeX + delta*1.5f;
            changeX = MathHelper.Clamp(changeX, -1.2f, 1.2f);
            // The step and the idle count run once, whichever number of blades hold the hero up.
            bool supported = false;
            for (int j=0; j< mAllBlades.getSize(); j++)
            {
                
                
                // A side contact drops the hero into Air so gravity applies again. If no blade is
                // touched at all, nothing in this loop leaves Land.
                if (Collided(mAllBlades.getIndexOf(j)))
                {
                    if (LeftOf(mAllBlades.getIndexOf(j)))
                    {
                        setAir();
                    }
                    else if (RightOf(mAllBlades.getIndexOf(j)))
                    {
                        setAir();
                    }
                    else if (!supported)
                    {
                        supported = true;
                        // Math.Abs(delta) <= 0 holds only when delta is exactly zero, so any input
                        // at all counts as moving.
                        if (Math.Abs(delta) <= 0 && !invincible)
                        {

                            bounceTime--;
                            if (bounceTime <= 0 && !invincible)
                            {
                                if (Texture == "HeroR")
                                {
                                    Texture = "HeroRup";
                                }
                                else if (Texture == "HeroL")
                                {
                                    Texture = "HeroLup";
                                }
                                bounceTime2--;
                                if (bounceTime2 <= 0 && !invincible)
                                {
                                    if (Texture == "HeroRup")
                                    {
                                        Texture = "HeroR";
                                    }
                                    else if (Texture == "HeroLup")
                                    {
                                        Texture = "HeroL";
                                    }
                                    bounceTime = 7;
                                    bounceTime2 = 7;
                                }
                            }
                        }
                        if (Math.Abs(delta) > 0)
                        {
                            bounceTime = 50;
                        }


                        CenterX = CenterX + delta * 2.5f;
                    }
                    
                }
            }
            if (justDied == true)
            {
                invincible = true;
                justDied = false;
            }
            // The jump fires whether or not a blade was touched this frame. It launches at
            // (changeX, 2.7) and enters Air.
            if (XNACS1Base.GamePad.ButtonAClicked())
            {
                
                Velocity = new Vector2(changeX, 2.7f);
                mCurrentAirState = AirState.Air;
                XNACS1Base.PlayACue("doubleJump");

            }
        }

        /// <summary>
        /// The hero moves down by a fixed step each frame rather than through VelocityY, and this
        /// step runs even while it is standing on a blade. A jump from this state launches at 2.5,
        /// against 2.7 from Land.
        /// </summary>
        public void UpdateHeroFalling(float delta,SolidRectSet mAllBlades)
        {
            RotateAngle = 0;
            changeX = changeX + delta * 1.5f;
            changeX = MathHelper.Clamp(changeX, -1.2f, 1.2f);
            CenterY -= kGravitationPull * 3;
            if (firstLanding == true)
            {
                VelocityX = 0;
                firstLanding = false;
            }
            if (XNACS1Base.GamePad.ButtonAClicked())
            {




                Velocity = new Vector2(changeX,2.5f);
                XNACS1Base.PlayACue("doubleJump");
                setAir();

            }
            else
            {

                // Only when no blade is both below and touching does the state switch to Air.
                bool supported = false;
                for (int k = 0; k < mAllBlades.getSize(); k++)
                {
                    
                   // Support needs a blade that is both below the hero and touching it. Only the
                   // first such blade moves the hero sideways.
                   if (!supported && Above(mAllBlades.getIndexOf(k))&&Collided(mAllBlades.getIndexOf(k)))
                   {
                       
                       supported = true;
                       CenterX =CenterX+delta * 2.5f;
                   }
                   
                }
                if (!supported)
                {
                    setAir();
                    firstLanding = true;
                }

            }

            
        }
        /// <summary>
        /// The hero is hidden and held still while the angel sprite follows its X and rises 1 unit
        /// per frame. Its Y starts at 0, because both the constructor and the respawn place it
        /// there.
        /// </summary>
        public void UpdateDying()
        {

            
            dyingTime--;
            angel.CenterX = CenterX;
            angel.Visible=true;
            angel.CenterY++;
            Visible = false;
            Velocity = new Vector2(0, 0);
            invincible = true;
            shield.Visible=false;
            shield2.Visible=false;
            shield3.Visible=false;
            // After 100 frames the hero respawns 35 units further right, at the top of the world,
            // with one life fewer, 3 hit points, no shield and fresh timers. It becomes visible
            // again only if lives remain; otherwise Update's zero-lives branch takes over.
            if (dyingTime <= 0)
            {
                hasShield = false;
                VelocityX = 0;
                RotateAngle = 0;
                XNACS1Base.PlayACue("die");
                angel.Visible = false;
                Texture = "HeroR";
                
                CenterX += 35;
                lifeCount--;
                hpCount = 3;
                CenterY = XNACS1Base.World.WorldMax.Y- Radius;
                dyingTime = 100;
                angel.Center = new Vector2(0, 0);
                invincible = false;
                invincibleTime = 120;
                if (lifeCount > 0)
                {
                    
                    Visible = true;
                    justDied = true;
                }
                
                setAir();

            }
        }

        /// <summary>
        /// Handles riding a moving blade. The above and below tests use the blade's full Height as
        /// the margin from its centre. The state always ends as Air, so riding lasts one frame at a
        /// time unless setOnMb is called again before the next Update.
        /// </summary>
        public void UpdateOnMb(MovingBladeSet mbSet, float delta)
        {
           
                changeX = changeX + delta * 1.5f;
                changeX = MathHelper.Clamp(changeX, -1.2f, 1.2f);
                if (XNACS1Base.GamePad.ButtonAClicked())
                {




                    Velocity = new Vector2(changeX, 2.5f);
                    XNACS1Base.PlayACue("doubleJump");
                    setAir();

                }
                else
                {

                    for (int i = 0; i < mbSet.getSize(); i++)
                    {
                        if (CenterY > mbSet.getIndexOf(i).CenterY + mbSet.getIndexOf(i).Height && Collided(mbSet.getIndexOf(i)))
                        {
                            VelocityX = 0;
                            RotateAngle = 0;

                           
                            // The hero is carried by the blade's VelocityX plus its own input step
                            // of 2.5 * delta.
                            CenterX = CenterX + mbSet.getIndexOf(i).VelocityX + (delta * 2.5f);
                        }
                        else if (CenterY < mbSet.getIndexOf(i).CenterY - mbSet.getIndexOf(i).Height && Collided(mbSet.getIndexOf(i)))
                        {

                            // Touching from below reverses the vertical speed and drops the hero
                            // into Air.
                            CenterY = CenterY - Radius;
                            VelocityY = -VelocityY;
                            setAir();
                            break;
                        }
                        else if(LeftOf(mbSet.getIndexOf(i)) && Collided(mbSet.getIndexOf(i)))
                        {
                            // A side hit pushes the hero out by Radius on both axes, gives it
                            // downward speed and enters Air.
                            changeX= 0;
                            RotateAngle = 0;
                            CenterX = CenterX - Radius;
                            CenterY = CenterY - Radius;
                            VelocityY = -kGravitationPull * 11;
                            setAir();
                            break;
                        }
                        else if(RightOf(mbSet.getIndexOf(i)) && Collided(mbSet.getIndexOf(i)))
                        {
                            changeX = 0;
                            RotateAngle = 0;
                            CenterX = CenterX + Radius;
                            
                            CenterY = CenterY - Radius;
                            VelocityY = -kGravitationPull *11;
                            setAir();
                            break;

                        }
                       
                       
                    }
                    
                    setAir();

                }
            
        }

        public void setAir()
        {
            mCurrentAirState = AirState.Air;
        }
        public void setLand()
        {
            mCurrentAirState = AirState.Land;
        }
        public void setFall()
        {
            mCurrentAirState = AirState.Fall;
        }

        /// <summary>
        /// UpdateDying then runs the 100-frame death sequence on each following Update.
        /// </summary>
        public void setDying()
        {
            mCurrentAirState = AirState.Die;
        }

        public void setOnMb()
        {
            mCurrentAirState = AirState.OnMb;
        }
    }
}
