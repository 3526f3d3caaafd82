/*
 * Shows a sequence of story scrolls. Each frame, update counts begin down from 40; once it reaches
 * zero, the page numbered by charcount is drawn: a full story scroll, then the hero's bio, then
 * the villain's bio. A press of A on a page advances charcount. B at any moment clears the draw
 * set and switches the game to a new Menu with the same hero.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Story : Level
    {
        XNACS1Circle character;
        XNACS1Rectangle detail;
        int charcount;
        /// <summary>
        /// Frames left before the current page shows; A is accepted only after this goes below
        /// zero.
        /// </summary>
        int begin;
        Hero fukuda;
        /// <summary>
        /// Set on the last page so A no longer advances past it.
        /// </summary>
        bool abutton;

        public Story(ref Hero hero)
            : base()
        {
            charcount = 1;
            begin = 40;
            character = new XNACS1Circle(new Vector2(50, 50), 40, "HeroR");
            detail = new XNACS1Rectangle(new Vector2(130, 50), 20, 20, "empty");
            character.Visible = false;
            fukuda = hero;
            abutton = false;
        }

        public override void Load()
        { 
            XNACS1Base.World.SetBackgroundColor(Color.Red);
            XNACS1Base.World.SetBackgroundTexture("closedScroll"); 
        }

        public override void Unload()
        {
            XNACS1Base.World.RemoveAllFromDrawSet();
        }

        public override void update()
        {

            // Page setup is reapplied on every frame while the count is at or below zero.
            if (begin <= 0)
            {
                if (charcount == 1)
                {
                    XNACS1Base.World.SetBackgroundTexture("storyscroll");
                    XNACS1Base.World.SetBackgroundColor(Color.Red);

                }

                if (charcount == 2)
                {
                    XNACS1Base.World.SetBackgroundColor(Color.Red);
                    XNACS1Base.World.SetBackgroundTexture("smallScroll");
                    character.Visible = true;
                    detail.Visible = true;
                    detail.Label = "Fukooda was born in Tsukuba, Japan.\n At age 3, he was abducted by one\n of ancient ninja clans, IGA.\n Due to his natural ninja skills, he surpassed his master\n and became the clan leader at age 15." + "\n\n\n\n\n Press A to continue to Bio\nPress B to go to Menu";

                }

                if (charcount == 3)
                {
                    XNACS1Base.World.SetBackgroundColor(Color.Red);
                    XNACS1Base.World.SetBackgroundTexture("smallScroll");
                    // The third page reuses the same circle, swapping its texture to the
                    // villain's.
                    character.Texture = "BorgR";
                    character.Visible = true;
                    detail.Visible = true;
                    detail.Label = "Main Villian M68000.\n Created by Doctor Zendar in Galaxy Omega Centari.\n His galaxy was cannibalized by milky way galaxy. \n Japan is his new destination to build new empire" + "\n\n\n\n\n Press B to go to Menu";
                    abutton = true;
                }

            }
            // Runs every frame, so the count keeps falling while a page is shown.
            begin--;

            // Each press of A on a shown page hides it and restarts the 40-frame delay before the
            // next page appears.
            if (XNACS1Base.GamePad.ButtonAClicked() && abutton == false && charcount <= 3 && begin < 0)
            {
                character.Visible = false;
                detail.Visible = false;
                begin = 40;
                charcount++;
            }

            // B works even during the delay, before any page appears.
            if (XNACS1Base.GamePad.ButtonBClicked())
            { 
                XNACS1Base.World.RemoveAllFromDrawSet();
                NinjaVsAlien.currentLevelState = NinjaVsAlien.levelState.menu;
                NinjaVsAlien.currentLevel = new Menu(ref fukuda);
            }


        }
        


    }


}
