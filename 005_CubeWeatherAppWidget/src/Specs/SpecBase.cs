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
        public SpecBase(string root, string name, string category)
        {
            Root     = root;
            Category = category;
            _name    = name;
        }

        public string Root { get; }
        public string Category { get; }

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Gets or sets the skin name. Every property that depends on the
        /// skin's folder is raised as changed.
        /// </summary>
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
        /// <summary>Gets the skin's folder for the category.</summary>
        /* ----------------------------------------------------------------- */
        public string Directory => Path.Combine(Root, Name ?? string.Empty, Category);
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
        public ValueSpec(string root, string name, string category) : base(root, name, category) { }

        public T Value
        {
            get { return _value; }
            set { Set(nameof(Value), ref _value, value); }
        }
        private T _value;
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
        public DateTimeSpec(string root, string name, string category) : base(root, name, category) { }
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
        public CommandSpec(string root, string name, string category) : base(root, name, category) { }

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

        public ICommand Command
        {
            get { return _command; }
            set { Set(nameof(Command), ref _command, value); }
        }
        private ICommand _command;
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
    }
}
