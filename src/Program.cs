namespace WindowsPhoneGame1
{
    /// <summary>
    /// Starts the game on the desktop, through the phone stand-in.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            using (Game1 game = new Phone())
            {
                game.Run();
            }
        }
    }
}
