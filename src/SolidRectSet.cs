/*
 * Holds static blades and resolves collisions against them the same way MovingBladeSet does.
 * Update bounces the hero, the bun, and each baddie with the bomb at the same index off every
 * rectangle. UpdateTo bounces the hero and then calls each blade's own Update.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;

namespace BRIVIRIO
{
    class SolidRectSet
    {
        private List<SolidRect> solidR;
        public SolidRectSet()
        {
            solidR = new List<SolidRect>();
        }

        public void add(SolidRect a)
        {
            solidR.Add(a);
        }
        public void remove(SolidRect a)
        {
            a.RemoveFromAutoDrawSet();
            solidR.Remove(a);
        }
        public int getSize()
        {
            return solidR.Count;
        }
        public void Update(SolidCircle hero, SolidCircle bun, BaddieSet1 baddies, BombSet bombs)
        {
            foreach (SolidRect a in solidR)
            {
                hero.Reflect(a);
                bun.Reflect(a);
            }
            // The bomb set must hold at least as many entries as the baddie set, because both are
            // read with the same index.
            for (int i = 0; i < baddies.getSize(); i ++)
            {// baddie and bomb
                
                foreach (SolidRect b in solidR)
                {
                    
                    baddies.getIndexOf(i).Reflect(b);
                    bombs.getIndexOf(i).Reflect(b);
                }
         
            }
        }
        public void UpdateTo(Hero hero)
        {
            // The foreach casts every entry to Blades, so UpdateTo throws InvalidCastException if
            // the set holds a SolidRect that is not a Blades.
            foreach (Blades a in solidR)
            {
                hero.Reflect(a);
                a.Update(hero);
            }
        }
        public SolidRect getIndexOf(int i)
        {
            return solidR[i];
        }
    }
}
