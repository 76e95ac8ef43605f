/*
 * Window code-behind that installs a MainWindowViewModel as its DataContext and forwards button
 * clicks to it or closes the window.
 */
using System.Windows;
using RptExchange.Properties;

namespace RptExchange
{
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            // The click handlers cast DataContext back to MainWindowViewModel, so it must remain
            // that type.
            DataContext = new MainWindowViewModel();
        }

        private void SendLayoutsCommand(object sender, RoutedEventArgs e)
		{
            ((MainWindowViewModel) DataContext).SendLayouts();
		}

        private void ReceiveLayoutsCommand(object sender, RoutedEventArgs e)
		{
            ((MainWindowViewModel) DataContext).ReceiveLayouts();
		}

        private void CloseCommand(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
