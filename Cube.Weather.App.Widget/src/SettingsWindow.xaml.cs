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
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// SettingsWindow
        ///
        /// <summary>
        /// Initializes a new instance of the SettingsWindow class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public SettingsWindow()
        {
            InitializeComponent();
            Loaded += (s, e) => DataContext = (Owner?.DataContext as BasicViewModel)?.Settings.User;
        }

        #endregion

        #region Event handlers

        /* ----------------------------------------------------------------- */
        ///
        /// ShowVersion
        ///
        /// <summary>
        /// Sends the command that displays the version information window.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void ShowVersion(object sender, RoutedEventArgs e) =>
            Messenger.Default.Send(new CommandMessage("version"));

        #endregion
    }
}
