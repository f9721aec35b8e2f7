/* ------------------------------------------------------------------------- */
// Stand-in for the WPF tray icon (xmlns http://www.hardcodet.net/taskbar), which
// no registry here serves: the members the widget uses, handed on to the
// Windows Forms NotifyIcon.
/* ------------------------------------------------------------------------- */
using System;
using System.Windows;
using System.Windows.Markup;
using Forms = System.Windows.Forms;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon { None, Info, Warning, Error }

    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public TaskbarIcon()
        {
            _icon.BalloonTipClicked += (s, e) => RaiseEvent(new RoutedEventArgs(TrayBalloonTipClickedEvent, this));
            _icon.BalloonTipClosed += (s, e) => RaiseEvent(new RoutedEventArgs(TrayBalloonTipClosedEvent, this));
            _icon.MouseUp += (s, e) =>
            {
                if (e.Button == Forms.MouseButtons.Right && ContextMenu != null) ContextMenu.IsOpen = true;
            };
            Loaded += (s, e) => _icon.Visible = true;
            Unloaded += (s, e) => _icon.Visible = false;
            Dispatcher.ShutdownStarted += (s, e) => Dispose();
        }

        public static readonly RoutedEvent TrayBalloonTipClickedEvent = EventManager.RegisterRoutedEvent(
            nameof(TrayBalloonTipClicked), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        public static readonly RoutedEvent TrayBalloonTipClosedEvent = EventManager.RegisterRoutedEvent(
            nameof(TrayBalloonTipClosed), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        public event RoutedEventHandler TrayBalloonTipClicked
        {
            add { AddHandler(TrayBalloonTipClickedEvent, value); }
            remove { RemoveHandler(TrayBalloonTipClickedEvent, value); }
        }

        public event RoutedEventHandler TrayBalloonTipClosed
        {
            add { AddHandler(TrayBalloonTipClosedEvent, value); }
            remove { RemoveHandler(TrayBalloonTipClosedEvent, value); }
        }

        /// <summary>Shows the balloon; like the shell, shows none for an empty message.</summary>
        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            if (string.IsNullOrEmpty(message)) return;
            _icon.Visible = true;
            _icon.ShowBalloonTip(10000, title, message, (Forms.ToolTipIcon)symbol);
        }

        public void Dispose() => _icon.Dispose();

        /// <summary>
        /// In this stub the tray icon is always the system's generic application icon, while the
        /// Hardcodet TaskbarIcon shows the image set through its IconSource property.
        /// </summary>
        private readonly Forms.NotifyIcon _icon = new Forms.NotifyIcon { Icon = System.Drawing.SystemIcons.Application };
    }
}
