using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace BRIVIRIO
{
    // A stationary bamboo pole to aid centain games requirement. The platform can carry the Fukudaman to climb higher,
    // or it can be an obstacle for the Fukudaman to reach the higher place
    class Blades : SolidRect
    {
        /// <summary>
        /// Default size, used by the constructors that do not take a width or height.
        /// </summary>
        private const float kBladeWidth = 42;
        private const float kBladeHeight = 3;
        public Blades()
        {
            // Parameterless blade starts at a fixed placeholder position of (10, 10).
            Center = new Vector2(10, 10);
            Width = kBladeWidth;
            Height = kBladeHeight;
            Texture = "bamboo";
        }
        public Blades(Vector2 pos)
        {
            Center = pos;
            Width = kBladeWidth;
            Height = kBladeHeight;
            Texture = "bamboo";

        }
        public Blades(Vector2 pos, float width)
        {
            Center = pos;
            Width = width;
            Height = kBladeHeight;
            Texture = "bamboo";
        }

        public Blades(Vector2 pos, float width, float height, string texture)
        {
            Center = pos;
            Width = width;
            Height = height;
            Texture = texture;
        }
  
        /// <summary>
        /// Per-frame hook called by SolidRectSet.UpdateTo; fixed blades do nothing, while
        /// MovingBlade overrides it.
        /// </summary>
        public virtual void Update(Hero fukuda)  {      }

    }
}
