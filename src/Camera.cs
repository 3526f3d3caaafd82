using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace BRIVIRIO
{
    /// <summary>
    /// Controls the world view: sets it, pans it and zooms it, always with a 16:9 aspect ratio.
    /// </summary>
    public class Camera
    {
        private float mSafeZone = 0.4f;  // Safe zone percentage

        /// <summary>
        /// Centres a view of the given width on focusCenter. Example: width 160 gives height 90, so
        /// WorldMin = focus - (80, 45).
        /// </summary>
        public Camera(Vector2 focusCenter, float worldWidth)
        {  // default camera w/h ratio: 16/9
            Vector2 lowerLeft;
            
            lowerLeft = new Vector2();
            float height = worldWidth * 9 / 16;
            lowerLeft.X = focusCenter.X - worldWidth / 2;
            lowerLeft.Y = focusCenter.Y - height / 2;

            XNACS1Base.World.SetWorldCoordinate(lowerLeft, worldWidth);
        }
        public void MoveCamera(Vector2 delta)
        {
            XNACS1Base.World.SetWorldCoordinate(XNACS1Base.World.WorldMin + delta, XNACS1Base.World.WorldDimension.X);
        }

        /// <summary>
        /// Keeps the view centre fixed while resizing. Negative deltaX zooms in, and a result of
        /// zero or less gives an empty view.
        /// </summary>
        public void ZoomBy(float deltaX)
        {
            float newW = XNACS1Base.World.WorldDimension.X + deltaX;
            float newH = newW * 9 / 16;
            // Find the left&bottom corner
            float wDiff = 0.5f * (newW - XNACS1Base.World.WorldDimension.X);
            float hDiff = 0.5f * (newH - XNACS1Base.World.WorldDimension.Y);
            Vector2 newMin = XNACS1Base.World.WorldMin - new Vector2(wDiff, hDiff);
            // setup (create) the new world cooridnate
            XNACS1Base.World.SetWorldCoordinate(newMin, newW);
        }

        public float SafeZonePercentage
        {
            get { return mSafeZone; }
            // Clamped to the range 0 to 0.45, so the left and right margins never cross.
            set
            {
                mSafeZone = value;
                if (mSafeZone > 0.45f)
                {    // too big
                    mSafeZone = 0.45f;  // max 0.45
                }
                else if (mSafeZone < 0.0f)
                {    // less than it should be
                    mSafeZone = 0.0f;   // fully focused camera
                }
            }
        }

        public void KeepPointInSafeZone(Vector2 pt)
        {
            // Distance from each edge that the point must keep. Example: at 0.45 and a width of
            // 100, a point closer than 45 to the right edge pans the view.
            Vector2 safeDim = SafeZonePercentage * XNACS1Base.World.WorldDimension; // the safe zone dimension. So the culatitin to below is simpler

            Vector2 delta = Vector2.Zero;

            // Check deltaX first
            float dXRight = pt.X - (XNACS1Base.World.WorldMax.X - safeDim.X);
            if (dXRight > 0)
            {   // too close to the right side
                delta.X = dXRight;
            }
            else
            {
                float dXLeft = XNACS1Base.World.WorldMin.X + safeDim.X - pt.X;
                if (dXLeft > 0)
                {   // too close to the left side
                    delta.X = -dXLeft;
                }
            }

            MoveCamera(delta);
        }



    }

}
