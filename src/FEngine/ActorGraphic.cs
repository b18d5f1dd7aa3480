/*
 * Wraps a sprite design whose Control is positioned on the owning actor's canvas. Draw copies the
 * owner's location into the Canvas.Left and Canvas.Top attached properties, and Dispose takes the
 * control off the canvas.
 */
using System;
using System.Windows.Controls;

namespace FEngine
{
    public class ActorGraphic : IDisposable
    {

        /// <summary>
        /// Set by Actor.Agraph; Draw, the location getters and Dispose all dereference it, so it
        /// must be assigned before any of them run.
        /// </summary>
        protected Actor owner;
        protected ISpriteDesign design;

        #region properties
        public Actor Owner 
        {
            get { return owner; }
            set { owner = value; }
        }

        public ISpriteDesign Design
        {
            get { return design; }
            set { design = value; }
        }
        #endregion properties

        public ActorGraphic(ISpriteDesign d)
        {
            design = d;
        }

        public virtual void Draw()
        {
            design.Control.SetValue(Canvas.LeftProperty, GetActorOwnerLocX);
            design.Control.SetValue(Canvas.TopProperty, GetActorOwnerLocY);
        }

        public virtual double GetActorOwnerLocX
        {
            get
            {
                return owner.Location.X;
            }
        }

        public virtual double GetActorOwnerLocY
        {
            get
            {
                return owner.Location.Y;
            }
        }

        #region IDisposable
        private bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The control is removed from the owner's game canvas and design is cleared,
                    // so the sprite no longer shows; Owner must be set for this to run.
                    if (design != null)
                    {
                        owner.Game.MapCanvas.Children.Remove(design.Control);
                        design = null;
                    }
                }
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ActorGraphic()
        {
            Dispose(false);
        }

        #endregion
    }
}
