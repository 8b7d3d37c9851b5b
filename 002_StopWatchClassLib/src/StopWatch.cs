using System.ComponentModel;
using System.Threading;       // needed for Thread etc.

namespace StopWatchClassLib
{
    public partial class StopWatch : Component
    {
          private int counterValue;
          private Thread theThread;      // null while not running

          // If this method is started as ONE child thread then it will be
          // polled forever and keep the counterValue incremented.
          public void keepCounting()
          {
              // The loop has no exit of its own, so it runs until its thread is aborted.
              for ( ; ; )
              {
                  counterValue++;
                  Thread.Sleep(1000);  // means 1000 milliseconds = 1 second
              }
          }
          public virtual void startCount()
          { if ( theThread != null ) return;   // already running: ONE child thread
            theThread = new Thread(new ThreadStart(keepCounting));
            theThread.Start();
          }
          public virtual void stopCount()
          { if ( theThread != null ) theThread.Abort();
            theThread = null;              // theThread is now Not Running
          }
          public virtual int getCount()
          { return counterValue; }
          public StopWatch()
          { counterValue = 0;
            theThread = null;
          }
    }
}
