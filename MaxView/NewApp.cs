/*
 * Provides an entry point that stores the command-line arguments in a static field, then runs App
 * with a new MainWindow.
 */
using System;
using System.Windows;

namespace MaxView
{
    public class NewApp : Application
    {
        public static string[] Args = new string[] { };

        [STAThread]
        public static void Main(string[] args)
        {
            Args = args;
            var app = new App();
            app.InitializeComponent();
            app.Run(new MainWindow());
        }
    }
}
