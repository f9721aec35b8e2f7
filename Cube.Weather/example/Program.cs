/* ------------------------------------------------------------------------- */
// Example of the weather library: starts the forecast, nowcast, announcement,
// promotion and update monitors for an area, prints each result as it comes and
// ends after the first round.
// Usage: Cube.Weather.Example.exe [AREA_CODE] [PROMOTION_FOLDER]
/* ------------------------------------------------------------------------- */
using System;
using System.IO;
using System.Threading;

namespace Cube.Weather.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A missing first argument selects area code 63. A code that Find does not match gives
            // null, so the area falls back to Area.National. A non-numeric argument makes
            // int.Parse throw.
            var area   = Area.ForecastAreas.Find(args.Length > 0 ? int.Parse(args[0]) : 63) ?? Area.National;
            // CreateDirectory also returns a folder that already exists, so reruns reuse it. A
            // relative name resolves against the current directory, and this full path is where
            // the promotion handler later counts files.
            var folder = Directory.CreateDirectory(args.Length > 1 ? args[1] : "promotion").FullName;
            // The count is one per monitor, and each handler signals once per result. A monitor
            // that reports twice before the wait ends can use up another monitor's count, and a
            // signal after the count reaches zero throws InvalidOperationException.
            var done   = new CountdownEvent(5);

            var forecast = new ForecastMonitor { Area = area, Skin = "sketch" };
            forecast.ResultChanged += (s, e) =>
            {
                foreach (var i in e.Value.Items) Console.WriteLine(
                    $"Forecast {i.Begin:yyyy/MM/dd HH:mm}-{i.End:HH:mm} {i.Weather} {i.Temperature}℃ " +
                    $"{i.Probability}% {i.Direction.Description()} {i.Speed.Description()}: {i.Description}");
                done.Signal();
            };

            var nowcast = new NowcastMonitor { Area = area.Link, Skin = "sketch" };
            nowcast.ResultChanged += (s, e) =>
            {
                Console.WriteLine($"Nowcast {e.Value.AreaCode}: {e.Value.Rain} mm, {e.Value.Url}");
                done.Signal();
            };

            var announcement = new AnnouncementMonitor { Area = area, Skin = "sketch" };
            announcement.ResultChanged += (s, e) =>
            {
                Console.WriteLine($"Announcement {e.Value.Time:MM/dd HH:mm} {e.Value.Title}: {e.Value.Description}");
                done.Signal();
            };

            var promotion = new PromotionMonitor(folder) { Area = area, Skin = "sketch" };
            promotion.ResultChanged += (s, e) =>
            {
                foreach (var k in e.Value.Skins) Console.WriteLine($"Skin {k.Name}: {k.Url} ({k.Hash})");
                foreach (var a in e.Value.Articles) Console.WriteLine($"Article {a.Title}: {a.Url}");
                Console.WriteLine($"Skin files in {folder}: {Directory.GetFiles(folder).Length}");
                done.Signal();
            };

            var update = new UpdateMonitor();
            update.ResultChanged += (s, e) =>
            {
                Console.WriteLine($"Update (notify: {e.Value.Notify}) {e.Value.Text} {e.Value.Uri}");
                done.Signal();
            };

            // Every handler is attached before the first Start, so a result raised right after
            // starting still reaches its handler.
            forecast.Start();
            nowcast.Start();
            announcement.Start();
            promotion.Start();
            update.Start();

            // Wait returns false when the five signals have not all arrived within 30 seconds.
            // That result becomes the exit code, 0 or 1.
            var ok = done.Wait(TimeSpan.FromSeconds(30));
            if (!ok) Console.Error.WriteLine("Not every monitor answered: is the weather-service stand-in running?");
            return ok ? 0 : 1;
        }
    }
}
