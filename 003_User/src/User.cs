/*
 * Prints the string from an Info object's getInformation, then waits for Enter before exiting.
 */
using System;

namespace User
{
    class User
    {
        [STAThread]
        static void Main(string[] args)
        {
            ASampleClass.Info c = new ASampleClass.Info();
            Console.WriteLine(c.getInformation());
            Console.WriteLine("Press return when done");
            // Blocks so the console window stays open until input arrives.
            Console.ReadLine();
        }
    }
}
