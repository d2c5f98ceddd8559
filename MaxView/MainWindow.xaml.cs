using System.Windows;

namespace MaxView
{
    /// <summary>
    /// The program's window: it shows the tool panel.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
