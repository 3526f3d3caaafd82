/*
 * A stationary character shows a scroll dialog once the hero touches it and keeps three flame
 * emitters circling around it. Each update advances a shared angle by 0.05, then repositions the
 * emitters around the spawn point and fires a burst from each.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAGameConstruction;
using XNACS1Lib;

namespace BRIVIRIO
{
    class Oni : SolidCircle
    {
        /// <summary>
        /// Placed 60 units left of and 40 units below the center at 40 by 80. Hidden until first
        /// contact, and nothing here hides it again.
        /// </summary>
        XNACS1Rectangle dialog;
        /// <summary>
        /// The fixed orbit center: the emitters circle this spawn point.
        /// </summary>
        Vector2 oniCircle;
        /// <summary>
        /// The orbit angle in radians. It starts at 0 and grows by 0.05 on each update.
        /// </summary>
        double i;
        XNACS1ParticleEmitter.ExplodeEmitter o1;
        XNACS1ParticleEmitter.ExplodeEmitter o2;
        XNACS1ParticleEmitter.ExplodeEmitter o3;

        public Oni(Vector2 center)
        {
            Texture = "Oni";
            ShouldTravel = false;
            Visible = true;
            Radius = 12;
            Center = center;

            dialog = new XNACS1Rectangle(new Vector2(CenterX - 60, CenterY - 40), 40, 80, "scroll");
            dialog.Visible = false;

            oniCircle = center;
            o1 = new XNACS1ParticleEmitter.ExplodeEmitter(oniCircle, 15, 4.0f, "flame", Color.OrangeRed, 10.0f);
            o2 = new XNACS1ParticleEmitter.ExplodeEmitter(oniCircle, 15, 4.0f, "flame", Color.OrangeRed, 10.0f);
            o3 = new XNACS1ParticleEmitter.ExplodeEmitter(oniCircle, 15, 4.0f, "flame", Color.OrangeRed, 10.0f);

            // With i at 0, all three emitters start 16 units above the center, since 8 * cos 0 * 2
            // is 16.
            o1.CenterX = 8 * (float)Math.Sin(i) * 2 + oniCircle.X;
            o1.CenterY = 8 * (float)Math.Cos(i) * 2 + oniCircle.Y;

            o2.CenterX = 8 * (float)Math.Sin(i / 2) * 2 + oniCircle.X;
            o2.CenterY = 8 * (float)Math.Cos(i / 2) * 2 + oniCircle.Y;

            o3.CenterX = 8 * (float)Math.Sin(i * 2) * 2 + oniCircle.X;
            o3.CenterY = 8 * (float)Math.Cos(i * 2) * 2 + oniCircle.Y;

        }
        public void update(Hero hero)
        {
            if (Collided(hero))
            {
                dialog.Visible = true;
            }
            i = i + .05;

            // The x and y of o1 use different phase offsets, so it traces an ellipse inside a
            // 32-unit square rather than a circle.
            o1.CenterX = 8 * (float)Math.Sin(i + 120) * 2 + oniCircle.X;
            o1.CenterY = 8 * (float)Math.Cos(i + 20) * 2 + oniCircle.Y;
            o1.Explode(5);

            // o2 turns at half the rate of i and o3 at twice it, so o3 completes a loop in about
            // 63 updates and o2 in about 251.
            o2.CenterX = 8 * (float)Math.Sin(i / 2) * 2 + oniCircle.X;
            o2.CenterY = 8 * (float)Math.Cos(i / 2) * 2 + oniCircle.Y;
            o2.Explode(5);

            o3.CenterX = 8 * (float)Math.Sin(i * 2) * 2 + oniCircle.X;
            o3.CenterY = 8 * (float)Math.Cos(i * 2) * 2 + oniCircle.Y;
            o3.Explode(5);




        }
    }

}
