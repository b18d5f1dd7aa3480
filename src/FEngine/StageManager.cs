/*
 * Holds the game's canvas and, on each tick, draws every actor by walking the actor manager with
 * Rewind and Next until Next returns null.
 */
using System.Windows;
using System.Windows.Controls;

namespace FEngine
{
    public class StageManager
    {
        protected Game game;

        protected Canvas mapCanvas;
        protected int width, height;

        #region properties
        public Game _Game
        {
            get { return game; }
            set { game = value; }
        }

        public Canvas MapCanvas
        {
            get { return mapCanvas; }
            set { mapCanvas = value; }
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        #endregion properties

        public StageManager(Game g, int w, int h)
        {
            game = g;
            width = w;
            height = h;
            mapCanvas = game.MapCanvas;

            // A zero width or height, as when the canvas was not yet laid out in Game.Init, leaves
            // that canvas dimension as it was.
            if (w != 0) mapCanvas.Width = w;
            if (h != 0) mapCanvas.Height = h;

        }

        private void Draw()
        {
            // Rewind resets the iteration, so each call draws all actors from the start.
            game.actor_manager.Rewind();
            Actor current;
            while ((current = game.actor_manager.Next()) != null)
            {
                current.Draw();
            }
        }

        public void Update()
        {
            Draw();
        }

    }

}
