using System.IO;
using System.Threading;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cube.Weather.App.Widget.Specs
{
    /* --------------------------------------------------------------------- */
    ///
    /// SpecBase
    ///
    /// <summary>
    /// Represents a part of the widget drawn from a category folder of the
    /// skin.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class SpecBase : ObservableObject
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// SpecBase
        ///
        /// <summary>
        /// Initializes a new instance of the SpecBase class with the
        /// specified folders.
        /// </summary>
        ///
        /// <param name="root">Folder that holds the skins.</param>
        /// <param name="name">Name of the skin.</param>
        /// <param name="category">Name of the category folder.</param>
        ///
        /* ----------------------------------------------------------------- */
        public SpecBase(string root, string name, string category)
        {
            Root     = root;
            Category = category;
            _name    = name;
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Root
        ///
        /// <summary>
        /// Gets the folder that holds the skins.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Root { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Category
        ///
        /// <summary>
        /// Gets the name of the category folder in the skin.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Category { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Name
        ///
        /// <summary>
        /// Gets or sets the skin name. Every property that depends on the
        /// skin's folder is raised as changed.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                RaisePropertyChanged(string.Empty);
            }
        }
        private string _name;

        /* ----------------------------------------------------------------- */
        ///
        /// Directory
        ///
        /// <summary>
        /// Gets the skin's folder for the category.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Directory => Path.Combine(Root, Name ?? string.Empty, Category);

        #endregion
    }

    /* --------------------------------------------------------------------- */
    ///
    /// ValueSpec
    ///
    /// <summary>
    /// Represents a part of the widget that shows a value.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class ValueSpec<T> : SpecBase
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// ValueSpec
        ///
        /// <summary>
        /// Initializes a new instance of the ValueSpec class with the
        /// specified folders.
        /// </summary>
        ///
        /// <param name="root">Folder that holds the skins.</param>
        /// <param name="name">Name of the skin.</param>
        /// <param name="category">Name of the category folder.</param>
        ///
        /* ----------------------------------------------------------------- */
        public ValueSpec(string root, string name, string category) : base(root, name, category) { }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Value
        ///
        /// <summary>
        /// Gets or sets the value to show.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public T Value
        {
            get { return _value; }
            set { Set(nameof(Value), ref _value, value); }
        }
        private T _value;

        #endregion
    }

    /* --------------------------------------------------------------------- */
    ///
    /// DateTimeSpec
    ///
    /// <summary>
    /// Represents a part of the widget that shows a time.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class DateTimeSpec : ValueSpec<System.DateTime>
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// DateTimeSpec
        ///
        /// <summary>
        /// Initializes a new instance of the DateTimeSpec class with the
        /// specified folders.
        /// </summary>
        ///
        /// <param name="root">Folder that holds the skins.</param>
        /// <param name="name">Name of the skin.</param>
        /// <param name="category">Name of the category folder.</param>
        ///
        /* ----------------------------------------------------------------- */
        public DateTimeSpec(string root, string name, string category) : base(root, name, category) { }

        #endregion
    }

    /* --------------------------------------------------------------------- */
    ///
    /// CommandSpec
    ///
    /// <summary>
    /// Represents a button of the widget. A RelayCommand is told when
    /// IsEnabled changes, since its CanExecute reads it, on the thread that
    /// created the spec: the buttons listening to it belong to that thread.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class CommandSpec : SpecBase
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// CommandSpec
        ///
        /// <summary>
        /// Initializes a new instance of the CommandSpec class with the
        /// specified folders.
        /// </summary>
        ///
        /// <param name="root">Folder that holds the skins.</param>
        /// <param name="name">Name of the skin.</param>
        /// <param name="category">Name of the category folder.</param>
        ///
        /* ----------------------------------------------------------------- */
        public CommandSpec(string root, string name, string category) : base(root, name, category) { }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// IsEnabled
        ///
        /// <summary>
        /// Gets or sets a value indicating whether the button is enabled.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public bool IsEnabled
        {
            get { return _enabled; }
            set
            {
                if (!Set(nameof(IsEnabled), ref _enabled, value) || !(Command is RelayCommand command)) return;
                if (_context != null) _context.Post(e => command.RaiseCanExecuteChanged(), null);
                else command.RaiseCanExecuteChanged();
            }
        }
        private bool _enabled = true;

        /* ----------------------------------------------------------------- */
        ///
        /// Command
        ///
        /// <summary>
        /// Gets or sets the command that the button invokes.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ICommand Command
        {
            get { return _command; }
            set { Set(nameof(Command), ref _command, value); }
        }
        private ICommand _command;

        #endregion

        #region Fields
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        #endregion
    }
}
