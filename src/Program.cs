namespace BRIVIRIO
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes of the game when Run returns.
            using (var game = new NinjaVsAlien())
                game.Run();
        }
    }
}
