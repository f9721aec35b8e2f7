/*
 * Starts the widget as a single instance: a second start activates the running one and exits.
 * Otherwise it loads the user settings, builds the forecast, announcement, promotion, nowcast and
 * update monitors from them, and hands all of them to the main window's view model. The monitors
 * start only after the window is shown.
 */
using System.Reflection;
using System.Windows;

namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// App
    ///
    /// <summary>
    /// Starts the widget: a second start activates the first one and ends.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public partial class App : Application
    {
        /* ----------------------------------------------------------------- */
        ///
        /// OnStartup
        ///
        /// <summary>
        /// Creates the settings, the monitors, the view model and the main
        /// window, and starts the monitors.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var bootstrap = new Cube.Bootstrap(typeof(App).FullName);
            // If an instance registered under this type's full name is already running, that
            // instance is brought forward and this one shuts down before loading settings or
            // hooking Exit.
            if (bootstrap.Exists)
            {
                bootstrap.Activate();
                Shutdown();
                return;
            }

            var settings = new SettingsFolder();
            settings.Load();
            // Settings are written back on exit, so changes made during the session persist; Load
            // keeps the defaults when no file exists yet.
            Exit += (s, a) => settings.Save();

            var user         = settings.User;
            var version      = new SoftwareVersion(Assembly.GetExecutingAssembly());
            // The forecast, announcement and promotion monitors share this forecast area, while
            // the nowcast looks up its own code in a separate area list.
            var area         = Area.ForecastAreas.Find(user.ForecastAreaCode);
            var forecast     = new ForecastMonitor { Area = area, Skin = user.Skin, Version = version };
            var announcement = new AnnouncementMonitor { Area = area, Skin = user.Skin, Version = version };
            // CreateDirectory creates the promotion folder when it is missing and returns it, so
            // the monitor receives an existing full path.
            var promotion    = new PromotionMonitor(System.IO.Directory.CreateDirectory(settings.Promotion).FullName)
                               { Area = area, Skin = user.Skin, Version = version };
            var nowcast      = new NowcastMonitor
                               { Area = Area.NowcastAreas.Find(user.NowcastAreaCode), Skin = user.Skin, Version = version };
            var update       = new UpdateMonitor { Count = user.UpdateCheckCount, Version = version };

            // The view model is assigned before Show so the window's bindings resolve on its first
            // display.
            MainWindow = new MainWindow
            {
                DataContext = new ForecastViewModel(settings, forecast, announcement, nowcast, promotion, update, bootstrap),
            };
            MainWindow.Show();

            // The monitors are started last, once the view model that holds them and the window
            // both exist.
            forecast.Start();
            announcement.Start();
            nowcast.Start();
            promotion.Start();
            update.Start();
        }
    }
}
