/*
 * Opens the calculator's main window at startup; if that throws, a message box shows the error and
 * its inner error, and the process exits with code 1.
 */
using System;
using System.Windows;
namespace Kalkulacka
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            try
            {
                new MainWindow().Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Kritická chyba pri štarte: " + ex.Message + "\n\n" + ex.InnerException?.Message, "Chyba");
                Environment.Exit(1);
            }
        }
    }
}
