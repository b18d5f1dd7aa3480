/*
 * Sets up and runs an Invaders game in a fixed 440 by 320 window. Program.Main builds the game and
 * the window, and starts game.Init only once the window has loaded. InvadersGame.Main places a
 * ship, a 3 by 8 alien grid and six stars. Actions fires on Space, turns the whole grid at the
 * side walls and puts the score in the window title. BoxDesign gives every sprite its look.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using FEngine;
using FEngine.Peripherals;
using FEngine.Templates.ActorTemplates;

namespace Invaders
{
    /// <summary>
    /// A coloured rectangle inside a canvas of the same size.
    /// </summary>
    public class BoxDesign : ISpriteDesign
    {
        /// <summary>
        /// The canvas is the Control whose position and Width/Height the collision code reads as
        /// bounds, and the rectangle is the FrameworkElement tested point by point, so the setters
        /// keep both sizes equal.
        /// </summary>
        protected Canvas canvas = new Canvas();
        protected Rectangle rectangle = new Rectangle();

        #region properties
        public FrameworkElement FrameworkElement
        {
            get { return rectangle; }
        }

        public FrameworkElement Control
        {
            get { return canvas; }
        }

        public Canvas WrapperCanvas
        {
            get { return canvas; }
        }

        public double Width
        {
            get { return canvas.Width; }
            set { canvas.Width = rectangle.Width = value; }
        }

        public double Height
        {
            get { return canvas.Height; }
            set { canvas.Height = rectangle.Height = value; }
        }
        #endregion properties

        public BoxDesign(double width, double height, Brush colour)
        {
            rectangle.Fill = colour;
            canvas.Children.Add(rectangle);
            Width = width;
            Height = height;
        }
    }

    public class InvadersGame : ArcadeGame
    {
        protected Ship ship;
        protected KeyBoard keyboard;

        public override void Main()
        {
            keyboard = new KeyBoard(TargetElement);

            // On the 440 by 320 map this is (220, 290). Bullets take the ship's team, and
            // collisions are checked only between different teams, so bullets hit aliens but never
            // the ship.
            ship = new Ship(new Point(MapCanvas.Width / 2, MapCanvas.Height - 30), 200, 0, this, false);
            ship.Team = team_t.ENEMY;
            ship.IsDetected = true;
            ship.CollMethod = collision_method_t.BOUNDING_BOX;
            ship.Agraph = new ActorGraphic(new BoxDesign(30, 16, Brushes.LightGreen));
            actor_manager.Add(ship);

            for (int row = 0; row < 3; row++)
            {
                for (int column = 0; column < 8; column++)
                {
                    Alien alien = new Alien(this, false, 40, 20);
                    // Aliens start at x 20 to 370 and at y 20, 55 and 90.
                    alien.Location = new Point(20 + column * 50, 20 + row * 35);
                    alien.Team = team_t.ALLY;
                    alien.IsDetected = true;
                    alien.Agraph = new ActorGraphic(new BoxDesign(30, 20, Brushes.OrangeRed));
                    actor_manager.Add(alien);
                }
            }

            // a Particle starts at the top of the sky: these stars start spread over all of it
            Random sky = new Random();
            for (int i = 0; i < 6; i++)
            {
                Particle star = new Particle(80, 2, 2, this, false);
                star.Location = new Point(sky.Next((int)MapCanvas.Width), sky.Next((int)MapCanvas.Height));
                star.IsDetected = false;
                star.Agraph = new ActorGraphic(new BoxDesign(2, 2, Brushes.White));
                actor_manager.Add(star);
            }
        }

        public override void Actions()
        {
            if (actor_manager.Actors.Contains(ship) && keyboard.IsKeyPressed(Key.Space) && !ship.Gun.IsReloading)
                ship.Gun.fire(ship, new BoxDesign(4, 10, Brushes.Yellow));

            List<Alien> aliens = actor_manager.Actors.OfType<Alien>().ToList();
            // When any alien moving toward a side wall reaches it, every alien calls
            // advance_one_row together, so the grid moves as one. For example, an alien at x 410
            // with a graphic width of 30 reaches 440.
            if (aliens.Any(a => (a.SpeedX < 0 && a.LocationX <= 0) || (a.SpeedX > 0 && a.LocationX + a.GetGraphicWith >= MapCanvas.ActualWidth)))
                aliens.ForEach(a => a.advance_one_row());

            (TargetElement as Window).Title = "Invaders - score " + score;
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            InvadersGame game = new InvadersGame();
            game.MapCanvas.Width = 440;
            game.MapCanvas.Height = 320;
            game.MapCanvas.Background = Brushes.Black;

            Window window = new Window();
            window.Content = game.MapCanvas;
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.ResizeMode = ResizeMode.NoResize;
            game.TargetElement = window;
            // Because Init waits for Loaded, layout has already run, so the canvas's ActualWidth
            // and ActualHeight, which Actions and Particle read, are set.
            window.Loaded += (sender, e) => game.Init();

            new Application().Run(window);
        }
    }
}
