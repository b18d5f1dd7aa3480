/*
 * Game variant that adds a public score, which Alien increments on each hit.
 */
using System.Windows;
using System.Windows.Controls;

namespace FEngine
{
    public class ArcadeGame : Game
    {
        public int score;

        public ArcadeGame()
        {

        }
    }
}
