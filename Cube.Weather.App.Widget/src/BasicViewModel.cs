using GalaSoft.MvvmLight;
using Cube.Weather.App.Widget.Properties;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// BasicViewModel
    ///
    /// <summary>
    /// Provides the settings and the messages to the windows that the view
    /// models of this application share.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class BasicViewModel : ViewModelBase
    {
        /* ----------------------------------------------------------------- */
        ///
        /// BasicViewModel
        ///
        /// <summary>
        /// Initializes a new instance of the BasicViewModel class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public BasicViewModel(SettingsFolder settings) { Settings = settings; }

        /* ----------------------------------------------------------------- */
        ///
        /// Settings
        ///
        /// <summary>
        /// Gets the settings of the application.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public SettingsFolder Settings { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Send
        ///
        /// <summary>
        /// Sends the specified command to the windows.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected void Send(string command) => MessengerInstance.Send(new CommandMessage(command));

        /* ----------------------------------------------------------------- */
        ///
        /// Send
        ///
        /// <summary>
        /// Sends the notification to the tasktray with the information title.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected void Send<T>(T content, string notification) =>
            Send(content, Resources.TitleInformation, notification);

        /* ----------------------------------------------------------------- */
        ///
        /// Send
        ///
        /// <summary>
        /// Sends the notification to the tasktray; clicking it acts on the
        /// content.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected void Send<T>(T content, string title, string notification) =>
            MessengerInstance.Send(new TasktrayMessage<T>(content, title, notification));
    }
}
