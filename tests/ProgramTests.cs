/*
 * Runs the program's entry point with console output captured, then checks from the order of
 * logged lines that the main thread and a second thread were inside their critical sections at
 * once.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace IncorrectCombinationOfMutexAndMonitor.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MutexAndMonitorSectionsOverlap()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Assembly.Load("IncorrectCombinationOfMutexAndMonitor").EntryPoint!.Invoke(null, new object[] { new string[0] });
            string text = output.ToString();
            // Fails the test if the line is missing; otherwise returns where it first appears.
            int At(string line) { Assert.Contains(line, text); return text.IndexOf(line); }

            // Each thread entered before the other left, so the two sections overlapped.
            Assert.True(At("T2: entered critical section") < At("Main: leaving critical section"), text);
            Assert.True(At("Main: entered critical section") < At("T2: leaving critical section"), text);
            At("T2: after critical section");
        }
    }
}
