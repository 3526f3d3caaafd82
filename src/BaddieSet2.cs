/*
 * Keeps a list of Baddie2 objects and steps each one every frame. updateBaddie2 pairs the baddie
 * at index i with the fire object at the same index of the FireSet, so both sets must stay in the
 * same order and the fire set must be at least as long.
 */
using System;
using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO
{
    class BaddieSet2
    {
        private List<Baddie2> solidC;
        public BaddieSet2()
        {
            solidC = new List<Baddie2>();
        }

        public void add(Baddie2 a)
        {
            solidC.Add(a);
        }
        public void remove(Baddie2 a)
        {
            a.RemoveFromAutoDrawSet();
            solidC.Remove(a);
        }
        public int getSize()
        {
            return solidC.Count;
        }
        public Baddie2 getIndexOf(int i)
        {
            return solidC[i];
        }

        public void updateBaddie2(Hero hero, Darts dart, FireSet fire)
        {
            for (int i = 0; i < solidC.Count(); i++)
            {
                // Gold is made once per baddie: the first frame it is found asleep triggers it,
                // and the counted flag blocks every later frame.
                if (solidC[i].baddieSleepCounted() && solidC[i].returnCounted() == false)
                {
                    solidC[i].goldGenerator();
                    solidC[i].setCounted(true);
                }
                solidC[i].update(hero, dart, fire.getIndexOf(i));
            }
        }
    }
}
