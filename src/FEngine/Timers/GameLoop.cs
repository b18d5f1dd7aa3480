/*
 * Drives a game's updates: Tick raises Update with the time since the previous tick.
 * StoryboardGameLoop restarts a Storyboard of the given duration each time it completes, ticking
 * once per completion until Stop.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace FEngine.Timers
{
  public abstract  class GameLoop
    {
      #region fields
      public event UpdateHandler Update;   
      protected DateTime lastTick;
      #endregion fields

      #region public methods
      public void Tick()
      {
          DateTime now = DateTime.Now;
          TimeSpan elapsed = now - lastTick;
          lastTick = now;

          if (Update != null)
              Update(this, elapsed);
      }   

      public virtual void Start()
      {
          // Start must run before the first Tick, or elapsed is measured from lastTick's default
          // value.
          lastTick = DateTime.Now;
      }

      public virtual void Stop() { }
      #endregion public methods

      public delegate void UpdateHandler(object sender, TimeSpan elapsed);
    }

    public class StoryboardGameLoop : GameLoop
    {
        public StoryboardGameLoop(FrameworkElement parent) : this(parent, 0){}

        #region fields
        private bool stopped=true;
        Storyboard gameLoop = new Storyboard();
        #endregion fields

        public StoryboardGameLoop(FrameworkElement parent, double milliseconds)
        {
            gameLoop.Duration = System.TimeSpan.FromMilliseconds(milliseconds);
            gameLoop.SetValue(FrameworkElement.NameProperty, "gameloop");
            // The resource key is fixed, so a parent element can hold only one such loop, and a
            // second Add with the same key throws.
            parent.Resources.Add("gameLoop", gameLoop);
            gameLoop.Completed += new EventHandler(gameLoop_Completed);
        }

        public override void Start()
        {
            stopped = false;
            gameLoop.Begin();
            base.Start();
        }

        public override void Stop()
        {
            stopped = true;
            base.Stop();
        }

        void gameLoop_Completed(object sender, EventArgs e)
        {
            // Stop only sets the flag. The storyboard running at that moment still completes, but
            // it then neither ticks nor restarts.
            if (stopped)
                return;

            Tick();

            gameLoop.Begin();
        }
    }
}
