/*
 * Asks for the participant count, then creates one Cockroach per console row starting at row 9 and
 * marks the finish column on each row. It then draws the start line and runs the race once the
 * user presses Enter.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace CockroachRaces
{
    static class Program
    {
        private const int StartTrackNumber = 9;

        static void Main(string[] args)
        {
            int participantsCount;
            try
            {
                participantsCount = Dialog.ShowWelcomeDialog();
            }
            catch (Exception)
            {
                Console.WriteLine();
                Console.WriteLine("\tyou've put incorrect data.");
                Console.ReadLine();
                return;
            }

            List<Cockroach> cockroaches = new List<Cockroach>();
            
            // Each participant gets its own row, so three participants use rows 9, 10 and 11.
            for (int i = StartTrackNumber; i < StartTrackNumber + participantsCount; i++)
            {
                cockroaches.Add(new Cockroach(i));
                Thread.Sleep(30);
                Console.SetCursorPosition(77, i);
                Console.Write('!');
            }

            Race race = new Race(cockroaches);
            race.FirstStep();
      
            // The first ReadLine takes the rest of the line typed for the count, so the second
            // waits for the Enter that starts the race.
            Console.ReadLine();
            Console.ReadLine();

            race.GoGoGo();
            
            Console.WriteLine();
            Console.WriteLine();

            Console.ReadLine();
        }
    }
}
