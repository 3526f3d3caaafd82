/*
 * Keeps a list of Baddie3 objects. On each update it pushes overlapping ones apart along X,
 * updates each one against the hero, and drops any that have fallen completely below the bottom of
 * the world. Dropping one also takes it out of the auto-draw set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace BRIVIRIO
{
    class Baddie3Sets
    {
        List<Baddie3> solid;
        public Baddie3Sets()
        {
            solid = new List<Baddie3>();
        }
        public void add(Baddie3 a)
        {
            solid.Add(a);
        }
        public void remove(Baddie3 a)
        {
            a.RemoveFromAutoDrawSet();
            solid.Remove(a);
        }
        public int getSize()
        {
            return solid.Count();
        }
        
        /// <summary>
        /// An overlap is resolved by placing the two objects on either side of their X midpoint,
        /// each one first-object Radius away from it. For example, centers 10 and 14 with radius 3
        /// give a midpoint of 12, so the left object moves to 9 and the right one to 15.
        /// </summary>
        public void update(Hero hero)
        {
       
            for (int i = 0; i < solid.Count; i++)
            {
                for(int j = 1; j <solid.Count; j++){
                    if (i != j && solid[i].Collided(solid[j]))
                    {
                        float mid = (solid[i].CenterX + solid[j].CenterX) / 2;
                        if (solid[i].LeftOf(solid[j]))
                        {
                            solid[i].CenterX = mid - solid[i].Radius;
                            solid[j].CenterX = mid + solid[i].Radius;
                        }
                        else
                        {
                            solid[i].CenterX = mid + solid[i].Radius;
                            solid[j].CenterX = mid - solid[i].Radius;
                        }
                    }
                }
                    solid[i].update(hero);
                    if (solid[i].CenterY + solid[i].Radius < XNACS1Base.World.WorldMin.Y)
                    {
                        remove(solid[i]);
                        // Removal shifts the later items down one slot, so the index steps back to
                        // avoid skipping the item that moved into this slot.
                        i--;
                    }
            }
        }
    }
}
