using System.Windows;

namespace Transmitter_Config
{
    /// <summary>
    /// The application: starts MainWindow (StartupUri in App.xaml)
    /// </summary>
    public partial class App : Application
    {
    }
}
