/*
 * Handles application startup: it passes the command-line arguments to YH.Args, then creates and
 * shows the main window, and shows the message of any exception in a message box.
 */
using System;
using System.Windows;
using TorveNex;

namespace MaxView
{
    public partial class App : System.Windows.Application
    {
        private void App_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            //Once started
            try
            {
                // Only the Startup arguments are handed to YH.
                YH.Args = e.Args;

                MainWindow window1 = new MainWindow();
                window1.Show();
            }
            catch (Exception ex)
            {
               // Only the message text is shown; the exception type and stack trace are dropped.
               MessageBox.Show(ex.Message);
            }

        }
    }

}
