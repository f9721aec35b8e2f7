using System;
using System.Timers;

namespace Cube.Weather.App.Widget.Specs
{
    /* --------------------------------------------------------------------- */
    ///
    /// ClockSpec
    /// 
    /// <summary>
    /// Provides functionality to manage the spec of the clock.
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class ClockSpec : DateTimeSpec
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// ClockSpec
        ///
        /// <summary>
        /// Initializes a new instance of the ClockSpec class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ClockSpec(string root, string name, string category)
            : base(root, name, category)
        {
            var now = DateTime.Now;
            // ms is the time already past in the current minute; for example, at 12:00:42.250 it
            // is 42250.
            var ms  = now.Second * 1000 + now.Millisecond;

            _timer.Elapsed += new ElapsedEventHandler(this.Timer_Elapsed);
            // The first tick is aligned to the next minute boundary; in the example above, it
            // fires after 17750 ms. Since ms is at most 59999, the interval is always at least 1.
            _timer.Interval = 60 * 1000 - ms;
            _timer.Start();
        }

        #endregion

        #region Event handlers

        /* ----------------------------------------------------------------- */
        ///
        /// Timer_Elapsed
        /// 
        /// <summary>
        /// Handles the Elapsed event of the timer object.
        /// </summary>
        /// 
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var interval = 60 * 1000;
            // After the first aligned tick, the timer switches to a steady 60-second interval.
            // Stop and Start restart the count from this moment.
            if (_timer.Interval != interval)
            {
                _timer.Stop();
                _timer.Interval = interval;
                _timer.Start();
            }

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this value is set off
            // the UI thread.
            Value = DateTime.Now;
        }

        #endregion

        #region Fields
        private Timer _timer = new Timer();
        #endregion
    }
}
