/* ------------------------------------------------------------------------- */
// Stand-in for the maker's Cube library (namespace Cube): the members that this
// repository calls, written from their callers.
/* ------------------------------------------------------------------------- */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;

namespace Cube
{
    /// <summary>Version of the program, sent with the requests to the web service.</summary>
    public class SoftwareVersion
    {
        public SoftwareVersion(Assembly assembly) : this(assembly.GetName().Version) { }
        public SoftwareVersion(Version number) { Number = number; }
        public Version Number { get; }
        public override string ToString() => Number.ToString(3);
    }

    /// <summary>Event arguments that carry one value.</summary>
    public class ValueEventArgs<T> : EventArgs
    {
        public ValueEventArgs(T value) { Value = value; }
        public T Value { get; }
    }

    public delegate void ValueEventHandler<T>(object sender, ValueEventArgs<T> e);

    /// <summary>Finished: the timer is not counting (new, stopped or run out).</summary>
    public enum TimerState { Run, Finished }

    public enum SchedulerState { Running, Stop }

    /// <summary>
    /// Timer that runs the subscribed actions once the time given to Start has passed, then
    /// every Interval while Interval is positive.
    /// </summary>
    public class WakeableTimer : IDisposable
    {
        public WakeableTimer() { _timer = new Timer(s => Execute()); }

        public TimerState State { get; private set; } = TimerState.Finished;
        public TimeSpan Interval { get; set; }

        public void Subscribe(Action action) => _subscriptions.Add(action);

        public void Start(TimeSpan delay)
        {
            lock (_lock)
            {
                State = TimerState.Run;
                _timer.Change(delay, Interval > TimeSpan.Zero ? Interval : Timeout.InfiniteTimeSpan);
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                State = TimerState.Finished;
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        public void Dispose() => _timer.Dispose();

        private void Execute()
        {
            lock (_lock) { if (Interval <= TimeSpan.Zero) State = TimerState.Finished; }
            foreach (var action in _subscriptions) action();
        }

        private readonly object _lock = new object();
        private readonly Timer _timer;
        private readonly List<Action> _subscriptions = new List<Action>();
    }

    /// <summary>
    /// Makes this process the one that later starts of the program reach: a later start
    /// finds it through Exists and Activate, and Activated fires here.
    /// </summary>
    public class Bootstrap
    {
        public Bootstrap(string name) { Name = name; }

        public string Name { get; }
        public event EventHandler Activated;

        public bool Exists
        {
            get
            {
                if (!EventWaitHandle.TryOpenExisting(Name, out var handle)) return false;
                handle.Dispose();
                return true;
            }
        }

        public void Activate()
        {
            using (var handle = EventWaitHandle.OpenExisting(Name)) handle.Set();
        }

        public void Register()
        {
            _handle = new EventWaitHandle(false, EventResetMode.AutoReset, Name);
            _wait = ThreadPool.RegisterWaitForSingleObject(_handle,
                (s, e) => Activated?.Invoke(this, EventArgs.Empty), null, Timeout.Infinite, false);
        }

        private EventWaitHandle _handle;
        private RegisteredWaitHandle _wait;
    }

    /// <summary>Settings whose changes are raised as PropertyChanged.</summary>
    [DataContract]
    public class ObservableSettingsValue : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
