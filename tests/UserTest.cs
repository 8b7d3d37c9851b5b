using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class UserTest
    {
        [Fact]
        public void PrintsTheLibraryInformationAndEndsOnReturn()
        {
            // User.exe and ASampleClass.dll are copied beside this assembly by the project reference.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "User.exe");
            string[] lines = AggressiveGCTest.Run("mono", "\"" + exe + "\"", "");

            Assert.Equal(new[] { "ASampleClass 1.0.0.0", "Press return when done" }, lines);
        }
    }
}
