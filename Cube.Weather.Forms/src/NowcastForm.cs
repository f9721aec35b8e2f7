/*
 * A borderless popup that shows a nowcast web page without taking focus. Show(item, location)
 * hides any earlier display and stores the item in Value, whose setter resizes the form and starts
 * loading the Nowcast's Url. ShowAsync then waits the initial delay, shows the form on the UI
 * thread and hides it after the display time, unless something hides it sooner. Hiding raises
 * VisibleChanged, which cancels that pending timer. Page events from the embedded WebControl are
 * passed on as Navigating and NewWindow; with no NewWindow handler, http and https links open
 * outside the popup and the popup hides.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cube;
using Cube.Forms;
using Cube.Log;
using Cube.Tasks;
using Drawing = System.Drawing;

namespace Cube.Weather.Forms
{
    /* --------------------------------------------------------------------- */
    ///
    /// NowcastForm
    ///
    /// <summary>
    /// このアプリケーションで使用するメイン画面を定義するフォームです。
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class NowcastForm : BorderlessForm, INowcastView
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastForm
        /// 
        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public NowcastForm()
        {
            // Must run first, because it creates WebBrowser; subscribing before it would
            // dereference a null field.
            InitializeComponent();

            // Both page events go through the virtual On methods, so a subclass can change the
            // default handling without touching the control.
            WebBrowser.BeforeNewWindow += (s, e) => OnNewWindow(e);
            WebBrowser.BeforeNavigating += (s, e) => OnNavigating(e);
            // Every message the page raises is answered Yes and marked handled, so no dialog waits
            // for input over the popup.
            WebBrowser.MessageShowing += (s, e) =>
            {
                e.Result  = DialogResult.Yes;
                e.Handled = true;
            };
        }

        #endregion

        #region Events

        /* ----------------------------------------------------------------- */
        ///
        /// Selected
        ///
        /// <summary>
        /// 項目が選択された時に発生するイベントです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public event ValueEventHandler<NotifyComponents> Selected;

        /* ----------------------------------------------------------------- */
        ///
        /// OnSelected
        /// 
        /// <summary>
        /// Selected イベントを発生させます。
        /// </summary>
        /// 
        /// <param name="e">イベント引数</param>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual void OnSelected(ValueEventArgs<NotifyComponents> e)
        {
            Selected?.Invoke(this, e);
            // The popup closes once the handlers have run, and that hide cancels any pending
            // auto-hide in ShowAsync.
            Hide();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Completed
        ///
        /// <summary>
        /// 表示用の情報が期限切れになり、画面部品の更新が完了した時に
        /// 発生するイベントです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public event EventHandler Completed;

        #endregion

        #region Events from WebBrowser

        /* ----------------------------------------------------------------- */
        ///
        /// OnCompleted
        /// 
        /// <summary>
        /// Completed イベントを発生させます。
        /// </summary>
        /// 
        /// <param name="e">イベント引数</param>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual void OnCompleted(EventArgs e)
        {
            // Cleared before the handlers run, so they already see the form as not busy.
            IsBusy = false;
            Completed?.Invoke(this, e);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Navigating
        /// 
        /// <summary>
        /// ページ遷移に伴うイベントを捕捉した時に発生するイベントです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public event EventHandler<NavigatingEventArgs> Navigating;

        /* ----------------------------------------------------------------- */
        ///
        /// OnNavigating
        /// 
        /// <summary>
        /// Navigating イベントを発生させます。
        /// </summary>
        /// 
        /// <param name="e">イベント引数</param>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual void OnNavigating(NavigatingEventArgs e)
        {
            // No default handling: navigation goes ahead unless a handler sets e.Cancel.
            Navigating?.Invoke(this, e);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// NewWindow
        /// 
        /// <summary>
        /// 何らかのアクションに新規ウィンドウが要求された時に発生する
        /// イベントです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public event EventHandler<NavigatingEventArgs> NewWindow;

        /* ----------------------------------------------------------------- */
        ///
        /// OnNewWindow
        /// 
        /// <summary>
        /// NewWindow イベントを発生させます。
        /// </summary>
        /// 
        /// <param name="e">イベント引数</param>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual void OnNewWindow(NavigatingEventArgs e)
        {
            // The built-in behaviour applies only while nobody has subscribed; a subscriber takes
            // over the whole decision at the end of this method.
            if (NewWindow == null)
            {
                try
                {
                    // Only absolute http or https addresses pass; a relative path or a file or
                    // javascript address is cancelled and nothing opens.
                    if (!Uri.TryCreate(e.Url, UriKind.Absolute, out var uri) ||
                        (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Hands the address to the shell, which opens it with the default handler for
                    // that scheme.
                    System.Diagnostics.Process.Start(uri.AbsoluteUri);
                    // Cancelling stops the web control from opening its own window as well.
                    e.Cancel = true;
                    Hide();
                }
                catch (Exception err) { this.LogError(err.Message, err); }
                // Without this return, control would reach NewWindow(this, e), which is null on
                // this path. If Process.Start throws, the error is logged and e.Cancel keeps its
                // earlier value.
                return;
            }

            // The subscriber alone decides, including whether to set e.Cancel.
            NewWindow(this, e);
        }

        #endregion

        #region Synthesized properties and Overriden methods

        /* ----------------------------------------------------------------- */
        ///
        /// Value
        ///
        /// <summary>
        /// 通知項目を取得または設定します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public NotifyItem Value
        {
            get { return _value; }
            // Only Show assigns this, so an item always arrives together with a display request.
            private set
            {
                // Compared by reference: passing the same item again neither resizes the form nor
                // reloads the page.
                if (_value == value) return;
                _value = value;
                // A null item or one whose Value is not a Nowcast is still stored, but the form
                // keeps its size and current page.
                if (!(value?.Value is Nowcast src)) return;
                Width = src.Width;
                Height = src.Height;
                // new Uri throws for a null or relative Url; the exception leaves Show before
                // ShowAsync starts, with _value already replaced.
                WebBrowser.Start(new Uri(src.Url));
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Uri
        ///
        /// <summary>
        /// 表示するページの URI を取得または設定します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public Uri Uri
        {
            get { return _uri; }
            // No equality check, so assigning the same Uri reloads the page. Setting Value does
            // not update this field.
            set { _uri = value; WebBrowser.Start(value); }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// IsBusy
        /// 
        /// <summary>
        /// ドキュメントを読み込み中かどうかを示す値を取得または設定
        /// します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public bool IsBusy { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// TopMost
        /// 
        /// <summary>
        /// TopMost の値を取得または設定します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false)]
        [Obsolete("Don't use this property")]
        public new bool TopMost
        {
            // The attributes only hide the inherited property from the designer and editor
            // completion and mark it obsolete; reads and writes go straight to the base form.
            get { return base.TopMost; }
            set { base.TopMost = value; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ShowWithoutActivation
        ///
        /// <summary>
        /// 表示時にアクティベートされないかどうかを示す値を取得
        /// します。常に true を返します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override bool ShowWithoutActivation => true;

        /* ----------------------------------------------------------------- */
        ///
        /// Show
        /// 
        /// <summary>
        /// 通知項目を指定して画面を表示します。
        /// </summary>
        /// 
        /// <param name="item">通知項目</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Show(NotifyItem item) => Show(item, Drawing::Point.Empty);

        /* ----------------------------------------------------------------- */
        ///
        /// Show
        /// 
        /// <summary>
        /// 通知項目を指定して画面を表示します。表示スタイルは
        /// 無視されます。
        /// </summary>
        /// 
        /// <param name="item">通知項目</param>
        /// <param name="style">表示スタイル</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Show(NotifyItem item, NotifyStyle style) => Show(item);

        /* ----------------------------------------------------------------- */
        ///
        /// Show
        /// 
        /// <summary>
        /// 表示座標を指定して画面を表示します。
        /// </summary>
        /// 
        /// <param name="item">通知項目</param>
        /// <param name="location">表示座標</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Show(NotifyItem item, Drawing::Point location)
        {
            // A form still shown by an earlier call is hidden first, which cancels that call's
            // timer, so it cannot hide this display.
            Hide();
            // Assigned before the delay starts, so resizing and page loading run while ShowAsync
            // is still waiting.
            Value = item;
            // The task is not awaited, so Show returns at once and the timing runs in the
            // background.
            ShowAsync(item.DisplayTime, item.InitialDelay, location).Forget();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Show
        /// 
        /// <summary>
        /// 画面を表示します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private new void Show() => base.Show();

        /* ----------------------------------------------------------------- */
        ///
        /// ShowDialog
        /// 
        /// <summary>
        /// 画面をモーダルで表示します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private new DialogResult ShowDialog() => base.ShowDialog();

        /* ----------------------------------------------------------------- */
        ///
        /// OnVisibleChanged
        /// 
        /// <summary>
        /// Visible プロパティが変更された時に発生するイベントです。
        /// </summary>
        /// 
        /// <param name="e">イベント引数</param>
        ///
        /* ----------------------------------------------------------------- */
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs each time the form becomes visible, before the base class raises VisibleChanged
            // to handlers such as the one in ShowAsync.
            if (Visible) AdjustDesktopLocation();
            base.OnVisibleChanged(e);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ShowAsync
        /// 
        /// <summary>
        /// 非同期で表示処理を実行します。
        /// </summary>
        /// 
        /// <param name="time">通知項目の表示時間</param>
        /// <param name="delay">通知項目の表示前のディレイ時間</param>
        /// <param name="location">表示位置</param>
        /// 
        /// <returns>Task オブジェクト</returns>
        ///
        /* ----------------------------------------------------------------- */
        private async Task ShowAsync(TimeSpan time, TimeSpan delay, Drawing::Point location)
        {
            // Set on the calling thread before any await. The one-argument Show passes
            // Point.Empty, so the form is placed at (0,0) before the visibility adjustment runs.
            Location = location;
            // A zero or negative delay skips the wait. ConfigureAwait(false) lets the rest run off
            // the UI thread, which is why later form calls go through Invoke.
            if (delay.TotalMilliseconds > 0) await TaskEx.Delay(delay).ConfigureAwait(false);

            // Invoke waits until the form is shown on its own thread.
            Invoke(new Action(() => Show()));

            // Each call gets its own source, so hiding cancels only the timer that is running at
            // that moment.
            var source = new CancellationTokenSource();
            // Subscribed after the show above, so that show does not trigger it; only a later
            // change to hidden cancels.
            EventHandler send = (s, e) => { if (!Visible) source.Cancel(); };

            VisibleChanged += send;

            // 指定時間後に非表示にする。
            try
            {
                // With the default item this waits three minutes. If Show, OnSelected or
                // OnNewWindow hides the form first, the delay throws on cancellation, the
                // exception is ignored, and this call does not hide the form again.
                await TaskEx.Delay(time, source.Token).ConfigureAwait(false);
                Invoke(new Action(() => Hide()));
            }
            catch (Exception /* err */) { /* ignored */ }
            finally
            {
                // Detaches in every outcome, so finished calls leave no handlers behind on
                // VisibleChanged.
                VisibleChanged -= send;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Dispose
        /// 
        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// 
        /// <param name="disposing">
        /// マネージ／アンマネージ両方のリソースを解放するかどうか
        /// </param>
        ///
        /* ----------------------------------------------------------------- */
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during explicit disposal and only when it exists. The
            // base call then releases the form and its child controls.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// The web control fills a 300x250 client area with its context menu and scroll bars off
        /// and script errors suppressed. Manual start position makes the form use the Location set
        /// in ShowAsync, and the window stays off the taskbar. The Value setter later replaces this
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.WebBrowser = new Cube.Forms.WebControl();
            this.SuspendLayout();
            // 
            // WebBrowser
            // 
            this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.ScriptErrorsSuppressed = true;
            this.WebBrowser.ScrollBarsEnabled = false;
            this.WebBrowser.Size = new System.Drawing.Size(300, 250);
            this.WebBrowser.TabIndex = 0;
            // 
            // NowCastForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 250);
            this.Controls.Add(this.WebBrowser);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "NowCastForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "降水予報";
            this.ResumeLayout(false);

        }

        #region Fields
        /// <summary>
        /// The item shown most recently; the Value setter compares new items against it by
        /// reference.
        /// </summary>
        private NotifyItem _value;
        /// <summary>
        /// Holds the last address given to the Uri property only; pages loaded through Value are
        /// not recorded here.
        /// </summary>
        private Uri _uri;
        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent; the constructor and both page setters depend on it being
        /// non-null.
        /// </summary>
        private WebControl WebBrowser;
        #endregion
    }
}
