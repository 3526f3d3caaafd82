/*
 * A library circle that can bounce off axis-aligned SolidRect blocks and off the world bounds.
 * Reflect pushes the circle out of a block it overlaps and rebuilds its velocity from two parts:
 * one along the block's front direction and one from that axis toward the circle. Update clamps
 * the circle at the world edges and, for moving circles, flips the matching velocity component.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    class SolidCircle : XNACS1Circle
    {
        private const float kRadius = 2.0f;

        public SolidCircle()
        {
        }

        public bool Reflect(SolidRect block)
        {
            //AXIS ALIGNED ASSUMPTION!!!!
            bool hitstatus = Collided(block);
            if (hitstatus)
            {
                // Projections onto this axis are compared with the block's Width and distances
                // across it with Height, so the axis runs along the block's length.
                Vector2 blockYAxis = block.FrontDirection;
                //find the project of circle center onto blockYAxis
                Vector2 delta = Center - block.Center;  // from block to circle
                float distProjectOnY = Vector2.Dot(delta, blockYAxis);
                Vector2 closestPt = block.Center + distProjectOnY * blockYAxis;
                Vector2 blockCloseToBallDir = Center - closestPt;
                float distToCircleCenter = blockCloseToBallDir.Length();
                blockCloseToBallDir = blockCloseToBallDir / distToCircleCenter;
                // circleVInY is the speed along the block. circleVInX is the speed across it,
                // negated so that scaling the unit direction by it points away from the block.
                float circleVInY = Vector2.Dot(Velocity, blockYAxis);
                float circleVInX = -Vector2.Dot(Velocity, blockCloseToBallDir);

                // Overlap across the block: half its height plus the radius, minus the current
                // gap. Example: height 3, radius 2 and gap 3 give 0.5, so the circle moves 0.5
                // outward.
                float distYtoBreach = block.Height / 2 + Radius - distToCircleCenter;
                // Past the block's end along its length, the circle is near a corner, and the
                // smaller overlap picks which face was breached.
                if (Math.Abs(distProjectOnY) > block.Width / 2)
                {
                    float distXtoBreach = block.Width / 2 + Radius - Math.Abs(distProjectOnY);
                    if (distYtoBreach < distXtoBreach)
                    { // Breached in Y direction first
                        if (distYtoBreach > 0)
                        {
                            // With SolidRect's elasticity 0 and friction 1, a top or bottom hit
                            // cancels the speed across the face and keeps the speed along it.
                            circleVInX *= block.Elasticity();
                            circleVInY *= block.FrictionReduction();
                            Center += distYtoBreach * blockCloseToBallDir;
                            Velocity = circleVInX * blockCloseToBallDir + circleVInY * blockYAxis;


                        }
                    }
                    else
                    {
                        if (distXtoBreach > 0)
                        {   // breached X first
                            circleVInY *= block.Elasticity();
                            circleVInX *= block.FrictionReduction();

                            // End-face hit: elasticity zeroes the speed along the block, the speed
                            // across it is kept, and the circle is pushed out along the axis on
                            // its own side.
                            Velocity = -circleVInX * blockCloseToBallDir - circleVInY * blockYAxis;
                            Vector2 deltaXUnitNorm = distXtoBreach * blockYAxis;
                            if (distProjectOnY > 0)
                            {
                                Center += deltaXUnitNorm;
                            }
                            else
                            {
                                Center -= deltaXUnitNorm;
                            }

                        }
                    }
                }
                else
                {
                    if (distYtoBreach > 0)
                    {   // reverse Y
                        circleVInX *= block.Elasticity();
                        circleVInY *= block.FrictionReduction();
                        Center += distYtoBreach * blockCloseToBallDir;
                        Velocity = circleVInX * blockCloseToBallDir + circleVInY * blockYAxis;
                    }
                }
            }




            return hitstatus;
        } 


        public virtual void Update(SolidCircle hero, SolidRectSet mAllBlades, SolidCircle bad, float deltaX)
        {
            // The returned bound status picks the component to flip: a top or bottom hit flips y
            // and a left or right hit flips x, but only for travelling circles.
            BoundCollideStatus bcs = XNACS1Base.World.ClampAtWorldBound(this);
            if (ShouldTravel)
            { // apply 'reflection'
                switch (bcs)
                {
                    case BoundCollideStatus.CollideTop:
                    case BoundCollideStatus.CollideBottom:
                        VelocityY = -VelocityY;
                        break;
                    case BoundCollideStatus.CollideLeft:
                    case BoundCollideStatus.CollideRight:
                        VelocityX = -VelocityX;
                        break;
                }

                

            }
        }

    }
}
