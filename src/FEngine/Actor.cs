/*
 * Base for every object on the map: it keeps a position and a team, and owns an ActorGraphic whose
 * control sits on the game's canvas, plus an ActorSound when sound is wanted. Assigning Agraph
 * links the graphic back to the actor, places its control at the current location and adds it to
 * Game.MapCanvas, so the game and its canvas must exist first. Each tick Update calls Move, which
 * subclasses override, and Draw pushes the location to the graphic. KeepInBounds clamps the
 * location to the canvas, and Dispose releases the sound and then the graphic.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FEngine
{
    public abstract class Actor : IDisposable
    {
        protected Point location;
        protected Game game;
        protected team_t team;
        protected bool is_detectable;
        /// <summary>
        /// Read only by the Agraph setter, which creates the sound object and calls AddSounds only
        /// when this was true at construction.
        /// </summary>
        protected bool withSound;
        protected collision_method_t coll_method;
        protected ActorGraphic agraph = null;
        protected ActorSound asound = null;

        #region properties
        public Game Game
        {
            get { return game; }
        }

        public team_t Team
        {
            get { return team; }
            set { team = value; }
        }

        public bool IsDetected
        {
            get { return is_detectable; }
            set { is_detectable = value; }
        } 

        public collision_method_t CollMethod
        {
            get { return coll_method; }
            set { coll_method = value; }
        }

        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Writes the Y (and, below, the X) of the location field directly; going through Location
        /// would change a copy, since Point is a struct.
        /// </summary>
        public double LocationY
        {
            get { return location.Y; }
            set { location.Y = value; }
        }

        public double LocationX
        {
            get { return location.X; }
            set { location.X = value; }
        }

        public ActorGraphic Agraph
        {
            get { return agraph; }
            set
            {
                agraph = value;

                // Owner is set before anything else because the graphic reaches the canvas through
                // Owner.Game when it draws and when it is disposed.
                agraph.Owner = this;

                try
                {
                    // The control is placed at the current location before it joins the canvas. An
                    // ArgumentException from adding it is shown in a message box and swallowed, so
                    // the setter still goes on to sound setup.
                    agraph.Design.Control.SetValue(Canvas.LeftProperty, location.X);
                    agraph.Design.Control.SetValue(Canvas.TopProperty, location.Y);
                    game.MapCanvas.Children.Add(agraph.Design.Control);
                }
                catch(ArgumentException s)
                {
                    System.Windows.MessageBox.Show("Existen UserControls con x:Name repetido." + s.ToString());
                }

                if (withSound == true)
                {
                    asound = new ActorSound(this);
                    AddSounds();
                }
            }
        }
        #endregion properties
        

        public Actor(Game game, bool withSound)
        {
            this.game = game;
            this.withSound = withSound;
        }

        public virtual void Draw()
        {
                agraph.Draw();
        }

        public virtual void Update(double ellapsedTime)
        {
            Move(ellapsedTime);
        }

        public virtual void Move(double ellapsedTime)
        {

        }

        public virtual double GetGraphicWith
        {
            get
            {
                return agraph.Design.Width;
            }
        }

        public virtual double GetGraphicHeight
        {
            get
            {
                return agraph.Design.Height;
            }
        }

        public virtual void Collision(Actor who, int damage) { }

        public virtual void AddSounds() { }

        /// <summary>
        /// Clamps at most one edge per call and returns false as soon as it does; it returns true
        /// only when nothing moved. With a canvas 800 wide and a graphic 40 wide, X = 790 becomes
        /// 760 and the call returns false. With X = -5 and Y = -3, only X is fixed on this call.
        /// </summary>
        public bool KeepInBounds()
        {
            //logica x
            if (location.X < 0)
            {
                location.X = 0;
                return false;
            }

            //logica y
            if (location.Y < 0)
            {
                location.Y = 0;
                return false;
            }

            //logica x
            if (location.X > game.MapCanvas.ActualWidth - GetGraphicWith)
            {
                location.X = game.MapCanvas.ActualWidth - GetGraphicWith;
                return false;
            }

            //logica y
            if (location.Y > game.MapCanvas.ActualHeight - GetGraphicHeight)
            {
                location.Y = game.MapCanvas.ActualHeight - GetGraphicHeight;
                return false;
            }

            return true;
        }



        #region IDisposable

        private bool _disposed;

        /// <summary>
        /// Disposing releases the sound and then the graphic, which also removes its control from
        /// the canvas. From the finalizer nothing managed is touched, and _disposed makes repeated
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (asound != null)
                        asound.Dispose();

                    if (agraph != null)
                        agraph.Dispose();
                }
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Actor()
        {
            Dispose(false);
        }

        #endregion        

    }
}
