/*
 * Thin list wrapper for SolidCircle objects. Removing a circle also takes it off the auto-draw
 * set, and index access throws on out-of-range indexes as List does.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;

namespace BRIVIRIO
{
    class SolidCircleSet
    {
        private List<SolidCircle> solidC;
        public SolidCircleSet()
        {
            solidC = new List<SolidCircle>();
        }

        public void add(SolidCircle a)
        {
            solidC.Add(a);
        }
        public void remove(SolidCircle a)
        {
            a.RemoveFromAutoDrawSet();
            solidC.Remove(a);
        }
        public int getSize()
        {
            return solidC.Count;
        }
        public SolidCircle getIndexOf(int i)
        {
            return solidC[i];
        }


    }
}
