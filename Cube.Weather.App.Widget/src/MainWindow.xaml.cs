using System;
using System.Diagnostics;
using System.Windows;
using Cube.Forms;
using Cube.Log;
using Cube.Weather.Forms;
using GalaSoft.MvvmLight.Messaging;
using CommonServiceLocator;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// MainWindow
    /// 
    /// <summary>
    /// Provides the MainWindow class for WPF.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public partial class MainWindow : Window
    {
        /* ----------------------------------------------------------------- */
        ///
        /// MainWindow
        /// 
        /// <summary>
        /// Initializes a new instance of the MainWindow class.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public MainWindow()
        {
            InitializeComponent();
            // Pressing the left button anywhere on the window starts dragging it.
            MouseLeftButtonDown += (s, e) => DragMove();
            // Tag holds the content of the balloon that was last shown, so a click acts on that
            // balloon's message.
            NotifyIcon.TrayBalloonTipClicked += (s, e) => PostNotify(NotifyIcon.Tag);
            // Clearing on close makes a later click on a stale balloon do nothing, since
            // PostNotify ignores null.
            NotifyIcon.TrayBalloonTipClosed += (s, e) => NotifyIcon.Tag = null;

            // Each message type is routed to its handler. The handlers marshal to the UI thread
            // themselves, so senders may be on any thread.
            Messenger.Default.Register<NowcastMessage>(this, Nowcast);
            Messenger.Default.Register<TasktrayMessage<string>>(this, Notify);
            Messenger.Default.Register<TasktrayMessage<NowcastMessage>>(this, Notify);
            Messenger.Default.Register<CommandMessage>(this, Execute);
        }

        #region Implementations

        /* ----------------------------------------------------------------- */
        ///
        /// Nowcast
        ///
        /// <summary>
        /// Displays a specified nowcast in another window.
        /// </summary>
        ///
        /// <param name="msg">Aggregated message.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void Nowcast(NowcastMessage msg) => Dispatcher.Invoke(() =>
        {
            // Captured by the Navigating handler; the settings window is opened only after the
            // dialog has closed.
            var settings = false;
            var dialog = new NowcastForm
            {
                Location = new System.Drawing.Point(msg.X, msg.Y),
                Width    = msg.Width,
                Height   = msg.Height,
                Uri      = new Uri(msg.Url),
            };
            dialog.Navigating += (s, e) =>
            {
                // Only this exact URL is intercepted; any other navigation proceeds inside the
                // dialog.
                if (e.Url != "cmd://show/option/") return;
                settings = true;
                e.Cancel = true;
                dialog.Close(); // Note: Dispatcher may not work.
            };
            dialog.ShowDialog();

            // Note: Call ShowSettings within the Dispatcher process because
            // an exception occurs when it is called within Navigating event.
            if (settings) ShowSettings();
        });

        /* ----------------------------------------------------------------- */
        ///
        /// Notify
        /// 
        /// <summary>
        /// Notifies the specified information by using the balloon window of
        /// the tasktray.
        /// </summary>
        /// 
        /// <param name="msg">Aggregated message.</param>
        /// <typeparam name="T">Type of content.</typeparam>
        /// 
        /* ----------------------------------------------------------------- */
        private void Notify<T>(TasktrayMessage<T> msg) => Dispatcher.Invoke(() =>
        {
            // Tag must be set before the balloon appears, so that a click finds the matching
            // content.
            NotifyIcon.Tag = msg.Content;
            NotifyIcon.ShowBalloonTip(msg.Title, msg.Notification, Hardcodet.Wpf.TaskbarNotification.BalloonIcon.Info);
        });

        /* ----------------------------------------------------------------- */
        ///
        /// Execute
        /// 
        /// <summary>
        /// Invokes the application's command.
        /// </summary>
        /// 
        /// <param name="msg">Aggregated message.</param>
        /// 
        /* ----------------------------------------------------------------- */
        private void Execute(CommandMessage msg) => Dispatcher.Invoke(() =>
        {
            switch (msg.Command)
            {
                case "show":     Show(); break;
                case "close":    Close(); break;
                case "settings": ShowSettings(); break;
                case "version":  ShowVersion(); break;
            }
        });

        /* ----------------------------------------------------------------- */
        ///
        /// Command_Click
        ///
        /// <summary>
        /// Invokes the application's command that the Tag of the clicked
        /// menu item names.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void Command_Click(object sender, RoutedEventArgs e) =>
            Execute(new CommandMessage((sender as FrameworkElement)?.Tag as string));

        /* ----------------------------------------------------------------- */
        ///
        /// ShowSettings
        ///
        /// <summary>
        /// Displays the setting window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void ShowSettings()
        {
            var setting = new SettingsWindow { Owner = this };
            setting.ShowDialog();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ShowVersion
        ///
        /// <summary>
        /// Displays the version information window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void ShowVersion()
        {
            var dialog = new VersionWindow { Owner = this };
            dialog.ShowDialog();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// PostNotify
        ///
        /// <summary>
        /// Post notification.
        /// </summary>
        ///
        /// <param name="content">Content of message.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void PostNotify(object content)
        {
            // Null means the balloon was already closed or carried no content.
            if (content == null) return;

            try
            {
                // A nowcast balloon reopens the pop-up. Any other content is started only if it is
                // an absolute http or https URI, so empty or other strings open nothing.
                if (content is NowcastMessage) Nowcast(content as NowcastMessage);
                else
                {
                    var src = content.ToString();
                    Uri uri;
                    if (Uri.TryCreate(src, UriKind.Absolute, out uri) &&
                        (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    {
                        Process.Start(src);
                    }
                }
            }
            catch (Exception err) { this.LogError(err.Message, err); }
        }

        #endregion
    }
}
