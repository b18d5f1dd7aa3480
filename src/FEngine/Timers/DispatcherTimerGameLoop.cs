/*
 * Game loop driven by a DispatcherTimer whose interval is the given number of milliseconds. Each
 * timer tick calls GameLoop.Tick, and Start and Stop switch the timer before calling the base
 * class.
 */
using System;
using System.Windows.Threading;

namespace FEngine.Timers
{
    public class DispatcherTimerGameLoop : GameLoop
    {
        /// <summary>
        /// The parameterless form uses a zero interval, so ticks come as often as the dispatcher
        /// allows.
        /// </summary>
        public DispatcherTimerGameLoop() : this(0) { }

        #region Fields
        DispatcherTimer t = new DispatcherTimer();
        #endregion Fields

        public DispatcherTimerGameLoop(double milliseconds)
        {
            t.Interval = TimeSpan.FromMilliseconds(milliseconds);
            t.Tick += new EventHandler(t_Tick);
        }

        public override void Start()
        {
            t.Start();
            base.Start();
        }

        public override void Stop()
        {
            t.Stop();
            base.Stop();
        }

        void t_Tick(object sender, EventArgs e)
        {
            Tick();
        }
    }
}
