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

        #region Properties

        public ValueSpec<string> Area { get; }
        public ValueSpec<Kind> Weather { get; }
        public ValueSpec<double> Temperature { get; }
        public ValueSpec<double> Probability { get; }
        public DateTimeSpec Time { get; }
        public WindSpec Wind { get; }
        public ClockSpec Clock { get; }
        public CommandSpec Back { get; }
        public CommandSpec Forward { get; }
        public CommandSpec Close { get; }
        public CommandSpec Nowcast { get; }
        public CommandSpec Settings { get; }
        public int Width => 240;
        public int Height => 200;

        /* ----------------------------------------------------------------- */
        /// <summary>Gets or sets the skin name of every spec.</summary>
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
        /// <summary>Gets or sets the path of the background picture.</summary>
        /* ----------------------------------------------------------------- */
        public string Background
        {
            get { return _background; }
            set { Set(nameof(Background), ref _background, value); }
        }
        private string _background;

        /* ----------------------------------------------------------------- */
        /// <summary>Gets the articles of the promotion for the view.</summary>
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
        /// <summary>
        /// Shows the forecast item at the index, clamped into the items (-1
        /// is the first), and enables Back and Forward where they can move.
        /// </summary>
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
        /// <summary>Enables the Nowcast button where the nowcast has a page.</summary>
        /* ----------------------------------------------------------------- */
        public void Update(Nowcast value) => Nowcast.IsEnabled = !string.IsNullOrEmpty(value?.Url);

        /* ----------------------------------------------------------------- */
        /// <summary>Sets the articles of the promotion for the view.</summary>
        /* ----------------------------------------------------------------- */
        public Task UpdateAsync(Promotion value)
        {
            Articles = value.Articles;
            return Task.FromResult(0);
        }

        #endregion

        private IEnumerable<SpecBase> All => new SpecBase[]
        {
            Area, Weather, Temperature, Probability, Time, Wind, Clock, Back, Forward, Close, Nowcast, Settings
        };
    }
}
