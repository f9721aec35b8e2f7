using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cube.Collections;
using GalaSoft.MvvmLight;

namespace Cube.Weather.App.Widget.Specs
{
    /* --------------------------------------------------------------------- */
    ///
    /// Spec
    ///
    /// <summary>
    /// Represents the bundle of the specs that the main window shows. The
    /// pictures of a skin lie in Skins/{skin}/{category} beside the program.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class Spec : ObservableObject
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// Spec
        ///
        /// <summary>
        /// Initializes a new instance of the Spec class with the specified
        /// skin name.
        /// </summary>
        ///
        /// <param name="skin">Name of the skin.</param>
        ///
        /* ----------------------------------------------------------------- */
        public Spec(string skin)
        {
            var root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins");
            Area        = new ValueSpec<string>(root, skin, "Area");
            Weather     = new ValueSpec<Kind>(root, skin, "Weather");
            Temperature = new ValueSpec<double>(root, skin, "Temperature");
            Probability = new ValueSpec<double>(root, skin, "Probability");
            Time        = new DateTimeSpec(root, skin, "Time");
            Wind        = new WindSpec(root, skin, "Wind");
            Clock       = new ClockSpec(root, skin, "Clock") { Value = DateTime.Now };
            Back        = new CommandSpec(root, skin, "Button");
            Forward     = new CommandSpec(root, skin, "Button");
            Close       = new CommandSpec(root, skin, "Button");
            Nowcast     = new CommandSpec(root, skin, "Button");
            Settings    = new CommandSpec(root, skin, "Button");
            _name       = skin;
            _background = Path.Combine(root, skin ?? string.Empty, "Background.png");
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Area
        ///
        /// <summary>
        /// Gets the spec of the forecast area.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ValueSpec<string> Area { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Weather
        ///
        /// <summary>
        /// Gets the spec of the weather.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ValueSpec<Kind> Weather { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Temperature
        ///
        /// <summary>
        /// Gets the spec of the temperature.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ValueSpec<double> Temperature { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Probability
        ///
        /// <summary>
        /// Gets the spec of the probability of precipitation.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ValueSpec<double> Probability { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Time
        ///
        /// <summary>
        /// Gets the spec of the time that the forecast begins.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public DateTimeSpec Time { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Wind
        ///
        /// <summary>
        /// Gets the spec of the wind.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public WindSpec Wind { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Clock
        ///
        /// <summary>
        /// Gets the spec of the clock.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ClockSpec Clock { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Back
        ///
        /// <summary>
        /// Gets the spec of the button that shows the previous forecast.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public CommandSpec Back { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Forward
        ///
        /// <summary>
        /// Gets the spec of the button that shows the next forecast.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public CommandSpec Forward { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Close
        ///
        /// <summary>
        /// Gets the spec of the button that closes the main window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public CommandSpec Close { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Nowcast
        ///
        /// <summary>
        /// Gets the spec of the button that shows the nowcast.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public CommandSpec Nowcast { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Settings
        ///
        /// <summary>
        /// Gets the spec of the button that shows the settings window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public CommandSpec Settings { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Width
        ///
        /// <summary>
        /// Gets the width of the main window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Width => 240;

        /* ----------------------------------------------------------------- */
        ///
        /// Height
        ///
        /// <summary>
        /// Gets the height of the main window.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Height => 200;

        /* ----------------------------------------------------------------- */
        ///
        /// Name
        ///
        /// <summary>
        /// Gets or sets the skin name of every spec.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Name
        {
            get { return _name; }
            set
            {
                if (!Set(nameof(Name), ref _name, value)) return;
                foreach (var e in All) e.Name = value;
            }
        }
        private string _name;

        /* ----------------------------------------------------------------- */
        ///
        /// Background
        ///
        /// <summary>
        /// Gets or sets the path of the background picture.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Background
        {
            get { return _background; }
            set { Set(nameof(Background), ref _background, value); }
        }
        private string _background;

        /* ----------------------------------------------------------------- */
        ///
        /// Articles
        ///
        /// <summary>
        /// Gets the articles of the promotion for the view.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public IList<Promotion.Article> Articles
        {
            get { return _articles; }
            private set { Set(nameof(Articles), ref _articles, value); }
        }
        private IList<Promotion.Article> _articles;

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        ///
        /// <summary>
        /// Shows the forecast item at the index, clamped into the items (-1
        /// is the first), and enables Back and Forward where they can move.
        /// </summary>
        ///
        /// <param name="value">Forecast result.</param>
        /// <param name="index">Index of the forecast item.</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Update(Forecast value, int index)
        {
            if (value == null || value.Items.Count == 0) return;
            var i    = value.Items.Clamp(index);
            var item = value.Items[i];

            Weather.Value     = item.Weather;
            Temperature.Value = item.Temperature;
            Probability.Value = item.Probability;
            Time.Value        = item.Begin;
            Wind.Direction    = item.Direction;
            Wind.Speed        = item.Speed;
            Back.IsEnabled    = i > 0;
            Forward.IsEnabled = i < value.Items.Count - 1;
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        ///
        /// <summary>
        /// Enables the Nowcast button where the nowcast has a page.
        /// </summary>
        ///
        /// <param name="value">Nowcast result.</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Update(Nowcast value) => Nowcast.IsEnabled = !string.IsNullOrEmpty(value?.Url);

        /* ----------------------------------------------------------------- */
        ///
        /// UpdateAsync
        ///
        /// <summary>
        /// Sets the articles of the promotion for the view.
        /// </summary>
        ///
        /// <param name="value">Promotion result.</param>
        ///
        /* ----------------------------------------------------------------- */
        public Task UpdateAsync(Promotion value)
        {
            Articles = value.Articles;
            return Task.FromResult(0);
        }

        #endregion

        #region Implementations

        /* ----------------------------------------------------------------- */
        ///
        /// All
        ///
        /// <summary>
        /// Gets every spec of the bundle.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private IEnumerable<SpecBase> All => new SpecBase[]
        {
            Area, Weather, Temperature, Probability, Time, Wind, Clock, Back, Forward, Close, Nowcast, Settings
        };

        #endregion
    }
}
