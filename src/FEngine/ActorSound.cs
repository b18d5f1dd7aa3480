/*
 * Keeps an actor's named sound clips as manually controlled MediaElements, placed in the owner's
 * WrapperCanvas and removed again on Dispose. Sounds can be added only once owner.Agraph and its
 * Design exist.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FEngine
{
    public class ActorSound : IDisposable
    {
        protected Dictionary<string, MediaElement> sounds = new Dictionary<string, MediaElement>();

        protected Actor owner;

        public ActorSound(Actor owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// A name that is already in use keeps its first clip, and the call only shows a message
        /// box.
        /// </summary>
        public void Add(string soundName, string soundPath, double volume)
        {
            if (!sounds.ContainsKey(soundName))
            {
                MediaElement s = new MediaElement();
                s.Source = new Uri(soundPath, UriKind.Relative);
                // With Manual, the clip plays only when Reproduce calls Play.
                s.LoadedBehavior = MediaState.Manual;
                s.IsMuted = false;
                s.Volume = volume;
                s.Position = System.TimeSpan.FromMilliseconds(0);
                sounds.Add(soundName, s);
                owner.Agraph.Design.WrapperCanvas.Children.Add(s);
            }
            else
            {
                System.Windows.MessageBox.Show("El sonido " + soundName + " ya existe");
            }
        }

        public void Reproduce(string name)
        {
            MediaElement s;
            bool exists = sounds.TryGetValue(name, out s);

            if (exists)
            {
                // Calling Stop before Play rewinds the clip, so a sound that is still playing
                // restarts from the beginning.
                s.Stop();
                s.Play();
            }
            else
                System.Windows.MessageBox.Show("No existe el sonido " + name);
        }

        #region IDisposable

        private bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Only an explicit Dispose touches the canvas. When called from the finalizer,
                // other managed objects may already be gone, so it only marks the object disposed.
                if (disposing)
                {
                    if (sounds != null)
                    {
                        foreach (var s in sounds)
                            owner.Agraph.Design.WrapperCanvas.Children.Remove(s.Value);

                        sounds.Clear();
                        sounds = null;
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

        ~ActorSound()
        {
            Dispose(false);
        }

        #endregion

    }
}
