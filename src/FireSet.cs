/*
 * Holds Fire objects and updates each one against the hero and a villain taken from the BaddieSet2
 * at the same index, so fire j is always paired with villain j.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace BRIVIRIO
{
    class FireSet
    {
        List<Fire> fire;
        public FireSet()
        {
            fire = new List<Fire>();
        }
        public void add(Fire a)
        {
            fire.Add(a);
        }
        public void remove(Fire a)
        {
            a.RemoveFromAutoDrawSet();
            fire.Remove(a);
        }
        public int getSize()
        {
            return fire.Count();
        }
        public Fire getIndexOf(int i)
        {
            return fire[i];
        }
        public void updateFire(Hero hero, BaddieSet2 villian)
        {
            for (int j = 0; j < fire.Count; j++)
            {
                fire[j].updateFire(hero, villian.getIndexOf(j));
            }
        }
    }
}
