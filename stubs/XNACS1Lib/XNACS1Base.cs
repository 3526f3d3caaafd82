// Stand-in for the course library XNACS1Lib, built on MonoGame: the game base class, its statics,
// and the drawing of the auto-draw set. Sound is a stand-in that prints cue and track names.
using System;
using System.Collections.Generic;
using System.IO;
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XNACS1Lib
{
    /// <summary>
    /// The volume argument is ignored in this stub, unlike XNACS1Lib, where it sets how loud the
    /// background music plays.
    /// </summary>
    public abstract class XNACS1Base : Game
    {
        public static GameWorld World { get; } = new GameWorld();
        public static GamePadInput GamePad { get; } = new GamePadInput();

        private static readonly Random random = new Random();
        private static string topStatus, music;
        private SpriteBatch batch;
        private Texture2D pixel;
        private SpriteFontBase font;
        private readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        private readonly Dictionary<string, string> contentFiles = new Dictionary<string, string>();

        protected XNACS1Base()
        {
            new GraphicsDeviceManager(this) { PreferredBackBufferWidth = 1280, PreferredBackBufferHeight = 720 };
            string content = Path.Combine(AppContext.BaseDirectory, "Content");
            if (Directory.Exists(content))
                foreach (string file in Directory.GetFiles(content, "*.png"))
                    contentFiles[Path.GetFileNameWithoutExtension(file).ToLowerInvariant()] = file;
        }

        protected abstract void InitializeWorld();
        protected abstract void UpdateWorld();

        protected override void Initialize()
        {
            base.Initialize();
            InitializeWorld();
        }

        protected override void LoadContent()
        {
            batch = new SpriteBatch(GraphicsDevice);
            pixel = new Texture2D(GraphicsDevice, 1, 1);
            pixel.SetData(new[] { Color.White });
            // This stub reads one fixed font path; where that file is missing, font stays null and
            // Text draws nothing, so labels and the top status never appear, unlike XNACS1Lib,
            // which draws its own text.
            const string fontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
            if (File.Exists(fontFile))
            {
                var fonts = new FontSystem();
                fonts.AddFont(File.ReadAllBytes(fontFile));
                font = fonts.GetFont(22);
            }
        }

        protected override void Update(GameTime gameTime)
        {
            Frame(Keyboard.GetState(), Microsoft.Xna.Framework.Input.GamePad.GetState(PlayerIndex.One));
            base.Update(gameTime);
        }

        /// <summary>
        /// One frame: reads the given input, runs the game's UpdateWorld, then the library's own work.
        /// </summary>
        public void Frame(KeyboardState keys, GamePadState pad)
        {
            GamePad.Read(keys, pad);
            UpdateWorld();
            World.Advance();
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(World.BackgroundColor);
            Rectangle window = GraphicsDevice.Viewport.Bounds;
            float scale = window.Width / World.WorldDimension.X;
            batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp);
            Texture2D background = Find(World.BackgroundTexture);
            if (background != null)
                batch.Draw(background, window, Color.White);
            foreach (XNACS1Primitive p in World.DrawSet.ToArray())
            {
                if (!p.Visible)
                    continue;
                if (p is XNACS1ParticleEmitter emitter)
                {
                    Texture2D tex = Find(emitter.Texture) ?? pixel;
                    foreach (XNACS1ParticleEmitter.Particle particle in emitter.Particles)
                        Sprite(tex, particle.Position, new Vector2(particle.Size), 0,
                            emitter.TextureTintColor * (1 - (float)particle.Age / emitter.Life), scale);
                    continue;
                }
                Texture2D texture = Find(p.Texture);
                Sprite(texture ?? pixel, p.Center, p.Extent * 2, p.RotateAngle, texture == null ? p.Color : p.TextureTintColor, scale);
                Text(p.Label, ToScreen(p.Center, scale), p.LabelColor);
            }
            Text(topStatus, new Vector2(window.Width / 2, 20), Color.Black);
            batch.End();
            base.Draw(gameTime);
        }

        private static Vector2 ToScreen(Vector2 world, float scale)
        {
            return new Vector2(world.X - World.WorldMin.X, World.WorldMax.Y - world.Y) * scale;
        }

        private void Sprite(Texture2D texture, Vector2 center, Vector2 size, float degrees, Color color, float scale)
        {
            batch.Draw(texture, ToScreen(center, scale), null, color, -MathHelper.ToRadians(degrees),
                new Vector2(texture.Width, texture.Height) / 2, size * scale / new Vector2(texture.Width, texture.Height),
                SpriteEffects.None, 0);
        }

        /// <summary>
        /// Draws each line of the text centred on the given point.
        /// </summary>
        private void Text(string text, Vector2 center, Color color)
        {
            if (string.IsNullOrEmpty(text) || font == null)
                return;
            string[] lines = text.Split('\n');
            float top = center.Y - lines.Length * font.LineHeight / 2f;
            for (int i = 0; i < lines.Length; i++)
            {
                float width = font.MeasureString(lines[i]).X;
                batch.DrawString(font, lines[i], new Vector2(center.X - width / 2, top + i * font.LineHeight), color);
            }
        }

        /// <summary>
        /// A PNG of that name in Content/, case aside; "", " " and null mean no texture.
        /// </summary>
        private Texture2D Find(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            name = name.ToLowerInvariant();
            if (!textures.TryGetValue(name, out Texture2D texture))
                textures[name] = texture = contentFiles.TryGetValue(name, out string file) ? Texture2D.FromFile(GraphicsDevice, file) : null;
            return texture;
        }

        public static void PlayACue(string cue)
        {
            Console.WriteLine("cue " + cue);
        }

        public static void PlayBackgroundAudio(string track, float volume)
        {
            if (track != music)
                Console.WriteLine("music " + (track ?? "off"));
            music = track;
        }

        /// <summary>
        /// Uniform between the two bounds, given in either order.
        /// </summary>
        public static float RandomFloat(float from, float to)
        {
            return from + (float)random.NextDouble() * (to - from);
        }

        public static void EchoToTopStatus(string status)
        {
            topStatus = status;
        }
    }
}
