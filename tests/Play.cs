using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XNACS1Lib;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIVIRIO.Tests
{
    /// <summary>
    /// Runs a level's frames the way NinjaVsAlien.UpdateWorld does, with the keys a test holds down.
    /// </summary>
    static class Play
    {
        public static void Frame(Level level, params Keys[] keys)
        {
            XNACS1Base.GamePad.Read(new KeyboardState(keys), default);
            if (!level.Loaded())
                level.Load();
            level.update();
            XNACS1Base.World.Advance();
        }

        public static void Frames(Level level, int count, params Keys[] keys)
        {
            for (int i = 0; i < count; i++)
                Frame(level, keys);
        }

        /// <summary>
        /// A press on one frame and the release on the next.
        /// </summary>
        public static void Press(Level level, Keys key)
        {
            Frame(level, key);
            Frame(level);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
