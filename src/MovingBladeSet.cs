/*
 * Holds moving blades and resolves collisions against them. Update bounces the hero, the bun, and
 * each baddie with the bomb at the same index off every blade. UpdateTo bounces only the hero and
 * then advances each blade's patrol.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BRIVIRIO
{ // list of multiple bamboo poles, allow the character to reach higher places
    class MovingBladeSet
    {
        private List<MovingBlade> mbSet;
        public MovingBladeSet()
        {
            mbSet = new List<MovingBlade>();
        }
        public void add(MovingBlade a)
        {
            mbSet.Add(a);
        }
        public void remove(MovingBlade a)
        {
            a.RemoveFromAutoDrawSet();
            mbSet.Remove(a);
        }
        public int getSize()
        {
            return mbSet.Count;
        }


        public void Update(SolidCircle hero, SolidCircle bun, BaddieSet1 baddies, BombSet bombs)
        {
            foreach (MovingBlade a in mbSet)
            {
                hero.Reflect(a);
                bun.Reflect(a);
            }
            // Bombs are indexed with the baddie index, so the bomb set must hold at least as many
            // entries as the baddie set.
            for (int i = 0; i < baddies.getSize(); i++)
            {// bad vs bomb
                foreach (MovingBlade b in mbSet)
                {
                    baddies.getIndexOf(i).Reflect(b);
                    bombs.getIndexOf(i).Reflect(b);
                }
            }
        }
        public void UpdateTo(Hero hero)
        {
            foreach (MovingBlade a in mbSet)
            {
                hero.Reflect(a);
                a.Update(hero);
            }
        }
        


        public MovingBlade getIndexOf(int i)
        {
            return mbSet[i];
        }
    }
}
