/*
 * Animates the race on the console. FirstStep puts every cockroach at the start column. GoGoGo
 * then plays their step lists round by round, one step per cockroach per round, redrawing each row
 * and marking the first to land on column 77 as the winner. Column 77 is the finish in every row,
 * and FirstStep must run first because it sets the starting positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CockroachRaces
{
    public class Race
    {
        public const int _startLineLeft = 2;
        private const string Character = "s";
        private readonly IList<Cockroach> _cockroaches;
        private const int StepTimeout = 60;

        public Race(IList<Cockroach> cockroaches)
        {
            _cockroaches = cockroaches;
        }

        public void FirstStep()
        {
            foreach (var cockroach in _cockroaches)
            {
                cockroach.CurrentPosition = _startLineLeft;
                Console.SetCursorPosition(cockroach.CurrentPosition, cockroach.TrackOnTop);
                Console.Write($"{Character}!");
            }
        }

        public void GoGoGo()
        {
            // Rounds continue until the longest step list is used up. Cockroaches with shorter
            // lists are handled by the else branch below.
            var longestTrackStepsCount = _cockroaches.Max(x => x.Steps.Count);

            for (int i = 0; i < longestTrackStepsCount; i++)
            {
                foreach (var cockroach in _cockroaches)
                {
                    if (cockroach.Steps.Count > i)
                    {
                        // A step is skipped if it would put the cockroach at column 0 or less or
                        // past 77, or if this cockroach has already won.
                        if (cockroach.CurrentPosition + cockroach.Steps[i] > 0 &&
                            !cockroach.IsWinner &&
                            cockroach.CurrentPosition + cockroach.Steps[i] <= 77)
                        {
                            ClearLine(cockroach.TrackOnTop);

                            cockroach.CurrentPosition += cockroach.Steps[i];

                            Console.SetCursorPosition(cockroach.CurrentPosition, cockroach.TrackOnTop);
                            Console.Write($"{Character}");

                            // Starting at 2 with steps summing to 75, a cockroach that takes all
                            // its steps ends exactly on 77. Only the first to arrive, by round and
                            // then by list order, becomes the winner.
                            if (cockroach.CurrentPosition == 77)
                            {
                                if (_cockroaches.Count(x => x.IsWinner) == 0)
                                {
                                    cockroach.IsWinner = true;
                                    WriteWinner(cockroach.TrackOnTop);
                                }
                            }

                            Thread.Sleep(StepTimeout);
                        }
                    }
                    else if (cockroach.CurrentPosition != 77)
                    {
                        ClearLine(cockroach.TrackOnTop);

                        cockroach.CurrentPosition = 77;

                        Console.SetCursorPosition(cockroach.CurrentPosition, cockroach.TrackOnTop);
                        Console.Write($"{Character}");

                        if (cockroach.CurrentPosition == 77)
                        {
                            if (_cockroaches.Count(x => x.IsWinner) == 0)
                            {
                                cockroach.IsWinner = true;
                                WriteWinner(cockroach.TrackOnTop);
                            }
                        }

                        Thread.Sleep(StepTimeout);
                    }
                }
            }

            // After the last round every row gets a label. WriteLoser clears the row first, then
            // redraws the cockroach at the finish.
            foreach (var cockroach in _cockroaches)
            {
                if (cockroach.IsWinner)
                {
                    WriteWinner(cockroach.TrackOnTop);
                }
                else
                {
                    WriteLoser(cockroach.TrackOnTop);
                }
            }
        }

        private void ClearLine(int trackOnTop)
        {
            Console.SetCursorPosition(0, trackOnTop);
            // Writes 80 columns of spaces, keeping the finish mark '!' at column 77, which erases
            // the previous drawing of the cockroach.
            for (int i = 0; i < 80; i++)
            {
                Console.Write(i == 77 ? '!' : ' ');
            }
        }

        private void WriteWinner(int trackOnTop)
        {
            Console.SetCursorPosition(30, trackOnTop);
            Console.Write("Winner!");
            Console.SetCursorPosition(77, trackOnTop);
            Console.Write($"{Character}");
        }

        private void WriteLoser(int trackOnTop)
        {
            ClearLine(trackOnTop);
            Console.SetCursorPosition(30, trackOnTop);
            Console.Write("Loser");
            Console.SetCursorPosition(77, trackOnTop);
            Console.Write($"{Character}");
        }
    }
}
