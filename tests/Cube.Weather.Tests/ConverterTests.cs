/*
 * Feeds the converters files read straight from the data folder the server fixture serves, so no
 * server is involved, and checks their results; also checks that old promotion types survive
 * DataContractSerializer and how NowcastNotifyTimer rations its notices. The timer tests hand it
 * successive Nowcast values and count the subscriber's calls.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using OldPromotion = Cube.Services.Weather.Promotion;

namespace Cube.Weather.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// Wraps a data file as the HttpContent a converter would receive from a response.
        /// </summary>
        public static HttpContent Data(string path) =>
            new ByteArrayContent(File.ReadAllBytes(Path.Combine(ServerFixture.Root, path)));

        [Fact]
        public async Task ForecastConverter_DropsPastItemsOnlyWhenAskedAndReadsUndefinedCodesAsUnknown()
        {
            var src = await new ForecastConverter(true).ConvertAsync(Data("weather/sketch/63.xml"));
            Assert.Equal("http://localhost:58080/forecast/63.html", src.Url);
            Assert.Equal(2, src.Items.Count);
            var item = src.Items[0];
            // The kept item is dated 2099, so it stays in the future whenever the test runs.
            Assert.Equal(new DateTime(2099, 12, 31, 6, 0, 0), item.Begin);
            Assert.Equal(Kind.Fair, item.Weather);
            Assert.Equal(12.0, item.Temperature);
            Assert.Equal(WindDirection.NorthEast, item.Direction);
            Assert.Equal(WindSpeed.Medium, item.Speed);

            var all = await new ForecastConverter(false).ConvertAsync(Data("weather/sketch/63.xml"));
            Assert.Equal(3, all.Items.Count);
            // The item dropped above as past comes first when kept, and its codes that the enums
            // don't define read as Unknown.
            Assert.Equal(Kind.Unknown, all.Items[0].Weather);
            Assert.Equal(WindDirection.Unknown, all.Items[0].Direction);
            Assert.Equal(WindSpeed.Unknown, all.Items[0].Speed);
        }

        [Fact]
        public async Task AnnouncementConverter_TakesDayAndHourIntoTheLatestMonthThatHasTheDay()
        {
            var src = await new AnnouncementConverter().ConvertAsync(Data("weathertime/sketch/63.xml"));
            Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1, 9, 0, 0), src.Time);
            Assert.Equal("お知らせ", src.Title);
            Assert.Equal(320, src.Width);

            // A day later than today's was stamped in an earlier month.
            var xml = File.ReadAllText(Path.Combine(ServerFixture.Root, "weathertime/sketch/63.xml"));
            // Replacing 0109 with 3109 sets the stamp to day 31 at 9 o'clock. On 15 May, say, 31
            // May lies ahead and April has no 31st, so 31 March is expected, two months back;
            // hence the range.
            var late = await new AnnouncementConverter().ConvertAsync(new StringContent(xml.Replace("0109", "3109")));
            Assert.Equal(31, late.Time.Day);
            Assert.InRange(late.Time.Date, DateTime.Today.AddMonths(-2), DateTime.Today);
        }

        [Fact]
        public void OldPromotion_KeepsSkinsAndArticlesThroughTheDataContractSerializer()
        {
            var uri = new Uri("http://localhost:58080/skins/sketch.png");
            var skin = RoundTrip(new OldPromotion.Skin { Name = "sketch", Uri = uri, Hash = "b127" });
            Assert.Equal("sketch", skin.Name);
            Assert.Equal(uri, skin.Uri);
            Assert.Equal("b127", skin.Hash);
            var article = RoundTrip(new OldPromotion.Article { Title = "秋の特集", Uri = uri });
            Assert.Equal("秋の特集", article.Title);
            Assert.Equal(uri, article.Uri);
        }

        private static T RoundTrip<T>(T src)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, src);
                // Rewinds the stream that WriteObject left at its end; otherwise ReadObject would
                // find no data.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }

    public class NowcastNotifyTimerTests
    {
        private static Nowcast Rain(double mm) => new Nowcast { Rain = mm };

        [Fact]
        public void Value_PublishesOnDryToRainOnlyOnceWithinInterval()
        {
            var count = 0;
            using (var timer = new NowcastNotifyTimer { IsEnabled = true, Interval = TimeSpan.FromMilliseconds(300) })
            {
                timer.Subscribe(() => ++count);
                timer.Value = Rain(0);
                timer.Value = Rain(0.5);
                Assert.Equal(1, count);
                // Rain to dry to rain again inside the 300 ms interval stays silent; after
                // sleeping 600 ms the same change publishes the second notice.
                timer.Value = Rain(1.2);
                timer.Value = Rain(0);
                timer.Value = Rain(0.3);
                Assert.Equal(1, count);
                Thread.Sleep(600);
                timer.Value = Rain(0);
                timer.Value = Rain(0.3);
                Assert.Equal(2, count);
            }
        }

        [Fact]
        public void Value_PublishesNothingWhileDisabled()
        {
            var count = 0;
            // A timer left at its defaults must publish nothing, even on rain.
            using (var timer = new NowcastNotifyTimer())
            {
                timer.Subscribe(() => ++count);
                timer.Value = Rain(0.5);
                Assert.Equal(0, count);
            }
        }
    }
}
