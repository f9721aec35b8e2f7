/*
 * Connects the forecast, announcement, nowcast, promotion and update monitors to one Spec object
 * that the main window binds to, and keeps both in step with the user settings. The constructor
 * stores the monitors, builds Spec from the saved settings, subscribes handlers to the settings
 * and to each monitor's ResultChanged event, creates the commands, and then registers the
 * bootstrap. Each monitor result goes to an Update overload chosen by its type. That overload
 * either refreshes Spec or sends a notification, and it stores notification times in Settings.User
 * so that notices are not repeated. User commands change Index or Visible, or send messages that
 * other parts of the program handle.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Cube.Collections;
using Cube.Log;
using Cube.Weather.App.Widget.Properties;
using Cube.Weather.App.Widget.Specs;
using Cube.Net.Update;
using GalaSoft.MvvmLight.Command;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// ForecastViewModel
    /// 
    /// <summary>
    /// Provides functionality to bind the main window for users.
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class ForecastViewModel : BasicViewModel
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// ForecastViewModel
        ///
        /// <summary>
        /// Initializes a new instance of the ForecastViewModel class.
        /// </summary>
        ///
        /// <param name="settings">Collection of application's properties.</param>
        ///
        /// <param name="forecast">Forecast monitor.</param>
        /// <param name="announcement">Announcement monitor.</param>
        /// <param name="nowcast">Nowcast monitor.</param>
        /// <param name="promotion">Promotion monitor.</param>
        /// <param name="update">Update message.</param>
        ///
        /// <param name="bootstrap">Bootstrap object.</param>
        ///
        /* ----------------------------------------------------------------- */
        public ForecastViewModel(SettingsFolder settings,
            ForecastMonitor      forecast,
            AnnouncementMonitor  announcement,
            NowcastMonitor       nowcast,
            PromotionMonitor     promotion,
            UpdateMonitor        update,
            Cube.Bootstrap       bootstrap
        ) : base(settings)
        {
            // The monitors must be stored before InitializeEvents subscribes to their events and
            // before the command lambdas read them.
            Forecast      = forecast;
            Announcement  = announcement;
            Nowcast       = nowcast;
            Promotion     = promotion;
            UpdateMessage = update;
            Bootstrap     = bootstrap;

            // InitializeSpecs must run first, because the event handlers and InitializeCommands
            // both assign to or read Spec and its child specs.
            InitializeSpecs();
            InitializeEvents();
            InitializeCommands();

            // Register is called only after InitializeEvents has attached the Activated handler.
            Bootstrap.Register();
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Spec
        /// 
        /// <summary>
        /// Gets the bundle of the each spec for the main window.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public Spec Spec { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Visible
        /// 
        /// <summary>
        /// Gets or sets a value indicating whether the main window is
        /// displayed.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public bool Visible
        {
            get { return _visible; }
            set
            {
                // The equality guard means that setting the same value again sends no message and
                // raises no PropertyChanged.
                if (_visible == value) return;
                _visible = value;
                // Only hiding sends a message: an empty string paired with the MessageMinimize
                // resource text. Showing the window again sends nothing.
                if (!value) this.Send(string.Empty, Resources.MessageMinimize);
                RaisePropertyChanged(nameof(Visible));
            }
        }
        private bool _visible = true;

        /* ----------------------------------------------------------------- */
        ///
        /// Index
        /// 
        /// <summary>
        /// Gets or sets the index number of the forecast.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index == value) return;
                _index = value;
                // Spec is updated with the current forecast and the new index before
                // PropertyChanged is raised, so listeners already see the refreshed Spec.
                Spec.Update(Forecast.Result, value);
                RaisePropertyChanged(nameof(Index));
            }
        }
        /// <summary>
        /// 0, the first item, until a command sets it. Forecast results are passed to Spec with
        /// this index until then.
        /// </summary>
        private int _index = 0;

        #endregion

        #region Event handlers

        /* ----------------------------------------------------------------- */
        ///
        /// Settings_PropertyChanged
        /// 
        /// <summary>
        /// Handles the PropertyChanged event of the Settings object.
        /// </summary>
        /// 
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        /// 
        /* ----------------------------------------------------------------- */
        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these five property names are handled; changes to any other setting are ignored
            // here.
            switch (e.PropertyName)
            {
                case nameof(Settings.User.Skin):
                    Spec.Name = Settings.User.Skin;
                    // A skin change reapplies the last promotion, which may set
                    // Settings.User.Background. That raises PropertyChanged again and reaches the
                    // Background case below, which copies Settings.Background into Spec. A null
                    // promotion result leaves Background unchanged.
                    Update(Promotion?.Result);
                    break;
                case nameof(Settings.User.Background):
                    Spec.Background = Settings.Background;
                    break;
                case nameof(Settings.User.ForecastAreaCode):
                    // The "D3" format pads the code to at least three digits, so the default 63
                    // becomes "063", while 1234 stays "1234".
                    Spec.Area.Value = Settings.User.ForecastAreaCode.ToString("D3");
                    Forecast.Area = Area.ForecastAreas.Find(Settings.User.ForecastAreaCode);
                    // The announcement monitor always follows the forecast area rather than having
                    // a setting of its own.
                    Announcement.Area = Forecast.Area;
                    break;
                case nameof(Settings.User.NowcastAreaCode):
                    Nowcast.Area = Area.NowcastAreas.Find(Settings.User.NowcastAreaCode);
                    break;
                case nameof(Settings.User.WindMethod):
                    // A WindMethod of 0 shows directions as they are, and any other value reverses
                    // them.
                    Spec.Wind.Reverse = Settings.User.WindMethod != 0;
                    break;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        /// 
        /// <summary>
        /// Handles ResultChanged event of the Forecast monitor.
        /// </summary>
        /// 
        /// <param name="value">Forecast result.</param>
        /// 
        /* ----------------------------------------------------------------- */
        private void Update(Forecast value) => Spec.Update(value, Index);

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        /// 
        /// <summary>
        /// Handles ResultChanged event of the Nowcast monitor.
        /// </summary>
        /// 
        /// <param name="value">Nowcast result.</param>
        /// 
        /* ----------------------------------------------------------------- */
        private void Update(Nowcast value)
        {
            // The finally block records whether it is fair now even when Spec.Update or Send
            // throws. Errors are logged and not rethrown.
            try
            {
                Spec.Update(value);

                // A notice goes out only when the last result was fair, rain is now positive, and
                // more than six hours have passed since the last notice. For example, with a last
                // notice at 10:00, rain at 15:00 (5 hours later) is not announced, but rain at
                // 16:30 is.
                if (
                    Settings.User.NotifyNowcast &&
                    Settings.User.NowcastFairLastTime && // 前回が晴れ
                    value.Rain > 0 && // 降水あり
                    DateTime.Now - Settings.User.LastNotifyNowcast > TimeSpan.FromHours(6)
                ) {
                    // Passing false marks this as automatic, so Send uses int.MaxValue coordinates
                    // and may route the message through the system balloon.
                    Send(value, false);
                    Settings.User.LastNotifyNowcast = DateTime.Now;
                }
            }
            catch (Exception err) { this.LogError(err.Message, err); }
            finally
            {
                // A rain value of 0 or less counts as fair. While rain continues, the flag stays
                // false, so only the first rainy result after a fair one can trigger a notice.
                Settings.User.NowcastFairLastTime = value.Rain <= 0.0;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        /// 
        /// <summary>
        /// Handles ResultChanged event of the Announcement monitor.
        /// </summary>
        /// 
        /// <param name="value">Announcement.</param>
        /// 
        /* ----------------------------------------------------------------- */
        private void Update(Announcement value)
        {
            // Only announcements strictly newer than the stored time are sent, so the same
            // announcement delivered twice notifies once. The time is stored before sending.
            if (!Settings.User.NotifyForecast || value.Time <= Settings.User.LastNotifyForecast) return;
            Settings.User.LastNotifyForecast = value.Time;
            this.Send(value.OpenUrl, value.Title, value.Description);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        /// 
        /// <summary>
        /// Handles ResultChanged event of the Promotion monitor.
        /// </summary>
        /// 
        /// <param name="value">Promotion result.</param>
        /// 
        /* ----------------------------------------------------------------- */
        private void Update(Promotion value)
        {
            // Null is expected here, because the skin-change handler passes Promotion?.Result,
            // which may not have arrived yet.
            if (value == null) return;

            // UpdateAsync is not awaited, so the skin loop below runs straight away.
            Spec.UpdateAsync(value);
            // A null Skins list is treated as empty. The first skin whose lowercased name matches
            // the current skin sets Background to its lowercased hash, or to null when the hash is
            // null.
            foreach (var skin in value.Skins ?? new Promotion.Skin[0])
            {
                if (skin.Name.ToLower() != Settings.User.Skin.ToLower()) continue;
                Settings.User.Background = skin.Hash?.ToLower();
                break;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        ///
        /// <summary>
        /// Handles ResultChanged event of the UpdateMessage.
        /// </summary>
        ///
        /// <param name="value">Update message.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void Update(Message value)
        {
            // The finally block records the check time and copies the monitor's Count, even when
            // the message is null, is not flagged for notification, or Send throws.
            try
            {
                if (value == null || !value.Notify) return;
                this.Send(value.Uri.ToString(), value.Text);
            }
            catch (Exception err) { this.LogError(err.Message, err); }
            finally
            {
                Settings.User.LastUpdateCheck = DateTime.Now;
                Settings.User.UpdateCheckCount = UpdateMessage.Count;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Send
        ///
        /// <summary>
        /// Sends the NowcastMessage.
        /// </summary>
        ///
        /// <param name="value">Nowcast object.</param>
        /// <param name="user">Value on user operation.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void Send(Nowcast value, bool user)
        {
            // Nothing is sent for a null nowcast or one without a URL. The Nowcast command can
            // pass null here through Nowcast?.Result.
            if (string.IsNullOrEmpty(value?.Url)) return;
            // A user request opens at the saved window position. An automatic notice uses
            // int.MaxValue for both coordinates, which MainWindow.Nowcast then uses as the form
            // location.
            var message = new NowcastMessage(value.Url,
                user ? Settings.User.X : int.MaxValue,
                user ? Settings.User.Y : int.MaxValue,
                value.Width, value.Height
            );

            // User requests always go directly through the messenger as a NowcastMessage.
            // Automatic notices do too unless NotifyNowcastBySystem is true; in that case the
            // message goes to the two-argument Send with the MessageNowcast text.
            if (user || !Settings.User.NotifyNowcastBySystem)
            {
                MessengerInstance.Send(message);
            }
            else this.Send(message, Resources.MessageNowcast);
        }

        #endregion

        #region Implementations

        /* ----------------------------------------------------------------- */
        ///
        /// InitializeSpecs
        ///
        /// <summary>
        /// Initializes the specification objects.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void InitializeSpecs()
        {
            // The Spec fields are copied from the same settings that Settings_PropertyChanged
            // keeps up to date later.
            Spec = new Spec(Settings.User.Skin);

            Spec.Name            = Settings.User.Skin;
            Spec.Area.Value      = Settings.User.ForecastAreaCode.ToString("D3");
            Spec.Wind.Reverse    = Settings.User.WindMethod != 0;
            // Back and Forward start disabled, and their commands' CanExecute reads IsEnabled, so
            // neither command runs until something enables it.
            Spec.Back.IsEnabled  = false;
            Spec.Forward.IsEnabled = false;

            // An empty stored background leaves the default background that Spec was built with.
            if (!string.IsNullOrEmpty(Settings.Background))
            {
                Spec.Background = Settings.Background;
            }

            // The saved position is clamped into the work area. For example, with a width of 1920
            // and a Spec.Width of 200, maxX is 1720, so an X of -5 becomes 0 and an X of 1800
            // becomes 1720.
            var maxX = (int)SystemParameters.WorkArea.Width - Spec.Width;
            var maxY = (int)SystemParameters.WorkArea.Height - Spec.Height;
            Settings.User.X = Math.Min(Math.Max(Settings.User.X, 0), maxX);
            Settings.User.Y = Math.Min(Math.Max(Settings.User.Y, 0), maxY);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// InitializeEvents
        /// 
        /// <summary>
        /// Initializes the various events.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        private void InitializeEvents()
        {
            // The handlers are lambdas that are never unsubscribed in this class, so they live as
            // long as the settings and monitors do.
            Settings.User.PropertyChanged += (s, e) => Settings_PropertyChanged(s, e);

            // Each lambda picks its Update overload from the static type of e.Value.
            Forecast.ResultChanged += (s, e) => Update(e.Value);
            Announcement.ResultChanged += (s, e) => Update(e.Value);
            Nowcast.ResultChanged += (s, e) => Update(e.Value);
            Promotion.ResultChanged += (s, e) => Update(e.Value);
            UpdateMessage.ResultChanged += (s, e) => Update(e.Value);

            // When the bootstrap is activated, the "show" command string is sent.
            Bootstrap.Activated += (s, e) => Send("show");
        }


        /* ----------------------------------------------------------------- */
        ///
        /// InitializeCommands
        ///
        /// <summary>
        /// Initializes the commands for the user operation.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void InitializeCommands()
        {
            Spec.Close.Command = new RelayCommand(() =>
            {
                // Closing only hides the window through Visible, which also sends the minimize
                // message.
                Visible = false;
            });

            Spec.Back.Command = new RelayCommand(() =>
            {
                var result = Forecast.Result;
                // With no forecast result the index resets to 0. Otherwise, Index - 1 is passed
                // through Items.Clamp, and assigning Index then refreshes Spec.
                Index = result == null ? 0 : result.Items.Clamp(Index - 1);
            }, () => Spec.Back.IsEnabled);

            Spec.Forward.Command = new RelayCommand(() =>
            {
                var result = Forecast.Result;
                // This mirrors Back, using Index + 1.
                Index = result == null ? 0 : result.Items.Clamp(Index + 1);
            }, () => Spec.Forward.IsEnabled);

            Spec.Nowcast.Command = new RelayCommand(() =>
            {
                // Passing true sends the nowcast at the saved window position and always through
                // the messenger, never as a system notice.
                Send(Nowcast?.Result, true);
            });

            Spec.Settings.Command = new RelayCommand(() =>
            {
                Send("settings");
            });
        }

        /// <summary>
        /// These read-only properties are set only in the constructor and are shared by every
        /// handler and command.
        /// </summary>
        private ForecastMonitor  Forecast      { get; }
        private AnnouncementMonitor Announcement { get; }
        private NowcastMonitor   Nowcast       { get; }
        private PromotionMonitor Promotion     { get; }
        private UpdateMonitor    UpdateMessage { get; }
        private Cube.Bootstrap Bootstrap       { get; }

        #endregion
    }
}
