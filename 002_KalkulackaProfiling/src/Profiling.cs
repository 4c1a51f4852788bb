/*
 * Reads whitespace-separated numbers from the keyboard or redirected input and prints their sample
 * standard deviation. Parsed values feed running totals of the sum and sum of squares through the
 * Matematicka_kniznice instance, and those totals give the mean and variance.
 */
using Kalkulacka;
using System;
using System.Globalization;

namespace KalkulackaProfiling
{
    public class Profiling
    {
        public static void Main()
        {
            Matematicka_kniznice mk = new Matematicka_kniznice();
            // Prompt and closing pause appear only for keyboard input, so piped runs print just
            // the result.
            bool isInputInteractive = !Console.IsInputRedirected;

            if (isInputInteractive)
            {
                Console.WriteLine("Zadaj cisla oddelene medzerou a stlac Enter:");
            }

            string input;
            if (isInputInteractive)
            {
                // Keyboard input reads only one line; end of input becomes an empty string and
                // reaches the error path.
                input = Console.ReadLine() ?? "";
            }
            else
            {
                input = Console.In.ReadToEnd();
            }

            string[] tokens = input.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            
            double n = 0;
            double suma = 0;
            double sumaSquares = 0;

            foreach (var tok in tokens)
            {
                // Unparsable tokens are skipped without counting toward n.
                if (double.TryParse(tok, NumberStyles.Any, CultureInfo.InvariantCulture, out double x))
                {
                    n++;
                    suma = mk.Scitej(suma, x);
                    sumaSquares = mk.Scitej(sumaSquares,mk.Mocnina(x, 2));
                }
            }

            try
            {
                double mean = mk.Vydel(suma, n);
                // Computes sum of squares minus n times mean squared, e.g. 2,4,6: 56 - 3*16 = 8.
                // Rounding can leave it just below 0 for equal numbers, so it is floored at 0.
                double variance = Math.Max(0, mk.Odcitej(sumaSquares, mk.Vynasob(n, mk.Mocnina(mean, 2))));

                // Dividing by n - 1 gives the sample variance, e.g. 8 / 2 = 4 for 2,4,6.
                Console.WriteLine(mk.Odmocnina(mk.Vydel(variance, n - 1), 2));
            }
            catch (DivideByZeroException)
            {
                // Fewer than two numbers leave n or n - 1 at 0.
                Console.Error.WriteLine("Treba aspon dve cisla.");
                // Sets a failing exit code but still reaches the pause below.
                Environment.ExitCode = 1;
            }

            if (isInputInteractive)
            {
                Console.WriteLine("\nStlac Enter pre zatvorenie...");
                Console.ReadLine();
            }
        }
    }
}
