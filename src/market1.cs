/*
 * Shop between levels. The thumbstick moves a highlight through the health, life and shield items,
 * and button A buys the highlighted item if the hero has enough gold and the item's own rule
 * allows it. The hero's lives, hp and gold counters sit on the left edge and are relabeled every
 * update. Pressing Start ends the level.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BRIVIRIO
{
    class market1:Level
    {
        private Hero fukuda;
        private XNACS1Rectangle dialog = new XNACS1Rectangle();
        private XNACS1Circle shield = new XNACS1Circle();
        private XNACS1Circle lifeUp = new XNACS1Circle();
        private XNACS1Circle healthUp = new XNACS1Circle();
        private XNACS1Rectangle itemsForSell = new XNACS1Rectangle();
        /// <summary>
        /// Prices are in gold; shieldCost also serves as the reset value for timer.
        /// </summary>
        private const int hpCost = 3;
        private const int shieldCost = 10;
        private const int lifeCost = 5;
        /// <summary>
        /// The highlighted item; mNone means nothing is highlighted.
        /// </summary>
        private items currentItem;
        /// <summary>
        /// Number of updates until the thumbstick may move the highlight again. It counts down on
        /// every update, and a move only happens once it is below zero.
        /// </summary>
        private int timer;
        private SalesPerson salesRep;
        private bool skip;

        public enum items
        {
            mNone,
            mHealth,
            mLife,
            mShield
        }
        /// <summary>
        /// Stores the caller's hero in fukuda, so purchases act on that hero.
        /// </summary>
        public market1(ref Hero hero)
        {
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
            // The base load runs first; then the hero's counters are shown and stacked down the
            // left edge.
            base.Load();
            fukuda.hp.AddToAutoDrawSet();
            fukuda.angel.AddToAutoDrawSet();
            fukuda.life.AddToAutoDrawSet();
            fukuda.gold.AddToAutoDrawSet();
            fukuda.CenterX = 50;
            fukuda.CenterY = 30;
            fukuda.life.CenterX = 5;
            fukuda.hp.CenterX = 5;
            fukuda.gold.CenterX = 5;
            fukuda.life.CenterY = XNACS1Base.World.WorldMax.Y - 10;
            fukuda.hp.CenterY = XNACS1Base.World.WorldMax.Y - 20;
            fukuda.gold.CenterY = XNACS1Base.World.WorldMax.Y - 30;


            // With timer at 10, the first thumbstick move is taken on the 11th update, when timer
            // reaches -1.
            timer = shieldCost;
            dialog.Center = new Vector2(135, 40);
            dialog.Width = 75;
            dialog.Height = 80;
            dialog.Texture = "storeScroll";

            itemsForSell.Center = new Vector2(50, 40);
            itemsForSell.Width = 75;
            itemsForSell.Height = 80;
            itemsForSell.Texture = "itemScroll";

            shield.Texture = "shield";
            shield.CenterX = 118;
            shield.CenterY = 30;
            shield.Radius = 10;
            shield.Label = "\n\n\nShield\n10 Coins";


            lifeUp.Texture = "miso";
            lifeUp.CenterX = 135;
            lifeUp.CenterY = 30;
            lifeUp.Radius = 10;
            lifeUp.Label = "\n\n\nLife Up\n5 coins";

            healthUp.Texture = "sushiSet";
            healthUp.CenterX = 152;
            healthUp.CenterY = 30;
            healthUp.Radius = 8;
            healthUp.Label = "\n\n\nHealth Up\n3 Coins";
            // Salesperson on the right, updated first on each frame.
            salesRep = new SalesPerson(new Vector2(185, 20));

        }

        public override void Unload()
        {

            XNACS1Base.World.RemoveAllFromDrawSet();
        }

        public void checkPrice()
        {
        }

        public override void update()
        {
            salesRep.update();
            // Counters are relabeled on every update, so a purchase shows at once.
            fukuda.life.Label = "             X " + fukuda.lifeCount;
            fukuda.hp.Label = "           X " + fukuda.hpCount;
            fukuda.gold.Label = "           X " + fukuda.goldCount;

            timer--;

            // Pushing left steps None → Health → Life → Shield → None, and pushing right steps the
            // other way. Each move resets timer to 10, so holding the stick moves the highlight
            // about once every 11 updates.
            switch (currentItem)
            {
                case items.mNone:
                    healthUp.LabelColor = Color.Black;
                    lifeUp.LabelColor = Color.Black;
                    shield.LabelColor = Color.Black;
                    if (XNACS1Base.GamePad.ThumbSticks.Left.X < 0 && timer<0)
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
                case items.mHealth:
                    // The highlighted item's label is yellow and the others are black.
                    healthUp.LabelColor = Color.Yellow;
                    lifeUp.LabelColor = Color.Black;
                    shield.LabelColor = Color.Black;
                    // Health is sold only while hpCount is below 3, so health can never be bought
                    // above 3.
                    if (XNACS1Base.GamePad.ButtonAClicked() && fukuda.getGoldCount() >= hpCost && fukuda.getHpCount() < 3)
                    {
                        fukuda.setHpCount();
                        fukuda.goldDecrease(hpCost);
                        XNACS1Base.PlayACue("buy");
                        // A purchase drops the highlight back to mNone, although a stick move
                        // later in the same update can still change it.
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
                case items.mLife:
                    healthUp.LabelColor = Color.Black;
                    lifeUp.LabelColor = Color.Yellow;
                    shield.LabelColor = Color.Black;
                    // Lives have no upper limit.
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
                case items.mShield:
                    healthUp.LabelColor = Color.Black;
                    lifeUp.LabelColor = Color.Black;
                    shield.LabelColor = Color.Yellow;
                    // A shield is sold only when the hero has none, so the hero holds at most one.
                    if (XNACS1Base.GamePad.ButtonAClicked() && fukuda.getGoldCount() >= shieldCost && !fukuda.hasShield)
                    {
                        fukuda.goldDecrease(shieldCost);
                        XNACS1Base.PlayACue("buy");
                        currentItem = items.mNone;
                        fukuda.hasShield = true;
                    }
                    if (XNACS1Base.GamePad.ThumbSticks.Left.X < 0 && timer < 0)
                    {
                        timer =shieldCost;
                        currentItem = items.mNone;
                    }
                    if (XNACS1Base.GamePad.ThumbSticks.Left.X > 0 && timer < 0)
                    {
                        timer = shieldCost;
                        currentItem = items.mLife;
                    }
                    break;
                default:
                    break;
            }
            // Start marks the level completed and clears the top status line.
            if (XNACS1Base.GamePad.ButtonStartClicked())
            {
                isCompleted = true;
                XNACS1Base.EchoToTopStatus(null);
            }

            base.update();
        }



    }
}
