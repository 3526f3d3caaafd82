// Stand-in for the course library XNACS1Lib, built on MonoGame: the world coordinate system, the
// background, and the auto-draw set with its per-frame travel.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace XNACS1Lib
{
    /// <summary>
    /// The edge that ClampAtWorldBound found crossed.
    /// </summary>
    public enum BoundCollideStatus
    {
        CollideNone,
        CollideTop,
        CollideBottom,
        CollideLeft,
        CollideRight
    }

    public class GameWorld
    {
        internal readonly List<XNACS1Primitive> DrawSet = new List<XNACS1Primitive>();
        internal string BackgroundTexture;
        internal Color BackgroundColor = Color.Black;

        public Vector2 WorldMin { get; private set; }
        public Vector2 WorldDimension { get; private set; }
        public Vector2 WorldMax => WorldMin + WorldDimension;

        internal GameWorld()
        {
            SetWorldCoordinate(Vector2.Zero, 200);
        }

        /// <summary>
        /// The height follows the 16:9 window: width * 9 / 16.
        /// </summary>
        public void SetWorldCoordinate(Vector2 min, float width)
        {
            WorldMin = min;
            WorldDimension = new Vector2(width, width * 9 / 16);
        }

        public void SetBackgroundTexture(string texture)
        {
            BackgroundTexture = texture;
        }

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        public void RemoveAllFromDrawSet()
        {
            DrawSet.Clear();
        }

        /// <summary>
        /// Moves the primitive so that its whole shape lies inside the world, and returns the first
        /// edge it had crossed: left and right before top and bottom.
        /// </summary>
        public BoundCollideStatus ClampAtWorldBound(XNACS1Primitive p)
        {
            Vector2 low = WorldMin + p.Extent, high = WorldMax - p.Extent;
            BoundCollideStatus status = p.CenterX < low.X ? BoundCollideStatus.CollideLeft
                : p.CenterX > high.X ? BoundCollideStatus.CollideRight
                : p.CenterY > high.Y ? BoundCollideStatus.CollideTop
                : p.CenterY < low.Y ? BoundCollideStatus.CollideBottom
                : BoundCollideStatus.CollideNone;
            p.Center = Vector2.Clamp(p.Center, low, high);
            return status;
        }

        /// <summary>
        /// The library's own work each frame: members that travel move by their velocity, and
        /// emitters follow what they are attached to and age their particles.
        /// </summary>
        public void Advance()
        {
            foreach (XNACS1Primitive p in DrawSet.ToArray())
            {
                if (p.ShouldTravel)
                    p.Center += p.Velocity;
                (p as XNACS1ParticleEmitter)?.Age();
            }
        }
    }
}
