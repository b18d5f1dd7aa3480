/*
 * Checks that a dispatcher-timer game loop raises Update repeatedly, with elapsed times that match
 * the real gaps between calls, and stops raising it after Stop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using FEngine.Timers;
using Xunit;

// The loop's timer shares the thread pool with the other tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FEngine.Tests
{
    public class GameLoopTests
    {
        /// <summary>
        /// Pumps the dispatcher until the condition holds or the time is over.
        /// </summary>
        static void PumpUntil(Func<bool> done, TimeSpan limit)
        {
            DateTime end = DateTime.Now + limit;
            // The nested frame keeps processing dispatcher work, including the loop's timer, until
            // the check timer clears Continue on success or on timeout.
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer check = new DispatcherTimer(TimeSpan.FromMilliseconds(5), DispatcherPriority.Background, (s, e) =>
            {
                if (done() || DateTime.Now > end)
                    frame.Continue = false;
            }, Dispatcher.CurrentDispatcher);
            check.Start();
            Dispatcher.PushFrame(frame);
            check.Stop();
        }

        [Fact]
        public void DispatcherTimerLoopRaisesUpdateEachTickUntilStopped()
        {
            GameLoop loop = new DispatcherTimerGameLoop(20);
            // Timestamps taken inside the handler let the test compare the loop's own elapsed
            // values with what it observed.
            List<TimeSpan> ticks = new List<TimeSpan>();
            List<DateTime> seen = new List<DateTime>();
            loop.Update += (sender, elapsed) =>
            {
                ticks.Add(elapsed);
                seen.Add(DateTime.Now);
            };

            loop.Start();
            PumpUntil(() => ticks.Count >= 4, TimeSpan.FromSeconds(5));
            loop.Stop();

            Assert.True(ticks.Count >= 4, "ticks: " + ticks.Count);
            // the first call also compiles the handler, so its time is measured from the second on
            for (int i = 2; i < ticks.Count; i++)
            {
                double between = (seen[i] - seen[i - 1]).TotalMilliseconds;
                // Each elapsed value must be within 10 ms of the measured gap between this handler
                // call and the previous one.
                Assert.InRange(ticks[i].TotalMilliseconds, between - 10, between + 10);
            }

            // Mono's timer may have queued ticks before Stop: let them through first.
            PumpUntil(() => false, TimeSpan.FromMilliseconds(100));
            int stoppedAt = ticks.Count;
            // Any tick arriving during these 200 ms would change the count and fail the test.
            PumpUntil(() => false, TimeSpan.FromMilliseconds(200));
            Assert.Equal(stoppedAt, ticks.Count);
        }
    }
}
