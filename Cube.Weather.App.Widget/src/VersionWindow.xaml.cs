using System.Reflection;
using System.Windows;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// VersionWindow
    ///
    /// <summary>
    /// Shows the name and the version of the program.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public partial class VersionWindow : Window
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// VersionWindow
        ///
        /// <summary>
        /// Initializes a new instance of the VersionWindow class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public VersionWindow()
        {
            InitializeComponent();
            var assembly = Assembly.GetExecutingAssembly();
            ProductName.Text    = assembly.GetName().Name;
            ProductVersion.Text = $"Version {new SoftwareVersion(assembly)}";
        }

        #endregion
    }
}
