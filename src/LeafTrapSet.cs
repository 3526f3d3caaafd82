/*
 * Holds Leaf traps in order, and each updateLeafSet call updates every leaf against the hero.
 * Removing a leaf also takes it out of the auto-draw set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
namespace BRIVIRIO
{
    class LeafTrapSet
    {
        List<Leaf> solidC;
        public LeafTrapSet()
        {
            solidC = new List<Leaf>();
        }
        public void add(Leaf a)
        {
            solidC.Add(a);
        }
        public void remove(Leaf a)
        {
            a.RemoveFromAutoDrawSet();
            solidC.Remove(a);
        }
        public int getSize()
        {
            return solidC.Count();
        }
        /// <summary>
        /// Indexes the list directly, so i must be from 0 to getSize() minus 1.
        /// </summary>
        public Leaf getIndexOf(int i)
        {
            return (solidC[i]);
        }
        public void updateLeafSet(Hero hero)
        {
            for (int i=0;i<solidC.Count();i++)
            {
                solidC[i].UpdateLeaf(hero);
            }
        }
    }
}
