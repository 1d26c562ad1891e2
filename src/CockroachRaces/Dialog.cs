/*
 * Prints the title and prompt, reads the participant count as a single typed character, and
 * returns it only when it is between 2 and 9.
 */
using System;

namespace CockroachRaces
{
    public static class Dialog
    {
        public static int ShowWelcomeDialog()
        {
            Console.WriteLine();
            Console.WriteLine("Cockroach Races:".PadLeft(40, ' '));
            Console.WriteLine();
            Console.WriteLine("\t\tHow mutch participants do you want?");
            Console.Write("\t\tEnter the number from 2 to 9: ");

            // Console.Read takes only the first character typed. A non-digit makes the conversion
            // throw, which the caller handles the same way as an out-of-range value.
            int inputValue = Console.Read();
            var participantsCount = Convert.ToInt32(Convert.ToChar(inputValue).ToString());

            if (participantsCount <= 1 || participantsCount >= 10)
            {
                throw new InvalidOperationException("you've put incorrect data.");
            }

            Console.WriteLine();
            Console.WriteLine("\tWho'll win? Make your choice. Then press Enter to start race.");
            Console.WriteLine();

            return participantsCount;
        }
    }
}
