/*
 * Builds one racer's random list of forward and backward moves when it is created, and holds its
 * console row, column and win flag for the race to update. The moves always add up to exactly
 * _maxStepsSum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CockroachRaces
{
    public class Cockroach
    {
        public const int _maxStepsSum = 75;

	    public Cockroach(int trackNumber)
        {
            TrackOnTop = trackNumber;
            Steps = new List<int>(2);
            CreateSteps();
        }

        public IList<int> Steps { get; private set; }

        public int TrackOnTop { get; private set; }

        public int CurrentPosition { get; set; }

        public bool IsWinner { get; set; }

        private void CreateSteps()
        {
            Random rnd = new Random(TrackOnTop + DateTime.Now.Millisecond);

            int currentNumber;
            while (Steps.Sum() < _maxStepsSum)
            {
                currentNumber = rnd.Next(-6, 11);
                // A draw that would bring the running total to zero or below is added as its
                // absolute value instead.
                Steps.Add(Steps.Sum() + currentNumber > 0 ? currentNumber : Math.Abs(currentNumber));
            }

            // Overshoot is trimmed: with a sum of 70 and a last draw of 10, the 10 is dropped and
            // 5 is added, giving exactly 75.
            if (Steps.Sum() > _maxStepsSum)
            {
                Steps.RemoveAt(Steps.Count - 1);
                Steps.Add(_maxStepsSum - Steps.Sum());
            }
        }
    }
}
