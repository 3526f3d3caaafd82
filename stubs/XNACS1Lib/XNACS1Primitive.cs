// Stand-in for the course library XNACS1Lib, built on MonoGame: the drawn shapes, their motion and
// their contact tests.
using System;
using Microsoft.Xna.Framework;

namespace XNAGameConstruction
{
    // The game's files import this namespace and use nothing from it; a type keeps it in the build.
    internal static class Namespace { }
}

namespace XNACS1Lib
{
    /// <summary>
    /// A shape in world units. It joins the auto-draw set when made.
    /// </summary>
    public abstract class XNACS1Primitive
    {
        private const float kTouch = 0.001f;

        public Vector2 Center;
        public Vector2 Velocity;
        public bool ShouldTravel;
        public bool Visible = true;
        public string Texture;
        public Color TextureTintColor = Color.White;
        public Color Color = Color.White;
        public string Label;
        public Color LabelColor = Color.Black;
        /// <summary>
        /// Degrees, counter-clockwise with world y up.
        /// </summary>
        public float RotateAngle;

        protected XNACS1Primitive()
        {
            AddToAutoDrawSet();
        }

        /// <summary>
        /// Half the width and half the height.
        /// </summary>
        protected internal abstract Vector2 Extent { get; }
        protected virtual bool Round => true;

        public float CenterX { get => Center.X; set => Center.X = value; }
        public float CenterY { get => Center.Y; set => Center.Y = value; }
        public float VelocityX { get => Velocity.X; set => Velocity.X = value; }
        public float VelocityY { get => Velocity.Y; set => Velocity.Y = value; }

        public float Speed
        {
            get => Velocity.Length();
            set => Velocity = VelocityDirection * value;
        }

        public Vector2 VelocityDirection
        {
            get => Velocity == Vector2.Zero ? Vector2.Zero : Vector2.Normalize(Velocity);
            set => Velocity = Vector2.Normalize(value) * Speed;
        }

        public Vector2 FrontDirection
        {
            get
            {
                float radians = MathHelper.ToRadians(RotateAngle);
                return new Vector2((float)Math.Cos(radians), (float)Math.Sin(radians));
            }
        }

        public void AddToAutoDrawSet()
        {
            if (!XNACS1Base.World.DrawSet.Contains(this))
                XNACS1Base.World.DrawSet.Add(this);
        }

        public void RemoveFromAutoDrawSet()
        {
            XNACS1Base.World.DrawSet.Remove(this);
        }

        /// <summary>
        /// Two circles meet by centre distance; otherwise a circle counts as its bounding square.
        /// Touching counts; Visible plays no part.
        /// </summary>
        public bool Collided(XNACS1Primitive other)
        {
            if (Round && other.Round)
                return Vector2.Distance(Center, other.Center) <= Extent.X + other.Extent.X + kTouch;
            Vector2 gap = new Vector2(Math.Abs(CenterX - other.CenterX), Math.Abs(CenterY - other.CenterY));
            return gap.X <= Extent.X + other.Extent.X + kTouch && gap.Y <= Extent.Y + other.Extent.Y + kTouch;
        }

        /// <summary>
        /// This centre lies left of the other's left edge.
        /// </summary>
        public bool LeftOf(XNACS1Primitive other) => CenterX < other.CenterX - other.Extent.X;
        public bool RightOf(XNACS1Primitive other) => CenterX > other.CenterX + other.Extent.X;
        public bool Above(XNACS1Primitive other) => CenterY > other.CenterY + other.Extent.Y;
    }

    public class XNACS1Circle : XNACS1Primitive
    {
        public float Radius = 1;

        public XNACS1Circle()
        {
        }

        public XNACS1Circle(Vector2 center, float radius, string texture)
        {
            Center = center;
            Radius = radius;
            Texture = texture;
        }

        protected internal override Vector2 Extent => new Vector2(Radius);
    }

    public class XNACS1Rectangle : XNACS1Primitive
    {
        public float Width = 1, Height = 1;

        public XNACS1Rectangle()
        {
        }

        public XNACS1Rectangle(Vector2 center, float width, float height) : this(center, width, height, null)
        {
        }

        public XNACS1Rectangle(Vector2 center, float width, float height, string texture)
        {
            Center = center;
            Width = width;
            Height = height;
            Texture = texture;
        }

        /// <summary>
        /// A bar of the given width from one point to the other.
        /// </summary>
        public XNACS1Rectangle(Vector2 from, Vector2 to, float width, string texture)
            : this((from + to) / 2, Vector2.Distance(from, to), width, texture)
        {
            RotateAngle = MathHelper.ToDegrees((float)Math.Atan2(to.Y - from.Y, to.X - from.X));
        }

        public Vector2 LowerLeft => Center - Extent;

        protected internal override Vector2 Extent => new Vector2(Width, Height) / 2;
        protected override bool Round => false;
    }
}
