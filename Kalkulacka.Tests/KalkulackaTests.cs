/*
 * xUnit tests for the calculator library and the profiling program. The library tests check
 * arithmetic, factorial, power, root and logarithm results, and the exceptions thrown for invalid
 * input. The profiling tests feed text to Main through redirected console streams and look for
 * expected lines in its output.
 */
using System;
using System.IO;
using Kalkulacka;
using KalkulackaProfiling;
using Xunit;

namespace Kalkulacka.Tests
{
    public class MatematickaKnizniceTests
    {
        private readonly IMatematickaKniznice mk = new Matematicka_kniznice();

        [Fact]
        public void ZakladneOperacie()
        {
            Assert.Equal(5, mk.Scitej(2, 3));
            Assert.Equal(-1, mk.Odcitej(2, 3));
            Assert.Equal(6, mk.Vynasob(2, 3));
            Assert.Equal(2.5, mk.Vydel(5, 2));
            // Dividing by zero must throw rather than return infinity.
            Assert.Throws<DivideByZeroException>(() => mk.Vydel(1, 0));
        }

        [Fact]
        public void Faktorial()
        {
            Assert.Equal(1, mk.Factorial(0));
            Assert.Equal(120, mk.Factorial(5));
            Assert.ThrowsAny<Exception>(() => mk.Factorial(-1));
            // 21! is about 5.1e19, above the signed 64-bit maximum of about 9.2e18, which 20!
            // still fits.
            Assert.Throws<OverflowException>(() => mk.Factorial(21));
        }

        [Fact]
        public void Mocnina()
        {
            Assert.Equal(81, mk.Mocnina(3, 4));
            // A negative exponent gives the reciprocal: 2^-3 = 1/8.
            Assert.Equal(0.125, mk.Mocnina(2, -3));
            Assert.Equal(1, mk.Mocnina(0, 0));
            Assert.Equal(0, mk.Mocnina(0, 3));
        }

        [Fact]
        public void Odmocnina()
        {
            // Compared to 6 decimal places because the root is computed in floating point.
            Assert.Equal(3, mk.Odmocnina(9, 2), 6);
            Assert.Equal(0, mk.Odmocnina(0, 0));
            Assert.Equal(1, mk.Odmocnina(1, -2));
            Assert.ThrowsAny<Exception>(() => mk.Odmocnina(4, 0));
            Assert.ThrowsAny<Exception>(() => mk.Odmocnina(-9, 2));
        }

        [Fact]
        public void Logaritmy()
        {
            Assert.Equal(Math.Log(6), mk.Ln(6), 12);
            Assert.Equal(Math.Log(0.01), mk.Ln(0.01), 12);
            Assert.Equal(3, mk.Log10(1000), 10);
            Assert.ThrowsAny<Exception>(() => mk.Ln(0));
            Assert.ThrowsAny<Exception>(() => mk.Log10(-1));
            Assert.ThrowsAny<Exception>(() => mk.Log10(double.PositiveInfinity));
        }
    }

    public class ProfilingTests
    {
        /// <summary>
        /// Standard output and error go to one writer. Assert.Contains on the returned array
        /// matches whole lines only.
        /// </summary>
        private static string[] Spusti(string vstup)
        {
            StringWriter vystup = new StringWriter();
            Console.SetIn(new StringReader(vstup));
            Console.SetOut(vystup);
            Console.SetError(vystup);

            Profiling.Main();

            return vystup.ToString().Split(Environment.NewLine);
        }

        [Fact]
        public void VypiseVyberovuSmerodatnuOdchylku()
        {
            // The x must be skipped, leaving 2, 4, 6: mean 4, squared deviations sum to 8, divided
            // by n−1 = 2 gives 4, and the square root is 2.
            Assert.Contains("2", Spusti("2\t4 x  6"));
            // Rounding leaves the variance of these equal numbers just below 0.
            Assert.Contains("0", Spusti("5940803.9 5940803.9 5940803.9"));
        }

        [Fact]
        public void JednoCisloVypiseChybu()
        {
            Assert.Contains("Treba aspon dve cisla.", Spusti("5"));
            Assert.Equal(1, Environment.ExitCode);
            // Resets the exit code set by Main so it does not carry into the test run's result.
            Environment.ExitCode = 0;
        }
    }
}
