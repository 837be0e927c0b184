/*
 * Tests a console program through reflection by loading its assembly, finding the Program type,
 * and either running the entry point or invoking private instance methods on a fresh instance.
 * Console output is captured and split into non-empty lines for the assertions.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace DUtilReasoning.Tests
{
    // One class: every test swaps Console.Out, so they must not run in parallel.
    public class ProgramTests
    {
        static readonly Assembly App = Assembly.Load("DUtilReasoning");
        static readonly Type ProgramType = App.GetType("DUtilReasoning.Program");

        static string[] Capture(Action action)
        {
            var saved = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            // The finally block restores the original writer even when the action throws, so later
            // tests do not write into this StringWriter.
            try { action(); }
            finally { Console.SetOut(saved); }
            // Splitting on '\n' and trimming '\r' gives the same lines for both line-ending
            // styles, and blank lines are dropped.
            return writer.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
        }

        static object Call(string name, params object[] args)
        {
            var method = ProgramType.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            // The true argument allows a non-public parameterless constructor, and each call gets
            // a new instance.
            return method.Invoke(Activator.CreateInstance(ProgramType, true), args);
        }

        [Fact]
        public void MainPrintsSeedsWeightsAndTheBehaviourOfThePickedIndex()
        {
            var lines = Capture(() => App.EntryPoint.Invoke(null, new object[] { new string[0] }));

            Assert.Equal(new[] { "1", "2", "3", "4", "10" }, lines.Take(5));
            Assert.Contains("Probability value index 0 is at; " + (1.0 / 19), lines);
            Assert.Contains("Probability value index 4 is at; 1", lines);
            // Substring(22) skips the 22-character "Index returned is at: " prefix.
            var index = int.Parse(lines.Single(l => l.StartsWith("Index returned is at: ")).Substring(22));
            var behaviours = new[] { "I NEED A DRINK!", "I NEED FOOD!", "I NEED A NAP!", "I NEED ENTERTAINMENT!", "I WILL BEG FOR CASH!" };
            // The test reads the picked index from the output instead of assuming it, then checks
            // that the last line is that index's behaviour.
            Assert.Equal(behaviours[index], lines.Last());
        }

        [Fact]
        public void SubtractToZeroReturnsTheIndexWhoseWeightCarriesTheValueBelowZero()
        {
            var weights = new[] { 0.2, 0.2, 0.6 };
            // 0.3 minus 0.2 leaves 0.1, and minus 0.2 more goes below zero at index 1. For 0.9, it
            // is 0.7, then 0.5, then -0.1 at index 2.
            Assert.Equal(1, Call("SubtractToZero", 0.3, weights));
            Assert.Equal(2, Call("SubtractToZero", 0.9, weights));
        }

        [Fact]
        public void ExecuteBehaviorPrintsTheRoleActionOnlyForListedRoles()
        {
            Assert.Equal(new[] { "I WILL PERFORM MY ROLE AS: ", "I WILL MINE SOME MINERALS!" }, Capture(() => Call("ExecuteBehavior", "miner", 4)));
            Assert.Equal(new[] { "I WILL PERFORM MY ROLE AS: ", "I WILL LOOK FOR A JOB!" }, Capture(() => Call("ExecuteBehavior", "default", 4)));
            Assert.Equal(new[] { "I WILL PERFORM MY ROLE AS: " }, Capture(() => Call("ExecuteBehavior", "farmer", 4)));
        }
    }
}
