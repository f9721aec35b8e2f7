/*
 * Checks the area tables the library ships: the prefecture list, forecast areas found by number or
 * name and linked to a nowcast city and back, nowcast areas from the shared table and from a new
 * collection, a row that fails to convert, and the Japanese names of wind values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Cube.Weather.Tests
{
    public class AreaTests
    {
        [Fact]
        public void Prefectures_ReadOneNameALine()
        {
            var src = Area.Prefectures.ToList();
            // The first and last of 47 names pin both the count and the order of the source.
            Assert.Equal(47, src.Count);
            Assert.Equal("北海道", src[0]);
            Assert.Equal("沖縄県", src[46]);
        }

        [Fact]
        public void ForecastAreas_FindFilterAndLinkBothWays()
        {
            var tokyo = Area.ForecastAreas.Find(63);
            Assert.Equal("東京都", tokyo.Prefecture);
            Assert.Equal("東京", tokyo.ToString());
            Assert.Same(tokyo, Area.ForecastAreas.Find("東京"));
            Assert.Equal(new[] { tokyo }, Area.ForecastAreas.Filter("東京都"));
            Assert.Equal(13104, tokyo.Link.Code);
            Assert.Equal("新宿区", tokyo.Link.City);
            // Same, not Equal: following the link there and back must return the very instance
            // Find gave.
            Assert.Same(tokyo, tokyo.Link.Link);
            Assert.Null(Area.ForecastAreas.Find(999));
        }

        [Fact]
        public void NowcastAreas_ReadTheShippedResource()
        {
            var shinjuku = Area.NowcastAreas.Find(13104);
            Assert.Equal("東京都", shinjuku.Prefecture);
            Assert.Equal("新宿区", shinjuku.City);
            Assert.Equal(2, Area.NowcastAreas.Filter("東京都").Count());

            var old = new NowCastAreaCollection();
            Assert.Equal(Area.NowcastAreas.Count, old.Count);
            Assert.Equal("新宿区", old.Find(13104).City);
        }

        [Fact]
        public void ConvertTo_RejectsABadRow()
        {
            // ConvertTo is non-public, so it is reached by reflection; renaming it or changing its
            // parameters fails this test at run time, not at compile time.
            var method = typeof(ForecastAreaCollection).GetMethod("ConvertTo", BindingFlags.NonPublic | BindingFlags.Instance);
            var dest = (KeyValuePair<int, AreaInfo>)method.Invoke(Area.ForecastAreas, new object[] { new[] { "x", "東京都", "東京" } });
            Assert.Null(dest.Value);
        }

        [Fact]
        public void Description_NamesDirectionsAndSpeeds()
        {
            Assert.Equal("北東", WindDirection.NorthEast.Description());
            Assert.Equal("静穏", WindDirection.None.Description());
            // 100 is no defined member, so it exercises the fallback name.
            Assert.Equal("不明", ((WindDirection)100).Description());
            Assert.Equal("非常に強", WindSpeed.Ultimate.Description());
            Assert.Equal("不明", ((WindSpeed)100).Description());
        }
    }
}
