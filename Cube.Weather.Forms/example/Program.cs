/* ------------------------------------------------------------------------- */
// Example of the nowcast pop-up: gets the nowcast of a point from the weather
// service through NowcastClient, shows it in NowcastForm at a location for a few
// seconds and ends when the form hides itself.
// Usage: Cube.Weather.Forms.Example.exe [POINT] [X Y] [SECONDS]
/* ------------------------------------------------------------------------- */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cube.Weather.Forms.Conversions;

namespace Cube.Weather.Forms.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var point    = args.Length > 0 ? int.Parse(args[0]) : 13104;
            var location = args.Length > 2 ? new Point(int.Parse(args[1]), int.Parse(args[2])) :
                           new Point(int.MaxValue, int.MaxValue);
            var time     = TimeSpan.FromSeconds(args.Length > 3 ? double.Parse(args[3]) : 5);

            var client  = new NowcastClient { Area = Area.NowcastAreas.Find(point) ?? Area.National };
            var nowcast = client.GetAsync().Result;
            Console.WriteLine($"Nowcast {nowcast.AreaCode}: {nowcast.Rain} mm, {nowcast.Url} ({nowcast.Width}x{nowcast.Height})");

            var form = new NowcastForm();
            _ = form.Handle; // NowcastForm shows and hides itself through Invoke, which needs the handle.
            form.VisibleChanged += (s, e) =>
            {
                if (form.Visible) Console.WriteLine($"Shown at {form.Location}, {form.Size}");
                else Application.ExitThread();
            };
            form.Show(nowcast.ToNotifyItem(time, TimeSpan.Zero), location);
            Application.Run();
        }
    }
}
