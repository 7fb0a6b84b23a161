// Stand-in for XNA's Game: the app calls it only to close itself.
using System.Windows;

namespace Microsoft.Xna.Framework
{
    public class Game
    {
        /// <summary>
        /// Ends the app: the host is told through Application.Exit; the process itself goes on.
        /// </summary>
        public void Exit()
        {
            Application.Current.OnExit();
        }
    }
}
