/*
 * Runs the shop screen between stages. Load lays out the hero's lives, health and gold counters,
 * two scrolls, three item icons and a salesperson. Update then refreshes the counters, moves a
 * yellow highlight among health, life and shield with the left stick, charges gold for a purchase
 * on A, and sets isCompleted on Start. Stick moves are rate-limited by timer, which drops by one
 * each frame and is reset to 10 after every move. Unload removes the shop visuals but leaves the
 * hero and its counters drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace BRIVIRIO
{
    class market2 : Level
    {   public enum items
        {
            /// <summary>
            /// No item highlighted; the shop starts here and returns here after a purchase.
            /// </summary>
            mNone,
            mHealth,
            mLife,
            mShield
        }
        /// <summary>
        /// Prices. The icon labels in Load spell the same numbers out as text, so change both
        /// together.
        /// </summary>
        private const int hpCost = 3;
        private const int shieldCost = 10;
        private const int lifeCost = 5;

        /// <summary>
        /// These shapes are built empty here and get their place, size and texture in Load.
        /// </summary>
        private XNACS1Rectangle dialog = new XNACS1Rectangle();
        private XNACS1Circle shield = new XNACS1Circle();
        private XNACS1Circle lifeUp = new XNACS1Circle();
        private XNACS1Circle healthUp = new XNACS1Circle();
        private XNACS1Rectangle itemsForSell = new XNACS1Rectangle();
        
        private Hero fukuda;
        private market2.items currentItem = items.mNone;
        /// <summary>
        /// Stick cooldown in frames. shieldCost is reused as its reset value, so changing the
        /// shield price also changes the delay.
        /// </summary>
        private int timer;
        private SalesPerson salesRep;
        private bool skip = false;

        // hero is the class that will hold the information of Player:ninja
        public market2(ref Hero hero) :base(){
            // World size and background are set when the market is constructed, before Load runs.
            XNACS1Base.World.SetWorldCoordinate(new Vector2(0, 0), 200);
            XNACS1Base.World.SetBackgroundColor(Color.White);
            XNACS1Base.World.SetBackgroundTexture("backgroundForMarket");
            fukuda = hero;
            fukuda.hp = hero.hp;
            fukuda.hp.Center = hero.hp.Center;
            fukuda.lifeCount = hero.lifeCount;
            fukuda.hp.Center = hero.hp.Center;
            fukuda.hpCount = hero.hpCount;
            fukuda.goldCount = hero.goldCount;


        }
        public override void Load()
        {
            base.Load();

            fukuda.hp.AddToAutoDrawSet(); 
            fukuda.angel.AddToAutoDrawSet(); 
            fukuda.life.AddToAutoDrawSet();
            fukuda.gold.AddToAutoDrawSet();

            fukuda.CenterX = 50;
            fukuda.CenterY = 30;
            // The counters sit in a column at x 5, 10 units apart below the top edge.
            fukuda.life.CenterX = 5;
            fukuda.hp.CenterX = 5;
            fukuda.gold.CenterX = 5;

            fukuda.life.CenterY = XNACS1Base.World.WorldMax.Y - 10;
            fukuda.hp.CenterY = XNACS1Base.World.WorldMax.Y - 20;
            fukuda.gold.CenterY = XNACS1Base.World.WorldMax.Y - 30;
            
            //Initiate the Dialog that display the thing that player could buy
            timer = shieldCost;
            dialog.Center = new Vector2(135, 40);
            dialog.Width = 75;
            dialog.Height = 80;
            dialog.Texture = "storeScroll";
            // Initiate the item that player could buy
            
            itemsForSell.Center = new Vector2(50, 40);
            itemsForSell.Width = 75;
            itemsForSell.Height = 80;
            itemsForSell.Texture = "itemScroll";

             // Icons stand at x 118, 135 and 152 for shield, life and health; leading line breaks
             // push each label below its icon.
             shield.Texture = "shield";
            shield.CenterX = 118;
            shield.CenterY = 30;
            shield.Radius = 10;
            shield.Label = "\n\n\nShield" + "\n10 Coins";

             lifeUp.Texture = "miso";
            lifeUp.CenterX = 135;
            lifeUp.CenterY = 30;
            lifeUp.Radius = 10;
            lifeUp.Label = "\n\n\nLife Up" +
                "\n5 coins";

             healthUp.Texture = "sushiSet";
            healthUp.CenterX = 152;
            healthUp.CenterY = 30;
            healthUp.Radius = 8;
            healthUp.Label = "\n\n\nHealth Up" +
                "\n3 Coins";

            // Initiate the SalesPerson
            salesRep = new SalesPerson(new Vector2(185, 20));
           
        }
        /// <summary>
        /// Removes only shop objects; the hero and its counters stay in the draw set.
        /// </summary>
        public override void Unload()
        {
            healthUp.RemoveFromAutoDrawSet();
            itemsForSell.RemoveFromAutoDrawSet();
            lifeUp.RemoveFromAutoDrawSet();
            shield.RemoveFromAutoDrawSet();
            dialog.RemoveFromAutoDrawSet();
            salesRep.RemoveFromAutoDrawSet();

        } 

        public void checkPrice(){


        }
        public override void update()
        {
            
            salesRep.update();

            // Leading spaces push each count to the right of its counter's icon.
            fukuda.life.Label = "             X " + fukuda.lifeCount;
            fukuda.hp.Label = "           X " + fukuda.hpCount;
            fukuda.gold.Label = "           X " + fukuda.goldCount;
            // Example: after a move sets timer to 10, it reads -1 on the eleventh update, so a
            // held stick steps once every 11 frames.
            timer--;
           
                XNACS1Base.EchoToTopStatus("     Press 'A' to purchase item and press Start('W') to continue to next level.");

                // Left steps mNone to mHealth to mLife to mShield and back to mNone, which moves
                // the highlight leftward across the icons; right goes the opposite way. Each case
                // colors its own label yellow and the others black.
                switch (currentItem)
                {
                    case market2.items.mNone:

                        healthUp.LabelColor = Color.Black;
                        lifeUp.LabelColor = Color.Black;
                        shield.LabelColor = Color.Black;
                        if (XNACS1Base.GamePad.ThumbSticks.Left.X < 0 && timer < 0)
                        {
                            currentItem = items.mHealth;
                            timer = shieldCost;
                        }
                        if (XNACS1Base.GamePad.ThumbSticks.Left.X > 0 && timer < 0)
                        {
                            timer = shieldCost;
                            currentItem = items.mShield;
                        }
                        break;

                    case market2.items.mHealth:
                        healthUp.LabelColor = Color.Yellow;
                        lifeUp.LabelColor = Color.Black;
                        shield.LabelColor = Color.Black;
                        // Health needs at least 3 gold and an hp count under 3. After a purchase,
                        // the stick checks below still run in the same frame and can move the
                        // selection off mNone.
                        if (XNACS1Base.GamePad.ButtonAClicked() && fukuda.getGoldCount() >= hpCost && fukuda.getHpCount() < 3)
                        {
                            fukuda.setHpCount();
                            fukuda.goldDecrease(hpCost);
                            XNACS1Base.PlayACue("buy");
                            currentItem = items.mNone;
                        }

                        if (XNACS1Base.GamePad.ThumbSticks.Left.X < 0 && timer < 0)
                        {
                            timer = shieldCost;
                            currentItem = items.mLife;
                        }
                        if (XNACS1Base.GamePad.ThumbSticks.Left.X > 0 && timer < 0)
                        {
                            timer = shieldCost;
                            currentItem = items.mNone;
                        }
                        break;

                    case market2.items.mLife:
                        healthUp.LabelColor = Color.Black;
                        lifeUp.LabelColor = Color.Yellow;
                        shield.LabelColor = Color.Black;
                        // A life is gated on gold alone.
                        if (XNACS1Base.GamePad.ButtonAClicked() && fukuda.getGoldCount() >= lifeCost)
                        {
                            fukuda.setLifeCount();
                            fukuda.goldDecrease(lifeCost);
                            XNACS1Base.PlayACue("buy");
                            currentItem = items.mNone;
                        }


                        if (XNACS1Base.GamePad.ThumbSticks.Left.X < 0 && timer < 0)
                        {
                            timer = shieldCost;
                            currentItem = items.mShield;
                        }
                        if (XNACS1Base.GamePad.ThumbSticks.Left.X > 0 && timer < 0)
                        {
                            timer = shieldCost;
                            currentItem = items.mHealth;
                        }
                        break;

                    case market2.items.mShield:
                        healthUp.LabelColor = Color.Black;
                        lifeUp.LabelColor = Color.Black;
                        shield.LabelColor = Color.Yellow;
                        // A shield can be bought only while the hero has none; hasShield is set
                        // after the gold is taken.
                        if (XNACS1Base.GamePad.ButtonAClicked() && fukuda.getGoldCount() >= shieldCost && fukuda.hasShield == false)
                        {
                            fukuda.goldDecrease(shieldCost);
                            XNACS1Base.PlayACue("buy");
                            currentItem = items.mNone;
                            fukuda.hasShield = true;
                        }

                        if (XNACS1Base.GamePad.ThumbSticks.Left.X < 0 && timer < 0)
                        {
                            timer = shieldCost;
                            currentItem = items.mNone;
                        }
                        if (XNACS1Base.GamePad.ThumbSticks.Left.X > 0 && timer < 0)
                        {
                            timer = shieldCost;
                            currentItem = items.mLife;
                        }
                        break;



                }
                // Start marks the shop done and clears the status prompt that is written on every
                // frame above.
                if (XNACS1Base.GamePad.ButtonStartClicked())
                {

                    isCompleted = true;
                    XNACS1Base.EchoToTopStatus(null);


                }
        
            base.update();

        }
    }
}
