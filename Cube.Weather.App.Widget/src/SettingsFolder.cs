using System;
using System.IO;
using Newtonsoft.Json;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// SettingsFolder
    ///
    /// <summary>
    /// Provides functionality to load and save the user settings in a folder
    /// under the user's application data, beside the promotion skins. The
    /// file keeps the DataMember names, since the DataContract of the base
    /// class makes Json.NET read them.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class SettingsFolder
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// SettingsFolder
        ///
        /// <summary>
        /// Initializes a new instance of the SettingsFolder class with the
        /// folder of this application under the user's application data.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public SettingsFolder() : this(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Cube.Weather.App.Widget")) { }

        /* ----------------------------------------------------------------- */
        ///
        /// SettingsFolder
        ///
        /// <summary>
        /// Initializes a new instance of the SettingsFolder class with the
        /// specified folder.
        /// </summary>
        ///
        /// <param name="directory">Folder of the settings file.</param>
        ///
        /* ----------------------------------------------------------------- */
        public SettingsFolder(string directory) { Directory = directory; }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Directory
        ///
        /// <summary>
        /// Gets the folder of the settings file.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Directory { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Promotion
        ///
        /// <summary>
        /// Gets the folder that the promotion skins are saved in.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Promotion => Path.Combine(Directory, "Promotion");

        /* ----------------------------------------------------------------- */
        ///
        /// User
        ///
        /// <summary>
        /// Gets the user settings.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public SettingsValue User { get; private set; } = new SettingsValue();

        /* ----------------------------------------------------------------- */
        ///
        /// Background
        ///
        /// <summary>
        /// Gets the path of the background picture that User.Background (a
        /// skin hash) names in the promotion folder; empty where none.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Background
        {
            get
            {
                if (string.IsNullOrEmpty(User.Background)) return string.Empty;
                var dest = Path.Combine(Promotion, User.Background);
                return File.Exists(dest) ? dest : string.Empty;
            }
        }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// Load
        ///
        /// <summary>
        /// Loads the user settings, if they were saved.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public void Load()
        {
            if (!File.Exists(FileName)) return;
            User = JsonConvert.DeserializeObject<SettingsValue>(File.ReadAllText(FileName));
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Save
        ///
        /// <summary>
        /// Saves the user settings.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public void Save()
        {
            System.IO.Directory.CreateDirectory(Directory);
            File.WriteAllText(FileName, JsonConvert.SerializeObject(User, Formatting.Indented));
        }

        #endregion

        #region Implementations

        /* ----------------------------------------------------------------- */
        ///
        /// FileName
        ///
        /// <summary>
        /// Gets the path of the settings file.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private string FileName => Path.Combine(Directory, "Settings.json");

        #endregion
    }
}
