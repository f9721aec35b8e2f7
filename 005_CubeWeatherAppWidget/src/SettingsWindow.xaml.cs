using System.Windows;
using GalaSoft.MvvmLight.Messaging;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// SettingsWindow
    ///
    /// <summary>
    /// Edits the user settings of the owner's view model; each change
    /// applies at once.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
            Loaded += (s, e) => DataContext = (Owner?.DataContext as BasicViewModel)?.Settings.User;
        }

        private void ShowVersion(object sender, RoutedEventArgs e) =>
            Messenger.Default.Send(new CommandMessage("version"));
    }
}
