/*
 * Starts each monitor against the shared local server, waits through the fixture's NextAsync or
 * Eventually for a published result or a changed counter, then reads the logged request lines to
 * check the query each monitor built. The constructor drains the log left by earlier tests of the
 * Server collection. The failure test renames update.txt in the data folder so the server answers
 * 404, and restores it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static Cube.Weather.Tests.ServerFixture;

namespace Cube.Weather.Tests
{
    [Collection("Server")]
    public class MonitorTests
    {
        public MonitorTests(ServerFixture server) { _server = server; _server.TakeRequests(); }

        [Fact]
        public async Task ForecastMonitor_PublishesAndAsksAgainAtOnceWhenTheAreaChanges()
        {
            // Skin is given as Sketch, yet the request path waited for below is lower case.
            var monitor = new ForecastMonitor { Skin = "Sketch" };
            Assert.Equal(2, (await NextAsync(monitor, monitor.Start)).Items.Count);
            monitor.Area = Area.ForecastAreas.Find(62);
            // The change of area must bring a request for area 62; the log is watched rather than
            // a result.
            _server.WaitForRequest("/weather/sketch/62.xml");
            monitor.Stop();
        }

        [Fact]
        public async Task NowcastMonitor_RequestsOnTheDynamicAndStaticUri()
        {
            var monitor = new NowcastMonitor { Skin = "sketch", Interval = TimeSpan.FromMilliseconds(200) };
            Assert.Equal(1.5, (await NextAsync(monitor, monitor.Start)).Rain);
            monitor.UseDynamicUri = false;
            // With ticks every 200 ms, a result for the old area can arrive first; the filter
            // waits for area 1100.
            await NextAsync(monitor, () => monitor.Area = Area.NowcastAreas.Find(1100), e => e.AreaCode == 1100);
            monitor.Stop();

            // The dynamic URI carries skin and point in the query; the static one puts the skin
            // and the zero-padded point in the path.
            Assert.Matches("^GET /nowcast_xml.php\\?ver=[0-9.]+&skin=sketch&point=13104&p=www2 200$", _server.WaitForRequest("point=13104"));
            Assert.Matches("^GET /nowcast/sketch/01100.xml\\?ver=[0-9.]+ 200$", _server.WaitForRequest("/nowcast/sketch/01100.xml"));
        }

        [Fact]
        public async Task AnnouncementMonitor_PublishesTheAnnouncement()
        {
            var monitor = new AnnouncementMonitor { Skin = "sketch" };
            Assert.Equal("お知らせ", (await NextAsync(monitor, monitor.Start)).Title);
            monitor.Stop();
        }

        [Fact]
        public async Task PromotionMonitor_DownloadsChangedSkinsSkipsBadHashesAndPublishesOneWithoutSkins()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // Two files are seeded: sketch holds stale text, aqua a copy of the served picture.
            // Afterwards sketch must hold the served bytes, no third file may appear, and only
            // sketch.png may be fetched.
            var sketch = Path.Combine(dir, "b12709a60aa24e679f5af5d9d197e1e5");
            var aqua = Path.Combine(dir, "c4698be8f0fa1f5b480eeb12e7494aad");
            File.WriteAllText(sketch, "old");
            File.Copy(Path.Combine(Root, "skins/aqua.png"), aqua);

            var monitor = new PromotionMonitor(dir) { Area = Area.ForecastAreas.Find(63) };
            var src = await NextAsync(monitor, monitor.Start);
            // The promotion of area 62 has no skins, and the monitor still publishes it, with
            // Skins null.
            var none = await NextAsync(monitor, () => monitor.Area = Area.ForecastAreas.Find(62));
            monitor.Stop();

            Assert.Equal("秋の特集", src.Articles.Single().Title);
            Assert.Null(none.Skins);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Root, "skins/sketch.png")), File.ReadAllBytes(sketch));
            Assert.Equal(2, Directory.GetFiles(dir).Length);
            Assert.Equal(new[] { "GET /skins/sketch.png 200" }, _server.TakeRequests().Where(e => e.Contains("/skins/")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public async Task UpdateMonitor_SendsTheInstallFlagOnlyAtCountZero()
        {
            var monitor = new UpdateMonitor { Version = new SoftwareVersion(new Version(1, 0, 0)) };
            var message = await NextAsync(monitor, monitor.Start);
            Assert.True(message.Notify);
            Assert.Equal("新しいバージョンがあります。", message.Text);
            Eventually(() => monitor.Count == 1);
            monitor.Reset();
            Eventually(() => monitor.Count == 2);
            monitor.Stop();

            var lines = _server.TakeRequests();
            // Only the first check, at count 0, carries flag=install; Count then rises by one per
            // check, and Reset brings the next one.
            Assert.Equal("GET /update.php?ver=1.0.0&count=0&p=www2&flag=install 200", lines[0]);
            Assert.Equal("GET /update.php?ver=1.0.0&count=1&p=www2 200", lines[1]);
        }

        [Fact]
        public void UpdateMonitor_RetriesAndCountsTheFailures()
        {
            var file = Path.Combine(Root, "update.txt");
            File.Move(file, file + ".bak");
            try
            {
                // With update.txt gone, each of the three tries gets 404; FailedCount reaches 3
                // while Count stays at 2 and no result is kept.
                var monitor = new UpdateMonitor { Count = 2, RetryCount = 3, RetryInterval = TimeSpan.FromMilliseconds(10) };
                monitor.Start();
                Eventually(() => monitor.FailedCount == 3);
                monitor.Stop();
                Assert.Null(monitor.Result);
                Assert.Equal(2, monitor.Count);
                Assert.Equal(3, _server.TakeRequests().Count(e => e.EndsWith("count=2&p=www2 404")));
            }
            finally { File.Move(file + ".bak", file); }
        }

        [Fact]
        public async Task UpdateMessageMonitor_PublishesTheMessage()
        {
            var monitor = new UpdateMessageMonitor(new SoftwareVersion(new Version(9, 9, 0))) { Count = 3 };
            var message = await NextAsync(monitor, monitor.Start);
            monitor.Stop();
            // Unlike version 1.0.0 above, version 9.9.0 yields a message with Notify false.
            Assert.False(message.Notify);
            Assert.Equal("http://localhost:58080/download/", message.Uri.ToString());
            Assert.Equal("GET /update.php?ver=9.9.0&count=3&p=www2 200", _server.TakeRequests()[0]);
        }

        private readonly ServerFixture _server;
    }
}
