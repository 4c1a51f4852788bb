/*
 * Runs a calculator on one text display, fed by buttons and by the keyboard through the same
 * helpers. Digits build the number shown. Choosing an operator parses the display into prveCislo,
 * remembers the operator and marks the next digit to start a fresh number. Result_Click then
 * applies that operator to the display value through Matematicka_kniznice. Factorial and log act
 * on the shown value at once. A failure shows "Err", which the next digit replaces.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Kalkulacka
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Left operand. The TryParse in SpracujOperaciu writes it even when parsing fails, setting
        /// it to 0, though the operator is then not recorded.
        /// </summary>
        private double prveCislo = 0;
        /// <summary>
        /// Pending operator symbol; empty means none, and Result_Click then does nothing.
        /// </summary>
        private string zvolenaOperacia = "";
        /// <summary>
        /// When true, the next digit replaces the display instead of being appended to it.
        /// </summary>
        private bool jeNovyVstup = true;
        private Matematicka_kniznice logika = new Matematicka_kniznice();

        public MainWindow()
        {
            InitializeComponent();

            // Keys are caught on the window and sent to the same helpers the buttons use.
            this.KeyDown += MainWindow_KeyDown;

            // Pri načítaní okna nastavíme fokus na Display, aby clavesnica fungovala od začiatku
            this.Loaded += (s, e) => Display.Focus();
        }

        /// <summary>
        /// Every action ends here, so focus goes back to Display after a button click and the caret
        /// sits after the last character.
        /// </summary>
        private void VratFocusNaDisplay()
        {
            Display.Focus();
            // Nastavíme kurzor na koniec textu
            Display.SelectionStart = Display.Text.Length;
        }

        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Čísla (horný riadok aj Numpad)
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||
                (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
            {
                // Key.D7 prints as "D7" and Key.NumPad7 as "NumPad7", and both become "7"; the
                // case-sensitive "D" does not match the lowercase d in NumPad.
                string cislo = e.Key.ToString().Replace("D", "").Replace("NumPad", "");
                SpracujCislo(cislo);
                e.Handled = true;
            }

            // Operácie
            else if (e.Key == Key.Add || (e.Key == Key.OemPlus && Keyboard.Modifiers == ModifierKeys.None))
                SpracujOperaciu("+");
            else if (e.Key == Key.Subtract || e.Key == Key.OemMinus)
                SpracujOperaciu("-");
            else if (e.Key == Key.Multiply)
                SpracujOperaciu("*");
            else if (e.Key == Key.Divide)
                SpracujOperaciu("/");

            // Výsledok (Enter)
            else if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                // The click handlers ignore sender and e, so keys can reuse them with nulls.
                Result_Click(null, null);
                e.Handled = true;
            }

            // AC (Escape)
            else if (e.Key == Key.Escape)
                Clear_Click(null, null);

            // Backspace
            else if (e.Key == Key.Back)
            {
                Backspace();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Example: with display "0", pressing 7 gives "7" with no leading zero, and 2 then gives
        /// "72". After SignToggle leaves just "-", jeNovyVstup is false, so 5 is appended as "-5".
        /// </summary>
        private void SpracujCislo(string cislo)
        {
            // Ak je tam Err alebo nový vstup (okrem samotnej pomlčky pri zápornom čísle), začne nové číslo
            if (Display.Text == "Err" || (jeNovyVstup && Display.Text != "-"))
            {
                Display.Text = cislo;
                jeNovyVstup = false;
            }
            else if (Display.Text == "0")
            {
                Display.Text = cislo;
                jeNovyVstup = false;
            }
            else
            {
                Display.Text += cislo;
            }
            VratFocusNaDisplay();
        }

        /// <summary>
        /// A second operator does not evaluate the pending one: for 5 + 3 +, prveCislo becomes 3
        /// and "+" stays pending. If the display does not parse, the operator is ignored.
        /// </summary>
        private void SpracujOperaciu(string op)
        {
            // Nedovolíme stlačiť operáciu, ak máme len pomlčku
            if (Display.Text == "-") return;
            if (double.TryParse(Display.Text, out prveCislo))
            {
                zvolenaOperacia = op;
                jeNovyVstup = true;
            }
            VratFocusNaDisplay();
        }

        /// <summary>
        /// Trims one character, falling back to "0": "12" → "1" → "0", and "-5" → "-" → "0".
        /// jeNovyVstup is left as is, so after a result the next digit still replaces what remains.
        /// </summary>
        private void Backspace()
        {
            if (Display.Text.Length > 1 && Display.Text != "0" && Display.Text != "Err")
            {
                Display.Text = Display.Text.Substring(0, Display.Text.Length - 1);
            }
            else
            {
                Display.Text = "0";
            }
            VratFocusNaDisplay();
        }

        /// <summary>
        /// The button caption is the digit passed on.
        /// </summary>
        private void Number_Click(object sender, RoutedEventArgs e)
        {
            SpracujCislo(((Button)sender).Content.ToString());
        }

        /// <summary>
        /// The caption must be one of the symbols Result_Click switches on: +, -, *, /, ^ or √.
        /// </summary>
        private void Operation_Click(object sender, RoutedEventArgs e)
        {
            SpracujOperaciu(((Button)sender).Content.ToString());
        }

        /// <summary>
        /// Right after a result or an operator, the display becomes just "-", ready for a negative
        /// number, rather than negating the value shown. Otherwise a leading minus is added or
        /// removed, so "5" → "-5" → "5".
        /// </summary>
        private void SignToggle_Click(object sender, RoutedEventArgs e)
        {
            if (Display.Text == "Err") return;

            if (Display.Text == "0" || jeNovyVstup)
            {
                Display.Text = "-";
                jeNovyVstup = false;
            }
            else if (Display.Text.StartsWith("-"))
            {
                Display.Text = Display.Text.Substring(1);
            }
            else
            {
                Display.Text = "-" + Display.Text;
            }
            VratFocusNaDisplay();
        }

        private void Result_Click(object sender, RoutedEventArgs e)
        {
            // Bezpečnostná poistka: nemôžeme robiť výpočet bez operácie alebo keď máme len pomlčku
            if (string.IsNullOrEmpty(zvolenaOperacia) || Display.Text == "-") return;

            // Any exception in this block, whether from parsing, division by zero or an undefined
            // root, ends in the catch and shows "Err".
            try
            {
                double druheCislo = double.Parse(Display.Text);
                double vysledok = 0;

                switch (zvolenaOperacia)
                {
                    case "+": vysledok = logika.Scitej(prveCislo, druheCislo); break;
                    case "-": vysledok = logika.Odcitej(prveCislo, druheCislo); break;
                    case "*": vysledok = logika.Vynasob(prveCislo, druheCislo); break;
                    case "/":
                        if (druheCislo == 0) throw new DivideByZeroException();
                        vysledok = logika.Vydel(prveCislo, druheCislo);
                        break;
                    // The exponent and the root degree are cast to int, dropping the fraction: 2 ^
                    // 3.9 computes 2 ^ 3 = 8.
                    case "^": vysledok = logika.Mocnina(prveCislo, (int)druheCislo); break;
                    case "√": vysledok = logika.Odmocnina(prveCislo, (int)druheCislo); break;
                }

                // The result is written with the current culture, the same one double.Parse reads
                // it back with on the next step.
                Display.Text = vysledok.ToString();
                // Clearing the operator makes a repeated Enter do nothing until a new operator is
                // chosen.
                zvolenaOperacia = "";
                jeNovyVstup = true;
            }
            catch
            {
                Display.Text = "Err";
                jeNovyVstup = true;
            }
            VratFocusNaDisplay();
        }

        private void Factorial_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // int.Parse rejects fractions and a lone "-", and Factorial throws for negatives
                // and for values above 20; all of these end as "Err". "5" gives "120".
                int n = int.Parse(Display.Text);
                Display.Text = logika.Factorial(n).ToString();
                jeNovyVstup = true;
            }
            catch { Display.Text = "Err"; }
            VratFocusNaDisplay();
        }

        private void Log_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the display does not parse, it is left unchanged.
                if (double.TryParse(Display.Text, out double x))
                {
                    // Zero and negatives are caught here and shown as "Err" without reaching Ln,
                    // which would throw for them.
                    if (x <= 0)
                    {
                        Display.Text = "Err";
                    }
                    else
                    {
                        // Rounding to 10 decimals hides any error beyond the tenth place, so a
                        // result within that distance of 3, as expected for 1000, shows as 3.
                        Display.Text = Math.Round(logika.Log10(x), 10).ToString();
                    }
                    jeNovyVstup = true;
                }
            }
            catch { Display.Text = "Err"; }
            VratFocusNaDisplay();
        }

        /// <summary>
        /// Resets all three state fields, so no operator stays pending.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            Display.Text = "0";
            prveCislo = 0;
            zvolenaOperacia = "";
            jeNovyVstup = true;
            VratFocusNaDisplay();
        }
    }
}
