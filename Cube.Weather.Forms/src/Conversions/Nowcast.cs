/*
 * Wraps a Weather.Nowcast in a NotifyItem of Notice priority so it can be passed to a notification
 * view. The one-argument overload fixes a three-minute display time and no initial delay. The
 * two-argument overload builds the item with timings chosen by the caller.
 */
using System;
using Cube.Forms;
using Cube.Tasks;
using Windows = System.Windows;

namespace Cube.Weather.Forms.Conversions
{
    /* --------------------------------------------------------------------- */
    ///
    /// Nowcast
    ///
    /// <summary>
    /// Nowcast に対する拡張メソッドを定義したクラスです。
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public static class Nowcast
    {
        /* ----------------------------------------------------------------- */
        ///
        /// ToNotifyItem
        /// 
        /// <summary>
        /// NotifyItem に変換します。
        /// </summary>
        /// 
        /// <param name="src">変換元のインスタンス</param>
        /// <returns>変換後のインスタンス</returns>
        ///
        /* ----------------------------------------------------------------- */
        public static NotifyItem ToNotifyItem(this Weather.Nowcast src)
            => ToNotifyItem(src, TimeSpan.FromMinutes(3), TimeSpan.Zero);
        
        /* ----------------------------------------------------------------- */
        ///
        /// ToNotifyItem
        /// 
        /// <summary>
        /// NotifyItem に変換します。
        /// </summary>
        /// 
        /// <param name="src">変換元のインスタンス</param>
        /// <param name="time">表示時間</param>
        /// <param name="delay">表示前のディレイ時間</param>
        /// 
        /// <returns>変換後のインスタンス</returns>
        ///
        /* ----------------------------------------------------------------- */
        public static NotifyItem ToNotifyItem(this Weather.Nowcast src, TimeSpan time, TimeSpan delay)
        {
            // The source object is stored as is in Value, and Description stays empty; NowcastForm
            // later reads Value back as a Nowcast to size the window and choose the page, so Title
            // is the only fixed text.
            return new NotifyItem
            {
                Priority     = NotifyPriority.Notice,
                DisplayTime  = time,
                InitialDelay = delay,
                Title        = "Nowcast",
                Description  = string.Empty,
                Value        = src,
            };
        }
    }
}
