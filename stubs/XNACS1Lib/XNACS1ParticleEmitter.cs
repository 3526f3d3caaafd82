// Stand-in for the course library XNACS1Lib, built on MonoGame: particle emitters. An emitter is
// never drawn as a sprite, only its particles, which fade and go after their life.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace XNACS1Lib
{
    public abstract class XNACS1ParticleEmitter : XNACS1Primitive
    {
        internal struct Particle
        {
            public Vector2 Position, Velocity;
            public float Size;
            public int Age;
        }

        internal readonly List<Particle> Particles = new List<Particle>();
        internal readonly int Life;
        private readonly float speed;

        /// <summary>
        /// Each frame the emitter moves to this primitive's centre.
        /// </summary>
        public XNACS1Primitive AttachedPrimitive;
        /// <summary>
        /// Size of new particles; the emitter collides as a circle of this radius.
        /// </summary>
        public float InitialSize;

        private XNACS1ParticleEmitter(Vector2 center, int life, float size, string texture, Color tint, float speed)
        {
            Center = center;
            Life = life;
            InitialSize = size;
            Texture = texture;
            TextureTintColor = tint;
            this.speed = speed;
        }

        protected internal override Vector2 Extent => new Vector2(InitialSize);

        /// <summary>
        /// Flings n particles out at random, each to go up to speed world units over its life.
        /// </summary>
        public void Explode(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Vector2 direction = new Vector2(XNACS1Base.RandomFloat(-1, 1), XNACS1Base.RandomFloat(-1, 1));
                if (direction != Vector2.Zero)
                    direction.Normalize();
                Emit(direction * XNACS1Base.RandomFloat(0, speed) / Life);
            }
        }

        private void Emit(Vector2 velocity)
        {
            Particles.Add(new Particle { Position = Center, Velocity = velocity, Size = InitialSize });
        }

        internal virtual void Age()
        {
            if (AttachedPrimitive != null)
                Center = AttachedPrimitive.Center;
            for (int i = Particles.Count - 1; i >= 0; i--)
            {
                Particle p = Particles[i];
                p.Position += p.Velocity;
                p.Age++;
                if (p.Age >= Life)
                    Particles.RemoveAt(i);
                else
                    Particles[i] = p;
            }
        }

        public class ExplodeEmitter : XNACS1ParticleEmitter
        {
            public ExplodeEmitter(Vector2 center, int life, float size, string texture, Color tint, float speed)
                : base(center, life, size, texture, tint, speed)
            {
            }
        }

        /// <summary>
        /// Leaves one particle a frame where it stands.
        /// </summary>
        public class TailEmitter : XNACS1ParticleEmitter
        {
            public TailEmitter(Vector2 center, int life, float size, string texture, Color tint)
                : base(center, life, size, texture, tint, 0)
            {
            }

            internal override void Age()
            {
                base.Age();
                Emit(Vector2.Zero);
            }
        }
    }
}
