namespace Kalkulacka
{
    /// <summary>
    /// Matematicky interface
    /// </summary>
    public interface IMatematickaKniznice
    {
        /// <summary>
        /// Secte 2 cisla
        /// </summary>
        /// <param name="a">prvni cislo</param>
        /// <param name="b">druhe cislo</param>
        double Scitej(double a, double b);
        /// <summary>
        /// Odecte 2 cisla
        /// </summary>
        /// <param name="a">prvni cislo</param>
        /// <param name="b">druhe cislo</param>
        double Odcitej(double a, double b);
        /// <summary>
        /// Vynasobi 2 cisla
        /// </summary>
        /// <param name="a">prvni cislo</param>
        /// <param name="b">druhe cislo</param>
        double Vynasob(double a, double b);
        /// <summary>
        /// Vydeli 2 cisla
        /// </summary>
        /// <param name="a">citatel</param>
        /// <param name="b">jmenovatel</param>
        double Vydel(double a, double b);

        /// <summary>
        /// Throws for negative n, and for n above 20, whose factorial overflows long.
        /// </summary>
        long Factorial(int n);

        /// <summary>
        /// Integer exponent; a negative one divides by the base repeatedly.
        /// </summary>
        double Mocnina(double zaklad, int exp);
        /// <summary>
        /// n-th root of x; n must be positive unless x is 0 or 1, and an even n needs x >= 0.
        /// </summary>
        double Odmocnina(double x, int n);
        /// <summary>
        /// Natural logarithm; x must be positive and finite.
        /// </summary>
        double Ln(double x);
        double Log10(double x);
    }
}
