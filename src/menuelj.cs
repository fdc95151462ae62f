/*
 * Runs a console arithmetic quiz: each round shows a menu, draws two random operands, sets the
 * expected answer for the chosen operation and checks the typed reply, until q is entered. Main
 * and the helpers share the choice, operands and answer through static fields.
 */
using System;

namespace Eljaras1
{
    class menuelj
    {
        static Random veletlen = new Random();

        private static int a;
        private static int b;
        private static int c;
        private static string menupont;

        private static void Menuki()
        {
            Console.Clear();
            Console.Write("\n\n\n" + "   (Ö)sszeadás\n" + "   (K)ivonás\n" + "   (S)zorzás\n" + "   (Q)ilépés\n" + "    ");
            // Lowercasing lets an upper- or lowercase letter pick the same option; any other input
            // matches no branch, so the menu simply reappears.
            menupont = Console.ReadLine().ToLower();
            Console.Clear();
        }
        private static void Ell()
        {
            int valasz;
            // Input that is not a whole number counts as wrong; c must already hold the expected
            // result.
            if (int.TryParse(Console.ReadLine(), out valasz) && c == valasz)
            {
                Console.ForegroundColor = ConsoleColor.Green;
                Console.Write("   Helyes válasz.");

                Console.ForegroundColor = ConsoleColor.Gray;
                Console.ReadKey();

            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.Write("   A válasz helytelen, az eredmény: " + c);

                Console.ForegroundColor = ConsoleColor.Gray;
                Console.ReadKey();

            }
        }
        static void Main(string[] args)
        {
            do
            {
                Menuki();
                // The upper bound is exclusive, so operands range from 1 to 9.
                a = veletlen.Next(1, 10);
                b = veletlen.Next(1, 10);



                if (menupont == "ö")
                {
                    c = a + b;
                    Console.Write("\n\n\n   " + a + " + " + b + " = ");
                    Ell();
                }
                if (menupont == "k")
                {
                    // This can be negative, e.g. 3 - 7 gives -4, which TryParse accepts when typed
                    // as "-4".
                    c = a - b;
                    Console.Write("\n\n\n   " + a + " - " + b + " = ");
                    Ell();
                }
                if (menupont == "s")
                {
                    c = a * b;
                    Console.Write("\n\n\n   " + a + " * " + b + " = ");
                    Ell();
                }



            } while (menupont != "q");
            Console.Write("\n\n\n   Program vége.");
            Console.ReadKey();
        }
    }
}
