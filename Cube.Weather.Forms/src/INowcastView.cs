using System;
using System.Drawing;
using Cube.Forms;

namespace Cube.Weather.Forms
{
    /* --------------------------------------------------------------------- */
    ///
    /// INowcastView
    ///
    /// <summary>
    /// このアプリケーションで使用するメイン画面のインターフェースを
    /// 定義します。
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public interface INowcastView : INotifyView
    {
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
        /// <remarks>
        /// 表示座標をメインモニター上に設定した場合は補正して表示します。
        /// </remarks>
        ///
        /* ----------------------------------------------------------------- */
        void Show(NotifyItem item, Point location);

        #region Events from WebBrowser

        /* ----------------------------------------------------------------- */
        ///
        /// Navigating
        /// 
        /// <summary>
        /// ページ遷移に伴うイベントを捕捉した時に発生するイベントです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        event EventHandler<NavigatingEventArgs> Navigating;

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
        event EventHandler<NavigatingEventArgs> NewWindow;

        #endregion
    }
}
