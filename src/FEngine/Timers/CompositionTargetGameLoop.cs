/*
 * Game loop that ticks once per rendered frame. Start subscribes to CompositionTarget.Rendering
 * before base.Start, and Stop unsubscribes, so no frame calls Tick after Stop.
 */
using System;
using System.Windows.Media;

namespace FEngine.Timers
{
    public class CompositionTargetGameLoop : GameLoop
    {
        public CompositionTargetGameLoop() { }

        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            Tick();
        }

        public override void Start()
        {
            CompositionTarget.Rendering += CompositionTarget_Rendering;
            base.Start();
        }

        public override void Stop()
        {
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
            base.Stop();
        }
    }
}
