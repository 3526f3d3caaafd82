/*
 * Holds Baddie1 enemies and updates them each frame together with a bomb set and a bun or dart.
 * Each baddie that has slept gets one gold roll before its update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNAGameConstruction;
using System.Collections.Generic;
using System.Linq;
using XNACS1Lib;

namespace BRIVIRIO
{
    class BaddieSet1
    {
        List<Baddie1> solidC;

        public BaddieSet1()
        {
            solidC = new List<Baddie1>();
        }

        public void add(Baddie1 a)
        {
            solidC.Add(a);
        }

        public void remove(Baddie1 a)
        {
            // Takes the baddie out of the auto-draw set as well as the list.
            a.RemoveFromAutoDrawSet();
            solidC.Remove(a);
        }

        public int getSize()
        {
            return solidC.Count;
        }

        public Baddie1 getIndexOf(int i)
        {
            return solidC[i];
        }

        /// <summary>
        /// Baddie i is paired with bomb.getIndexOf(i), so the bomb set must supply an entry for
        /// every baddie index, in the same order.
        /// </summary>
        public void updateBaddie(Hero hero, BombSet bomb, Buns sleepbun)
        {
            for (int i = 0; i < solidC.Count(); i++)
            {
                if (solidC[i].baddieSleepCounted() && !solidC[i].returnCounted())
                {
                    solidC[i].goldGenerator();
                    solidC[i].setCounted(true);
                }
                solidC[i].update(hero, bomb.getIndexOf(i), sleepbun);
            }
        }

        public void updateBaddie(Hero hero, BombSet bomb, Darts dart)
        {
            for (int i = 0; i < solidC.Count(); i++)
            {
                if (solidC[i].baddieSleepCounted() && !solidC[i].returnCounted())
                {
                    solidC[i].goldGenerator();
                    solidC[i].setCounted(true);
                }

                solidC[i].update(hero, bomb.getIndexOf(i), dart);

            }
        }

    }
}
