/*
 * Supplies the calculator's arithmetic. The four basic operations are computed directly. Factorial
 * uses checked long multiplication, and integer powers use repeated multiplying or dividing. The
 * n-th root comes from Newton's iteration, and the natural log from range reduction plus a series,
 * with Log10 derived from it. Undefined inputs throw, and the window turns those exceptions into
 * "Err".
 */
using System;

namespace Kalkulacka
{
    public class  Matematicka_kniznice : IMatematickaKniznice
    {
        public double Scitej(double a, double b) 
        {
            return a + b;
        }
        public double Odcitej(double a, double b)
        {
            return a - b;
        }
        public double Vynasob(double a, double b)
        {
            return a * b;
        }
        public double Vydel(double a, double b)
        {
            // Without this check, double division would yield infinity or NaN instead of an error.
            if (b == 0)
            {
                throw new DivideByZeroException("Nelze delit nulou.");
            }
            return a / b;
        }
        /// <summary>
        /// 20! is the largest factorial that fits in long; a larger n throws OverflowException.
        /// </summary>
        public long Factorial(int n)
        {
            if(n < 0)
            {
                throw new Exception("Neni definovan");
            }
            long result = 1;
            // The loop starts at 2, so 0 and 1 return 1. checked makes 21!, which exceeds
            // long.MaxValue, throw OverflowException.
            for(int i = 2; i <= n; i++)
            {
                result = checked(result * i);
            }
            return result;
        }
        /// <summary>
        /// Repeated multiplication, or division for a negative exponent: 2 to -3 gives 1/2/2/2 =
        /// 0.125.
        /// </summary>
        public double Mocnina(double zaklad, int exp)
        {
            // Exponent 0 returns 1 for any base, 0 included. A zero base with a negative exponent
            // divides by zero and yields infinity rather than throwing.
            double vysledek = 1;

            if (exp < 0)
            {
                for (int i = -1; i >= exp; i--)
                {
                    vysledek /= zaklad;
                }
            }
            else if (exp > 0)
            {
                for (int i = 1; i <= exp; i++)
                {
                    vysledek *= zaklad;
                }
            }
            return vysledek;
        }
        public double Odmocnina(double x, int n)
        {
            // 0 and 1 return before n is validated, so any n, even 0 or negative, gives them back
            // unchanged.
            if (x == 0)
            {
                return 0;
            }
            if(x == 1)
            {
                return 1;
            }
            if (n <= 0 || (x < 0 && n % 2 == 0))
            {
                throw new Exception("Neni definovan");
            }
            // Newton's method for y^n = x, starting from x / n. For x = 9 and n = 2 it gives 4.5,
            // 3.25, 3.0096 and onward, and stops once two steps differ by no more than 1e-6.
            double vysledek = x / n;
            double predtim = 0;
            // Starts at 1 so the loop runs at least once.
            double diff = 1;
            double tolerance = 0.000001;
            while (diff > tolerance ||  diff < -tolerance)
            {
                predtim = vysledek;
                double mocnina = 1;
                for (int i = 0; i < n - 1; i++)
                {
                    mocnina *= vysledek;
                }
                vysledek = 1.0 / n * ((n - 1) * vysledek + x / mocnina);
                diff = vysledek - predtim;
            }
            return vysledek;
        }
        public double Ln(double x)
        {
            if (x <= 0 || double.IsInfinity(x))
            {
                throw new Exception("Neni definovan");
            }
            double LnDva = 0.693147180559945309417;
            double k = 0;
            // Halving or doubling moves x into [0.5, 1.5] and counts the steps in k, so that ln x
            // = ln m + k·ln 2. For 8, x halves three times to 1, giving z = 0 and a result of 3·ln
            // 2.
            while (x > 1.5)
            {
                x /= 2;
                k++;
            }
            while (x < 0.5) 
            {
                x *= 2;
                k--;
            }
            // With z = (m-1)/(m+1), ln m = 2(z + z³/3 + z⁵/5 + …). On this range |z| is at most
            // 1/3, so the terms shrink fast.
            double z = (x - 1) / (x + 1);
            double zNaDruhou = z * z;
            double soucet = 0;
            double mocnina = z;
            // je tu zadanych 100 cyklu vypoctu Taylorova radu
            for (int i = 0; i < 100; i++)
            {
                soucet += mocnina / (2 * i + 1);
                mocnina *= zNaDruhou;
            }
            return 2 * soucet + k * LnDva;
        }
        public double Log10(double x)
        {
            // Change of base; because of Ln's checks, an x that is zero, negative or infinite
            // throws here too.
            return Ln(x) / Ln(10);
        }
    }
}
