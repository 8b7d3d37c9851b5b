using System;
using System.Threading;
using StopWatchClassLib;

namespace StopWatchExample
{
    class Example
    {
        static void Main(string[] args)
        {
            StopWatch watch = new StopWatch();
            watch.startCount();
            Thread.Sleep(3500);   // half way between two counts, so none comes before the stop
            Console.WriteLine("Count while running: " + watch.getCount());
            watch.stopCount();
            Thread.Sleep(3000);
            Console.WriteLine("Count after stop: " + watch.getCount());
        }
    }
}
