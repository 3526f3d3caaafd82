// Stand-in for the course library XNACS1Lib, built on MonoGame: the game pad, read from the
// keyboard and from a connected pad. Arrows: left stick; J/L: right stick X; A, B; W: Start;
// Escape: Back.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XNACS1Lib
{
    public class GamePadInput
    {
        private readonly bool[] down = new bool[4], clicked = new bool[4];

        public GamePadThumbSticks ThumbSticks { get; private set; }

        /// <summary>
        /// Takes this frame's states; a button is clicked on the frame it goes down.
        /// </summary>
        public void Read(KeyboardState keys, GamePadState pad)
        {
            bool[] now =
            {
                keys.IsKeyDown(Keys.A) || pad.Buttons.A == ButtonState.Pressed,
                keys.IsKeyDown(Keys.B) || pad.Buttons.B == ButtonState.Pressed,
                keys.IsKeyDown(Keys.W) || pad.Buttons.Start == ButtonState.Pressed,
                keys.IsKeyDown(Keys.Escape) || pad.Buttons.Back == ButtonState.Pressed,
            };
            for (int i = 0; i < now.Length; i++)
            {
                clicked[i] = now[i] && !down[i];
                down[i] = now[i];
            }
            Vector2 left = new Vector2(Axis(keys, Keys.Left, Keys.Right), Axis(keys, Keys.Down, Keys.Up));
            Vector2 right = new Vector2(Axis(keys, Keys.J, Keys.L), 0);
            ThumbSticks = new GamePadThumbSticks(
                Vector2.Clamp(left + pad.ThumbSticks.Left, -Vector2.One, Vector2.One),
                Vector2.Clamp(right + pad.ThumbSticks.Right, -Vector2.One, Vector2.One));
        }

        private static float Axis(KeyboardState keys, Keys minus, Keys plus)
        {
            return (keys.IsKeyDown(plus) ? 1 : 0) - (keys.IsKeyDown(minus) ? 1 : 0);
        }

        public bool ButtonAClicked() => clicked[0];
        public bool ButtonBClicked() => clicked[1];
        public bool ButtonStartClicked() => clicked[2];
        public bool ButtonBackClicked() => clicked[3];
    }
}
