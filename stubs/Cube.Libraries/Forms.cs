/* ------------------------------------------------------------------------- */
// Stand-in for the maker's Windows Forms library (namespace Cube.Forms): the
// borderless form, the web browser control and the notification types that
// the nowcast pop-up (Cube.Weather.Forms) uses.
/* ------------------------------------------------------------------------- */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cube.Forms
{
    /// <summary>A form without a border.</summary>
    public class BorderlessForm : Form
    {
        public BorderlessForm() { FormBorderStyle = FormBorderStyle.None; }

        /// <summary>
        /// Moves the form back inside the working area of its screen where it lies outside;
        /// Point(int.MaxValue, int.MaxValue) lands at the bottom-right corner.
        /// </summary>
        public void AdjustDesktopLocation()
        {
            var area = Screen.FromPoint(Location).WorkingArea;
            Location = new Point(
                Math.Max(area.Left, Math.Min(Location.X, area.Right - Width)),
                Math.Max(area.Top, Math.Min(Location.Y, area.Bottom - Height)));
        }
    }

    public class NavigatingEventArgs : CancelEventArgs
    {
        public NavigatingEventArgs(string url) { Url = url; }
        public string Url { get; }
    }

    public class MessageShowingEventArgs : EventArgs
    {
        public DialogResult Result { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// WebBrowser that raises BeforeNavigating and BeforeNewWindow from its own Navigating and
    /// NewWindow events and obeys their Cancel. WebBrowser offers no hook for the page's
    /// message boxes, so MessageShowing is never raised here.
    /// </summary>
    public class WebControl : WebBrowser
    {
        public event EventHandler<NavigatingEventArgs> BeforeNavigating;
        public event EventHandler<NavigatingEventArgs> BeforeNewWindow;
        public event EventHandler<MessageShowingEventArgs> MessageShowing;

        public void Start(Uri uri) => Navigate(uri);

        protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
        {
            var args = new NavigatingEventArgs(e.Url?.ToString());
            BeforeNavigating?.Invoke(this, args);
            e.Cancel = args.Cancel;
            if (!e.Cancel) base.OnNavigating(e);
        }

        protected override void OnNewWindow(CancelEventArgs e)
        {
            // WebBrowser's NewWindow names no URL; the link under the pointer is in StatusText.
            var args = new NavigatingEventArgs(StatusText);
            BeforeNewWindow?.Invoke(this, args);
            e.Cancel = args.Cancel;
            if (!e.Cancel) base.OnNewWindow(e);
        }
    }

    public enum NotifyPriority { Notice }

    public enum NotifyStyle { Default }

    public enum NotifyComponents { None }

    /// <summary>An item to notify the user of.</summary>
    public class NotifyItem
    {
        public NotifyPriority Priority { get; set; }
        public TimeSpan DisplayTime { get; set; }
        public TimeSpan InitialDelay { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public object Value { get; set; }
    }

    /// <summary>A view that shows notify items.</summary>
    public interface INotifyView
    {
        event ValueEventHandler<NotifyComponents> Selected;
        event EventHandler Completed;
        bool IsBusy { get; }
        void Show(NotifyItem item, NotifyStyle style);
        void Hide();
    }
}
