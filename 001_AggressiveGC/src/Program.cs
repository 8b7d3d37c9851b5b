/*
 * Forces five garbage collections, printing a kept object's generation each time, while an
 * unreferenced SampleCls instance gets finalized.
 */
using System;

namespace AggressiveGC
{
    class GCTester
    {
        private static void Main(string[] args)
        {
            // Kept nowhere, so a forced collection can finalize it.
            new SampleCls();
            Object oClassObject = new Object();
            for (int iCount = 0; iCount < 5; iCount++)
            {
                Console.WriteLine("Generation Count: " + GC.GetGeneration(oClassObject));
                GC.Collect();
                // Lets the finalizer print before the next generation read.
                GC.WaitForPendingFinalizers();
            }
        }
    }

    public class SampleCls
    {
        public SampleCls()
        {
            Console.WriteLine("Object of SampleCls created");
        }

        // Destructor
        ~SampleCls()
        {
            Console.WriteLine("Object of SampleCls destroyed");
        }
    }
}
