using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class AggressiveGCTest
    {
        // Runs a built program and returns its output lines; the input, if any, is a line on its standard input.
        internal static string[] Run(string fileName, string arguments, string input)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardInput = input != null;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                if (input != null) process.StandardInput.WriteLine(input);
                // The output is a few lines, well within the pipe's buffer, so it is read after the end.
                Assert.True(process.WaitForExit(30000), "the program did not end");
                string output = process.StandardOutput.ReadToEnd();
                return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToArray();
            }
        }

        [Fact]
        public void PrintsGenerationsRisingToTwoAndTheFinalizerDuringTheLoop()
        {
            // tests/bin/<Configuration>/net48 -> 001_AggressiveGC/bin/<Configuration>/net10.0
            DirectoryInfo net48 = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            string dll = Path.Combine(net48.Parent.Parent.Parent.Parent.FullName,
                "001_AggressiveGC", "bin", net48.Parent.Name, "net10.0", "AggressiveGC.dll");
            string[] lines = Run("dotnet", "\"" + dll + "\"", null);

            Assert.Equal("Object of SampleCls created", lines[0]);
            int[] generations = lines.Where(l => l.StartsWith("Generation Count: "))
                .Select(l => int.Parse(l.Substring("Generation Count: ".Length))).ToArray();
            Assert.Equal(new[] { 0, 2 }, new[] { generations.First(), generations.Last() });
            Assert.Equal(generations.OrderBy(g => g), generations);   // never falls
            Assert.Equal(5, generations.Length);
            // The finalizer's line comes before the last generation line, which ends the output.
            Assert.InRange(Array.IndexOf(lines, "Object of SampleCls destroyed"), 1, lines.Length - 2);
            Assert.StartsWith("Generation Count: ", lines.Last());
        }
    }
}
