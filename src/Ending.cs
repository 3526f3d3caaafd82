/*
 * Plays the scripted ending as a small state machine. Each update call runs one step of the
 * current scene, s1 to s8, and moves on when a timer, a position or the bounce count reaches its
 * limit. Load places the actors as plain library circles and rectangles relative to the world
 * bounds, which the constructor sets to 100 units wide. Scene s8 is the last and keeps scrolling
 * the credits upward with no exit.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BRIVIRIO
{
    class Ending : Level
    {
        public enum scene { s1, s2, s3, s4, s5, s6, s7, s8};
        public scene mScene;
        /// <summary>
        /// Frame countdown shared by the timed scenes; s1 uses the initial 80, and each scene
        /// reloads it before handing over.
        /// </summary>
        private int timer= 80;
        /// <summary>
        /// Counts the princess's half-hops in s5: odd values move her up and even values move her
        /// down, and each limit reached decrements it. Trace from 6: she starts at the middle, so
        /// it drops at once to 5. Then she goes up, down, up, down, up, down through 0 and reaches
        /// -1.
        /// </summary>
        private int jump = 6;
        private XNACS1Circle fukuda = new XNACS1Circle();
        private XNACS1Circle m68000 = new XNACS1Circle();
        private XNACS1Circle princess = new XNACS1Circle();
        private XNACS1Rectangle credit = new XNACS1Rectangle();
        private XNACS1Rectangle end = new XNACS1Rectangle();

        public Ending()
        {
            XNACS1Base.World.SetBackgroundColor(Color.MidnightBlue);            
            XNACS1Base.World.SetWorldCoordinate(new Vector2(0, 0), 100);

            
        }

        public override void Load()
        {
            isCompleted = false;            
            isLoaded = true;
            fukuda.LabelColor = m68000.LabelColor = princess.LabelColor = credit.LabelColor = end.LabelColor = Color.White;
            end.Texture = credit.Texture = "empty";

            mScene = scene.s1;

            fukuda.Radius = 7;
            fukuda.Texture = "heroR";
            fukuda.CenterX = XNACS1Base.World.WorldMax.X / 3;
            fukuda.CenterY = XNACS1Base.World.WorldMax.Y / 2;
            


            m68000.Radius = 14;
            m68000.Texture = "borgL";
            m68000.CenterX = XNACS1Base.World.WorldMax.X * 2 / 3;
            m68000.CenterY = XNACS1Base.World.WorldMax.Y / 2;
            m68000.ShouldTravel = false;
            m68000.Visible = true;

            princess.Radius = 7;
            princess.Texture = "princess";
            // Starts two radii past the right edge, out of view, and walks in during s3.
            princess.CenterX = XNACS1Base.World.WorldMax.X + 2 * princess.Radius;
            princess.CenterY = XNACS1Base.World.WorldMax.Y / 2;
            princess.ShouldTravel = false;

            

        }
        public override void update()
        {
            switch (mScene)
            {
                case scene.s1:
                    if (timer > 0)
                    {
                        m68000.Label = "Please stop hurting me \n \n \n \n \n \n \n \n \n \n \n \n";
                        m68000.ShouldTravel = false;
                        timer--;
                    }
                    else
                    {
                        m68000.Label = "";
                        timer = 120;
                        mScene = scene.s2;
                    }
                    break;

                case scene.s2:
                    // m68000 moves right until it is two radii past the right edge, out of view.
                    if (m68000.CenterX < XNACS1Base.World.WorldMax.X + 2 * m68000.Radius)
                    {
                        m68000.Texture = "borgR";
                        m68000.CenterX += 1;
                        m68000.VelocityDirection = new Vector2(1, 0);
                        m68000.ShouldTravel = true;
                    }
                    else
                    {
                        timer = 120;
                        mScene = scene.s3;
                    }
                    break;

                case scene.s3:
                    // The princess walks left until she reaches two thirds of the world width,
                    // where m68000 stood.
                    if (princess.CenterX > XNACS1Base.World.WorldMax.X*2/3)
                    {
                        princess.CenterX -= 1;
                        princess.VelocityDirection = new Vector2(1, 0);
                    }
                    else
                    {
                        timer = 120;
                        mScene = scene.s4;
                    }
                    break;

                case scene.s4:
                    if (timer > 0)
                    {
                        princess.Label = "Thank you Fukooda\n \n \n \n \n \n \n \n";
                        timer--;
                    }
                    else
                    {
                        timer = 80;
                        mScene = scene.s5;
                    }
                    break;

                case scene.s5:
                    princess.Label = "";
                    switch (jump % 2)
                    {
                        case 1:
                            if (princess.CenterY < XNACS1Base.World.WorldMax.Y / 2 + princess.Radius)
                            {
                                princess.CenterY += 0.7f;
                                
                            }
                            else
                            {
                                jump--;
                                
                            }
                            break;

                        case 0:
                            if (princess.CenterY > XNACS1Base.World.WorldMax.Y / 2)
                            {
                                princess.CenterY -= 0.7f;
                            }
                            else
                            {
                                jump--;
                            }
                            break;

                        // In C#, -1 % 2 is -1, so once jump goes below zero no case matches and
                        // the scene advances.
                        default:
                            mScene = scene.s6;
                            break;
                    }
                    break;
                case scene.s6:
                    princess.Label = "I Love You!\n \n \n \n \n \n \n \n";
                    princess.CenterX -= 0.5f;
                    // s6 ends when the princess is within three radii of fukuda's center, 21 units
                    // with radius 7.
                    if (princess.CenterX - fukuda.CenterX < 3 * princess.Radius)
                    {
                        mScene = scene.s7;
                    }
                    break;
                case scene.s7:
                    fukuda.Texture = "heroL";
                    fukuda.Label = "AHHHH!!!!\n \n \n \n \n \n \n \n";
                    fukuda.CenterX -= 0.7f;
                    princess.CenterX -= 0.5f;
                    // s7 ends once the princess is fully past the left edge. The credits then
                    // start just below the bottom edge, and s8 scrolls them up half a unit per
                    // frame.
                    if(princess.CenterX < XNACS1Base.World.WorldMin.X - 2 * princess.Radius)
                    {
                        mScene = scene.s8;
                        credit.Label = "By BRIVIRIO:\n Alex Rivera\n Jordan Blake\n Casey Moore\n Riley Quinn";
                        credit.CenterX = XNACS1Base.World.WorldMax.X * 4 / 5;
                        credit.CenterY = XNACS1Base.World.WorldMin.Y - 10;
                    }
                    break;

                case scene.s8:
                    end.CenterX = XNACS1Base.World.WorldMax.X / 2;
                    end.CenterY = XNACS1Base.World.WorldMax.Y / 2;
                    end.Label = "The End";
                    credit.CenterY += 0.5f;
                    break;
            }
            
            base.update();

            
        }
    }
}
