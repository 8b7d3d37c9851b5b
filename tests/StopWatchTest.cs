using System.Diagnostics;
using System.Threading;
using StopWatchClassLib;
using Xunit;

namespace Tests
{
    public class StopWatchTest
    {
        [Fact]
        public void CountsAboutOneASecondUntilStopped()
        {
            StopWatch watch = new StopWatch();
            try
            {
                Stopwatch elapsed = Stopwatch.StartNew();
                watch.startCount();
                watch.startCount();   // a second start while running adds no second counting thread
                Thread.Sleep(3500);
                int running = watch.getCount();
                // One count at the start and one a second after: never more than that.
                Assert.InRange(running, 2, (int)elapsed.Elapsed.TotalSeconds + 1);
            }
            finally
            {
                watch.stopCount();
            }
            int stopped = watch.getCount();
            Thread.Sleep(1500);
            Assert.Equal(stopped, watch.getCount());
        }

        [Fact]
        public void StopWithNothingRunningDoesNothing()
        {
            StopWatch watch = new StopWatch();
            watch.stopCount();
            Assert.Equal(0, watch.getCount());
        }
    }
}
