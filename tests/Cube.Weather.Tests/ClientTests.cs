/*
 * Runs each web client against the shared local server and checks both the parsed result and the
 * request line the server logged. Tests of the Server collection share one server and one log and
 * don't run in parallel, so the constructor drains the log and index 0 is this test's first
 * request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Cube.Weather.Tests
{
    [Collection("Server")]
    public class ClientTests
    {
        public ClientTests(ServerFixture server) { _server = server; _server.TakeRequests(); }

        [Fact]
        public async Task ForecastClient_AsksTheDefaultAreaAndKeepsOldItemsWhenAsked()
        {
            var client = new ForecastClient();
            Assert.Equal(2, (await client.GetAsync()).Items.Count);
            client.IgnoreOld = false;
            // With IgnoreOld off, the item the converter would drop as past is kept, giving three
            // instead of two.
            Assert.Equal(3, (await client.GetAsync()).Items.Count);
            Assert.StartsWith("GET /weather/sketch/63.xml?ver=", _server.TakeRequests()[0]);
        }

        [Fact]
        public async Task NowcastClient_PadsThePointToFiveDigits()
        {
            var client = new NowcastClient();
            Assert.Equal(1.5, (await client.GetAsync()).Rain);
            client.Area = Area.NowcastAreas.Find(1100);
            Assert.Equal(1100, (await client.GetAsync()).AreaCode);

            var lines = _server.TakeRequests();
            Assert.StartsWith("GET /nowcast_xml.php?skin=sketch&point=13104&ver=", lines[0]);
            // Area code 1100 goes out as 01100; the first request used the default point 13104.
            Assert.Matches("point=01100&ver=[0-9.]+&p=www2 200$", lines[1]);
        }

        [Fact]
        public async Task AnnouncementClient_GetsTheAnnouncementOfTheArea()
        {
            var src = await new AnnouncementClient { Area = Area.ForecastAreas.Find(63) }.GetAsync();
            Assert.Equal("メンテナンスを行います。", src.Description);
            Assert.Equal(9, src.Time.Hour);
        }

        [Fact]
        public async Task PromotionClient_SendsTheAreaAsTheCity()
        {
            var src = await new PromotionClient { Area = Area.ForecastAreas.Find(63) }.GetAsync();
            Assert.Equal(4, src.Skins.Count);
            // The area's name, percent-encoded as UTF-8, goes in the area parameter rather than
            // its number 63.
            Assert.StartsWith("GET /pr.php?area=%E6%9D%B1%E4%BA%AC&ver=", _server.TakeRequests()[0]);
        }

        [Fact]
        public async Task NowCastCreate_PadsThePointAndAddsTheQuery()
        {
            var query = new Dictionary<string, string> { { "p", "test" } };
            Assert.Equal(0, (await NowCast.Create(1100, "sketch", query)).Precipitation);
            // Unlike the clients, Create adds no ver parameter: only the given query follows the
            // point.
            Assert.Equal("GET /nowcast_xml.php?skin=sketch&point=01100&p=test 200", _server.TakeRequests()[0]);
        }

        private readonly ServerFixture _server;
    }
}
