using Cube.Weather.App.Widget.Properties;

namespace Cube.Weather.App.Widget.Specs
{
    /* --------------------------------------------------------------------- */
    ///
    /// WindSpec
    /// 
    /// <summary>
    /// Provides functionality to manage the spec of the wind monitor.
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class WindSpec : SpecBase
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// WindSpec
        ///
        /// <summary>
        /// Initializes a new instance of the WindSpec class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public WindSpec(string root, string name, string category)
            : base(root, name, category) { }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Direction
        /// 
        /// <summary>
        /// Gets or sets the value that indicates the wind direction.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public WindDirection Direction
        {
            get { return _direction; }
            set
            {
                if (_direction == value) return;
                _direction = value;
                // Image and Description are computed from Direction and Speed, so both are raised
                // along with the property itself.
                RaisePropertyChanged(nameof(Direction));
                RaisePropertyChanged(nameof(Image));
                RaisePropertyChanged(nameof(Description));
            }
        }
        private WindDirection _direction;

        /* ----------------------------------------------------------------- */
        ///
        /// Speed
        /// 
        /// <summary>
        /// Gets or sets the value that indicates the wind speed.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public WindSpeed Speed
        {
            get { return _speed; }
            set
            {
                if (_speed == value) return;
                _speed = value;
                RaisePropertyChanged(nameof(Speed));
                // Speed is part of both the image file name and the description text.
                RaisePropertyChanged(nameof(Image));
                RaisePropertyChanged(nameof(Description));
            }
        }
        /// <summary>
        /// Weak, the first speed, is the starting speed until a forecast sets one.
        /// </summary>
        private WindSpeed _speed = WindSpeed.Weak;

        /* ----------------------------------------------------------------- */
        ///
        /// Reverse
        /// 
        /// <summary>
        /// Gets or sets a value indicating whether the wind direction is
        /// displayed in reverse.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public bool Reverse
        {
            get { return _reverse; }
            set
            {
                if (_reverse == value) return;
                _reverse = value;
                RaisePropertyChanged(nameof(Reverse));
                // Reverse changes only the image. Description keeps naming the actual direction.
                RaisePropertyChanged(nameof(Image));
            }
        }
        private bool _reverse;

        /* ----------------------------------------------------------------- */
        ///
        /// Image
        /// 
        /// <summary>
        /// Gets the path of the image file that shows the wind.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public string Image
        {
            get
            {
                // {Speed:D} writes the enum's numeric value, not its name, so the file name is the
                // direction name followed by that number. When reversed, the mapped direction name
                // is used instead.
                return !Reverse ?
                       $"{Directory}/{Direction}{Speed:D}.png" :
                       $"{Directory}/{ReverseDirection(Direction)}{Speed:D}.png";
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Description
        /// 
        /// <summary>
        /// Gets the description of the wind.
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public string Description
            => string.Format(Resources.WindFormat,
                             WindConversions.Description(Direction),
                             WindConversions.Description(Speed));

        #endregion

        #region Implementations

        /* ----------------------------------------------------------------- */
        ///
        /// ReverseDirection
        /// 
        /// <summary>
        /// Gets the opposite azimuth that is the reverse of the specified
        /// direction.
        /// </summary>
        /// 
        /// <param name="src">Direction to be reversed.</param>
        /// 
        /* ----------------------------------------------------------------- */
        private WindDirection ReverseDirection(WindDirection src)
        {
            // Each of the sixteen directions has its opposite. Every other value, such as None or
            // Unknown, maps to Invalid, and the reversed image name then begins with "Invalid".
            switch (src)
            {
                case WindDirection.North: return WindDirection.South;
                case WindDirection.NorthEast: return WindDirection.SouthWest;
                case WindDirection.East: return WindDirection.West;
                case WindDirection.SouthEast: return WindDirection.NorthWest;
                case WindDirection.South: return WindDirection.North;
                case WindDirection.SouthWest: return WindDirection.NorthEast;
                case WindDirection.West: return WindDirection.East;
                case WindDirection.NorthWest: return WindDirection.SouthEast;
                case WindDirection.WestSouthWest: return WindDirection.EastNorthEast;
                case WindDirection.WestNorthWest: return WindDirection.EastSouthEast;
                case WindDirection.NorthNorthWest: return WindDirection.SouthSouthEast;
                case WindDirection.NorthNorthEast: return WindDirection.SouthSouthWest;
                case WindDirection.SouthSouthWest: return WindDirection.NorthNorthEast;
                case WindDirection.SouthSouthEast: return WindDirection.NorthNorthWest;
                case WindDirection.EastNorthEast: return WindDirection.WestSouthWest;
                case WindDirection.EastSouthEast: return WindDirection.WestNorthWest;
                default: break;
            }

            return WindDirection.Invalid;
        }

        #endregion
    }
}
