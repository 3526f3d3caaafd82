/*
 * Holds the BaddieExtra enemies of a level and updates them together each frame, along with either
 * a bun or a dart. Before each baddie's Update, it grants that baddie its one gold roll if it has
 * slept and has not yet been counted.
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
    class BaddieExtraSet
    {
        List<BaddieExtra> solidC;
        int hitBaddie;

        public BaddieExtraSet()
        {
            solidC = new List<BaddieExtra>();
            hitBaddie = 0;
        }

        public int baddieHit()
        {
            return hitBaddie;
        }
        public void add(BaddieExtra a)
        {
            solidC.Add(a);
        }

        /// <summary>
        /// Also removes the baddie from the library's auto-draw set, so it stops being drawn as
        /// well as updated.
        /// </summary>
        public void remove(BaddieExtra a)
        {
            a.RemoveFromAutoDrawSet();
            solidC.Remove(a);
        }

        public int getSize()
        {
            return solidC.Count;
        }

        /// <summary>
        /// Throws for an index outside 0 to getSize() - 1, as List indexing does.
        /// </summary>
        public BaddieExtra getIndexOf(int i)
        {
            return solidC[i];
        }

        /// <summary>
        /// The gold check runs before Update, so a baddie put to sleep during this frame gets its
        /// roll on the next call.
        /// </summary>
        public void updateBaddieExtra(Hero hero, Buns sleepBuns)
        {
            for (int i = 0; i < solidC.Count(); i++)
            {
                if (solidC[i].baddieSleepCounted() && !solidC[i].returnCounted())
                {
                    solidC[i].goldGenerator();
                    solidC[i].setCounted(true);
                }
                solidC[i].Update(hero, sleepBuns);
            }
        }

        public void updateBaddieExtra(Hero hero, Darts dart)
        {
            for (int i = 0; i < solidC.Count(); i++)
            {
                if (solidC[i].baddieSleepCounted() && !solidC[i].returnCounted())
                {
                    solidC[i].goldGenerator();
                    solidC[i].setCounted(true);
                }
                solidC[i].Update(hero, dart);
            }
        }
    }
}
