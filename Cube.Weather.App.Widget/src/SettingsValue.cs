using System;
using System.Runtime.Serialization;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// SettingsValue
    ///
    /// <summary>
    /// Provides functionality to manage the application settings as the
    /// serializable data.
    /// </summary>
    /// 
    /// <seealso cref="ObservableSettingsValue">
    /// ObservableSettingsValue class
    /// </seealso>
    ///
    /* --------------------------------------------------------------------- */
    public class SettingsValue : ObservableSettingsValue
    {
        #region Properties for Forecast

        /* ----------------------------------------------------------------- */
        ///
        /// ForecastAreaCode
        /// 
        /// <summary>
        /// Gets or sets the area code for the forecast.
        /// </summary>
        ///
        /// <remarks>
        /// The area code is managed as an integer value in this class, but
        /// is serialized as a string type.
        /// </remarks>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "Serial")]
        public int ForecastAreaCode
        {
            get { return _areaCode; }
            set
            {
                // Returning early on an equal value keeps PropertyChanged silent, so the view
                // model does not look up the forecast area again for an unchanged code.
                if (_areaCode == value) return;
                _areaCode = value;
                RaisePropertyChanged(nameof(ForecastAreaCode));
            }
        }
        /// <summary>
        /// Default forecast area. The view model formats it with "D3", so a code below 100 is
        /// zero-padded; for example, 63 is shown as "063".
        /// </summary>
        private int _areaCode = 63;

        /* ----------------------------------------------------------------- */
        ///
        /// NotifyForecast
        /// 
        /// <summary>
        /// Gets or sets the value of Weather Alert. If the value is true,
        /// notifies the announcement to users.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "WeatherAlert")]
        public bool NotifyForecast
        {
            get { return _notifyForecast; }
            set
            {
                // Same equality guard as the other setters, so only a real change is announced.
                if (_notifyForecast == value) return;
                _notifyForecast = value;
                RaisePropertyChanged(nameof(NotifyForecast));
            }
        }
        private bool _notifyForecast = true;

        /* ----------------------------------------------------------------- */
        ///
        /// LastNotifyForecast
        /// 
        /// <summary>
        /// Gets or sets the datetime that notified the announcement.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "WeatherAlertTime")]
        public DateTime LastNotifyForecast
        {
            get { return _lastNotifyForecast; }
            set
            {
                // The view model writes the announcement's own Time here, not the clock time, so
                // the next announcement is compared against it.
                if (_lastNotifyForecast == value) return;
                _lastNotifyForecast = value;
                RaisePropertyChanged(nameof(LastNotifyForecast));
            }
        }
        /// <summary>
        /// MinValue means the first announcement is newer than the stored time, so it passes the
        /// check even when no notice has ever been sent.
        /// </summary>
        private DateTime _lastNotifyForecast = DateTime.MinValue;

        #endregion

        #region Properties for Nowcast

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastAreaCode
        /// 
        /// <summary>
        /// Gets or sets the area code for the nowcast.
        /// </summary>
        ///
        /// <remarks>
        /// The area code is managed as an integer value in this class, but
        /// is serialized as a string type.
        /// </remarks>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "Code")]
        public int NowcastAreaCode
        {
            get { return _nowcastAreaCode; }
            set
            {
                // A change here makes the view model look up the nowcast area again through
                // Area.NowcastAreas.Find.
                if (_nowcastAreaCode == value) return;
                _nowcastAreaCode = value;
                RaisePropertyChanged(nameof(NowcastAreaCode));
            }
        }
        /// <summary>
        /// Default nowcast area code. It is only looked up when the property changes, not when the
        /// setting is first loaded.
        /// </summary>
        private int _nowcastAreaCode = 13104;

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastFairLastTime
        ///
        /// <summary>
        /// Get or sets the value that means the last nowcast value.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public bool NowcastFairLastTime
        {
            get { return _nowcastFairLastTime; }
            set
            {
                // The view model writes this after every nowcast result, even when handling that
                // result threw, so it always reflects the latest result.
                if (_nowcastFairLastTime == value) return;
                _nowcastFairLastTime = value;
                RaisePropertyChanged(nameof(NowcastFairLastTime));
            }
        }
        /// <summary>
        /// Starts true, so rain in the first nowcast result after start counts as a change from
        /// fair and can raise an alert.
        /// </summary>
        private bool _nowcastFairLastTime = true;

        /* ----------------------------------------------------------------- */
        ///
        /// NotifyNowcast
        /// 
        /// <summary>
        /// Gets or sets the value of Nowcast Alert. If the value is true,
        /// notifies the nowcast to users.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "NowcastAlert")]
        public bool NotifyNowcast
        {
            get { return _notifyNowcast; }
            set
            {
                if (_notifyNowcast == value) return;
                _notifyNowcast = value;
                RaisePropertyChanged(nameof(NotifyNowcast));
            }
        }
        private bool _notifyNowcast = true;

        /* ----------------------------------------------------------------- */
        ///
        /// NotifyNowcastBySystem
        ///
        /// <summary>
        /// Gets or sets the value that is how to notifies the nowcast
        /// information. The nowcast information is notified by the balloon
        /// function of the system if the value is true. Otherwise, the
        /// nowcast information is notified by the that of the application.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "NowcastBalloon")]
        public bool NotifyNowcastBySystem
        {
            get { return _notifyNowcastBySystem; }
            set
            {
                if (_notifyNowcastBySystem == value) return;
                // Only automatic alerts read this. A nowcast the user opens always appears in the
                // application's own window.
                _notifyNowcastBySystem = value;
                RaisePropertyChanged(nameof(NotifyNowcastBySystem));
            }
        }
        /// <summary>
        /// False sends automatic nowcast alerts to the application's pop-up window instead of the
        /// tray balloon.
        /// </summary>
        private bool _notifyNowcastBySystem = false;

        /* ----------------------------------------------------------------- */
        ///
        /// LastNotifyNowcast
        /// 
        /// <summary>
        /// Gets or sets the datetime that notified the nowcast.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "NowcastAlertTime")]
        public DateTime LastNotifyNowcast
        {
            get { return _lastNotifyNowcast; }
            set
            {
                if (_lastNotifyNowcast == value) return;
                // Set only after an alert has been sent, and used to keep at least six hours
                // between automatic rain alerts.
                _lastNotifyNowcast = value;
                RaisePropertyChanged(nameof(LastNotifyNowcast));
            }
        }
        /// <summary>
        /// MinValue makes the six-hour gap check pass on the first rain after start.
        /// </summary>
        private DateTime _lastNotifyNowcast = DateTime.MinValue;

        #endregion

        #region Properties for Updater

        /* ----------------------------------------------------------------- */
        ///
        /// UpdateCheckCount
        /// 
        /// <summary>
        /// Gets or sets the number of update checking.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "count")]
        public int UpdateCheckCount
        {
            get { return _updateCheckCount; }
            set
            {
                if (_updateCheckCount == value) return;
                // Overwritten from the update monitor's Count after each update result, whether or
                // not a notice was shown.
                _updateCheckCount = value;
                RaisePropertyChanged(nameof(UpdateCheckCount));
            }
        }
        private int _updateCheckCount = 0;

        /* ----------------------------------------------------------------- */
        ///
        /// LastUpdateCheck
        /// 
        /// <summary>
        /// Gets or sets the datetime that updater worked.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "UpdateCheckTime")]
        public DateTime LastUpdateCheck
        {
            get { return _lastUpdateCheck; }
            set
            {
                if (_lastUpdateCheck == value) return;
                // Stamped in a finally block, so it records every update result, including ones
                // that raise no notice or whose notice failed.
                _lastUpdateCheck = value;
                RaisePropertyChanged(nameof(LastUpdateCheck));
            }
        }
        private DateTime _lastUpdateCheck = DateTime.MinValue;

        #endregion

        #region Properties for Window

        /* ----------------------------------------------------------------- */
        ///
        /// Skin
        ///
        /// <summary>
        /// Gets or sets the value of the theme.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "SkinData")]
        public string Skin
        {
            get { return _skin; }
            set
            {
                // Stores the name lower-cased, so names differing only in case are equal and raise
                // no change. A null value stays null rather than throwing.
                var normalized = value?.ToLower();
                if (_skin == normalized) return;
                _skin = normalized;
                RaisePropertyChanged(nameof(Skin));
            }
        }
        /// <summary>
        /// The initializer bypasses the setter, so this default is stored exactly as the constant
        /// reads, without lower-casing.
        /// </summary>
        private string _skin = Cube.Weather.App.Widget.Skin.Sketch.Name;

        /* ----------------------------------------------------------------- */
        ///
        /// Background
        ///
        /// <summary>
        /// Gets or sets the background value. If this value is not empty,
        /// the user-define background is used instead of the default one.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember]
        public string Background
        {
            get { return _bg; }
            set
            {
                if (_bg == value) return;
                _bg = value;
                RaisePropertyChanged(nameof(Background));
            }
        }
        /// <summary>
        /// Empty means the skin's own background. The view model only applies this value at start
        /// when it is not empty.
        /// </summary>
        private string _bg = string.Empty;

        /* ----------------------------------------------------------------- */
        ///
        /// X
        ///
        /// <summary>
        /// Gets or sets the value of X coordinate for the topleft
        /// position of main window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "x")]
        public int X
        {
            get { return _x; }
            set
            {
                if (_x == value) return;
                _x = value;
                RaisePropertyChanged(nameof(X));
            }
        }
        /// <summary>
        /// Default window position. At start the view model clamps X and Y so the window stays
        /// inside the work area.
        /// </summary>
        private int _x = 10;

        /* ----------------------------------------------------------------- */
        ///
        /// Y
        ///
        /// <summary>
        /// Gets or sets the value of Y coordinate for the topleft
        /// position of main window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "y")]
        public int Y
        {
            get { return _y; }
            set
            {
                if (_y == value) return;
                _y = value;
                RaisePropertyChanged(nameof(Y));
            }
        }
        private int _y = 10;

        /* ----------------------------------------------------------------- */
        ///
        /// TopMost
        ///
        /// <summary>
        /// Gets or sets a value indicating whether the main form is always
        /// displayed on the front of other windows.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember]
        public bool TopMost
        {
            get { return _topMost; }
            set
            {
                if (_topMost == value) return;
                _topMost = value;
                RaisePropertyChanged(nameof(TopMost));
            }
        }
        private bool _topMost = false;

        /* ----------------------------------------------------------------- */
        ///
        /// WindMethod
        /// 
        /// <summary>
        /// Gets or sets a value that indicates the wind direction method of
        /// the weather display.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "WindDirection")]
        public int WindMethod
        {
            get { return _windMethod; }
            set
            {
                if (_windMethod == value) return;
                _windMethod = value;
                // This literal must match the property name; the view model switches on
                // nameof(WindMethod) to update the wind display.
                RaisePropertyChanged("WindMethod");
            }
        }
        /// <summary>
        /// Zero shows the wind direction as is; any nonzero value shows it reversed.
        /// </summary>
        private int _windMethod = 0;

        /* ----------------------------------------------------------------- */
        ///
        /// TimeBlink
        /// 
        /// <summary>
        /// Gets or sets a value indicating whether the clock text blinks.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [DataMember]
        public bool TimeBlink
        {
            get { return _timeBlink; }
            set
            {
                if (_timeBlink == value) return;
                _timeBlink = value;
                // This literal must match the property name, or listeners that match on the name
                // will not see the change.
                RaisePropertyChanged("TimeBlink");
            }
        }
        private bool _timeBlink = true;

        #endregion
    }
}
