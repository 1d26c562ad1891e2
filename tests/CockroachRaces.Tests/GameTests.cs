/*
 * Tests a console cockroach race. Some tests feed scripted input to the program's entry point and
 * check the printed winner and loser lines, or the rejection of a bad entry. Others build
 * cockroaches and races directly and check their steps and outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace CockroachRaces.Tests
{
    // Console is one per process: the tests that redirect it stay in this class, which xunit runs in sequence.
    public class ConsoleTests
    {
        private static string Play(string input)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            // Runs the whole program with no arguments. It reads from and writes to the redirected
            // streams set just above.
            typeof(Race).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return output.ToString();
        }

        [Fact]
        public void RaceEndsWithOneWinnerAndTheOthersLosers()
        {
            // With an entry of 3, exactly two losers and one winner must be printed.
            var output = Play("3\n\n\n");

            Assert.Equal(2, Regex.Matches(output, "Loser").Count);
            Assert.Contains("Winner!", output);
        }

        [Theory]
        [InlineData("1\n")]
        [InlineData("x\n")]
        public void WrongEntryEndsWithoutRace(string input)
        {
            var output = Play(input);

            Assert.Contains("you've put incorrect data.", output);
            Assert.DoesNotContain("Loser", output);
        }

        [Fact]
        public void CockroachReachingTheLineOnItsLastStepWins()
        {
            // Swallows the race's printing so it doesn't reach the real console.
            Console.SetOut(new StringWriter());
            var cockroaches = new List<Cockroach> { new Cockroach(9), new Cockroach(10) };
            foreach (var cockroach in cockroaches)
            {
                cockroach.Steps.Clear();
                // Each cockroach takes one step of the full sum, so both cross on the same step
                // and the first in the list must win.
                cockroach.Steps.Add(Cockroach._maxStepsSum);
            }
            var race = new Race(cockroaches);
            race.FirstStep();

            race.GoGoGo();

            Assert.True(cockroaches[0].IsWinner);
        }
    }

    public class CockroachTests
    {
        [Fact]
        public void StepsAddUpToTheFinishLine()
        {
            for (int track = 9; track <= 17; track++)
            {
                // Every track from 9 to 17 must sum to 75.
                Assert.Equal(75, new Cockroach(track).Steps.Sum());
            }
        }

        [Fact]
        public void StepsNeverTakeTheCockroachBehindTheStart()
        {
            for (int track = 0; track < 2000; track++)
            {
                var steps = new Cockroach(track).Steps;
                for (int i = 1; i <= steps.Count; i++)
                {
                    // Checks every running total over the first i steps, so no step sequence may
                    // dip below zero.
                    Assert.True(steps.Take(i).Sum() >= 0, $"track {track}: {string.Join(",", steps)}");
                }
            }
        }
    }
}
