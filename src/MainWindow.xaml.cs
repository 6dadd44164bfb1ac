/*
 * Shows the main window, whose button opens the manual as a modal dialog owned by it.
 */
using System.Windows;

namespace AudioMarkerCutter
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void ManualButton_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the manual closes; setting Owner keeps it above this window.
            new ManualWindow { Owner = this }.ShowDialog();
        }
    }
}
