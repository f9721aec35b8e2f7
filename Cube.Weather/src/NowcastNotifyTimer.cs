using System;
using System.Collections.Generic;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// NowcastNotifyTimer
    ///
    /// <summary>
    /// Represents an interval timer that calls notification if the rain
    /// notification of NowcastMonitor occurs.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class NowcastNotifyTimer : IDisposable
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// IsEnabled
        ///
        /// <summary>
        /// Gets or sets a value indicating whether the timer is enabled.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public bool IsEnabled { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Interval
        ///
        /// <summary>
        /// Gets or sets the interval time.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public TimeSpan Interval { get; set; } = TimeSpan.FromHours(6);

        /* ----------------------------------------------------------------- */
        ///
        /// LastExecuted
        ///
        /// <summary>
        /// Gets the time at which the interval time has elapsed.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public DateTime LastExecuted { get; private set; } = DateTime.MinValue;

        /* ----------------------------------------------------------------- */
        ///
        /// Value
        ///
        /// <summary>
        /// Gets or sets the nowcast information.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public Nowcast Value
        {
            get { return _value; }
            set
            {
                // The previous value is captured before overwriting so the dry-to-rain transition
                // can be detected. The new value is stored even while disabled, so enabling later
                // compares against the latest reading rather than a stale one.
                var prev = _value;
                _value = value;
                if (!IsEnabled) return;

                // 直前の値が降水なしで、現在の値が降水 [> 0] = ある場合のみ、通知を行う。
                var isRain      = _value != null && _value.Rain > 0;
                // The dry threshold is 0.0001 while rain only needs more than 0. So 0.00005 after
                // 0 publishes, and 0.00005 is also dry for the next reading. Null then 0.5
                // publishes, 0.5 then 1.2 does not, and 0 then 0.3 publishes only if the wait
                // timer is Finished.
                var isPreviousDry = prev == null || prev.Rain <= 0.0001;
                // Publish starts WaitTimer, so a notification needs the Finished state. This
                // limits notifications to at most one per Interval, six hours by default.
                if (isRain && isPreviousDry && WaitTimer.State == TimerState.Finished)
                {
                    // Subscribers run synchronously on the thread that assigns Value.
                    Publish();
                }
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Subscriptions
        ///
        /// <summary>
        /// Gets the collection of notification actions.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected IList<Action> Subscriptions { get; } = new List<Action>();

        /* ----------------------------------------------------------------- */
        ///
        /// WaitTimer
        ///
        /// <summary>
        /// Gets the timer instance used for delay countrol.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected WakeableTimer WaitTimer { get; } = new WakeableTimer();

        #endregion

        #region Methods

        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastNotifyTimer
        ///
        /// <summary>
        /// Initializes a new instance of the NowcastNotifyTimer class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public NowcastNotifyTimer()
        {
            // The timer callback stops the timer, making each wait a single delay rather than a
            // repeating tick.
            WaitTimer.Subscribe(() => Stop());
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ~NowcastNotifyTimer
        ///
        /// <summary>
        /// Finalizes the current instance of the NowcastNotifyTimer class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        ~NowcastNotifyTimer() { Dispose(false); }

        #endregion

        #region Publish method

        /* ----------------------------------------------------------------- */
        ///
        /// Subscribe
        ///
        /// <summary>
        /// Adds the specified action to be executed on notification.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public void Subscribe(Action action)
        {
            // Duplicates are not checked, so adding the same action twice runs it twice. There is
            // no removal.
            Subscriptions.Add(action);
        }

        #endregion

        #region IDisposable

        /* ----------------------------------------------------------------- */
        ///
        /// Dispose
        ///
        /// <summary>
        /// Releases the unmanaged resources used by the NowcastNotifyTimer
        /// class and optionally releases the managed resources.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Dispose
        ///
        /// <summary>
        /// Releases the managed or unmanaged resources used by the
        /// NowcastNotifyTimer class.
        /// </summary>
        ///
        /// <remarks>
        /// Developers must implement this method to release the resources.
        /// </remarks>
        ///
        /// <param name="disposing">
        /// Specifies whether to release the managed resources.
        /// </param>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            // WaitTimer is disposed only on explicit Dispose. The finalizer path leaves managed
            // objects alone because they may already have been finalized.
            if (disposing) WaitTimer.Dispose();
            _disposed = true;
        }

        #endregion

        #region Implementations

        /* ----------------------------------------------------------------- */
        ///
        /// Start
        ///
        /// <summary>
        /// Starts the delay timer.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected void Start()
        {
            // Interval is read here, so changing it takes effect from the next Publish, not for a
            // wait already running.
            WaitTimer.Interval = Interval;
            WaitTimer.Start(Interval);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Stop
        ///
        /// <summary>
        /// Stops the delay timer.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected void Stop()
        {
            WaitTimer.Stop();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Publish
        ///
        /// <summary>
        /// Executes notification processing.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual void Publish()
        {
            // Actions run in subscription order. If one throws, the later actions, the
            // LastExecuted update and the timer start are all skipped, so no delay begins.
            foreach (var action in Subscriptions) action();
            LastExecuted = DateTime.Now;
            Start();
        }

        #endregion

        #endregion

        #region Fields
        private bool _disposed;
        private Nowcast _value;
        #endregion
    }
}
