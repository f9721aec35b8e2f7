/*
 * Tests the widget's settings and the spec objects behind its display: change notices and
 * lower-casing of the skin, a settings folder saved and loaded again in a temp directory, the
 * clamping of the forecast index, and the paths of wind pictures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cube.Weather.App.Widget;
using Cube.Weather.App.Widget.Specs;
using Xunit;

namespace Cube.Weather.Tests
{
    /// <summary>The widget's parts that load without WPF.</summary>
    public class WidgetTests
    {
        [Fact]
        public void SettingsValue_RaisesAChangeOnceAndLowersTheSkin()
        {
            var src = new SettingsValue();
            var names = new List<string>();
            src.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            src.ForecastAreaCode = 62;
            // Setting the same value again raises no notice; AQUA after Aqua raises none either,
            // since both store as aqua.
            src.ForecastAreaCode = 62;
            src.Skin = "Aqua";
            src.Skin = "AQUA";
            Assert.Equal(new[] { nameof(src.ForecastAreaCode), nameof(src.Skin) }, names);
            Assert.Equal("aqua", src.Skin);
        }

        [Fact]
        public void SettingsFolder_KeepsTheSettingsBetweenStarts()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var src = new SettingsFolder(dir);
            src.User.ForecastAreaCode = 62;
            src.User.Skin = "Aqua";
            src.User.Background = "c4698be8";
            src.User.LastNotifyNowcast = new DateTime(2026, 12, 1, 9, 30, 0);
            src.Save();
            // The area code is written to Settings.json under the key Serial; the check matches
            // the text exactly, spacing included.
            Assert.Contains("\"Serial\": 62", File.ReadAllText(Path.Combine(dir, "Settings.json")));

            var dest = new SettingsFolder(dir);
            dest.Load();
            Assert.Equal(62, dest.User.ForecastAreaCode);
            Assert.Equal("aqua", dest.User.Skin);
            Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), dest.User.LastNotifyNowcast);
            // Background stays empty until a file of that name exists in the Promotion folder,
            // then gives its full path.
            Assert.Equal(string.Empty, dest.Background);
            Directory.CreateDirectory(dest.Promotion);
            File.WriteAllText(Path.Combine(dest.Promotion, "c4698be8"), "png");
            Assert.Equal(Path.Combine(dest.Promotion, "c4698be8"), dest.Background);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SpecUpdate_ShowsTheClampedItemAndEnablesTheButtonsThatCanMove()
        {
            var forecast = new Forecast();
            forecast.Items.Add(new ForecastItem { Weather = Kind.Fair, Temperature = 12, Direction = WindDirection.North });
            forecast.Items.Add(new ForecastItem { Weather = Kind.Rainy, Temperature = 9, Direction = WindDirection.South });
            var spec = new Spec("sketch");

            // Index -1 shows the first item with Back off; 5 shows the last of two, index 1, with
            // Forward off.
            spec.Update(forecast, -1);
            Assert.Equal(Kind.Fair, spec.Weather.Value);
            Assert.Equal(WindDirection.North, spec.Wind.Direction);
            Assert.False(spec.Back.IsEnabled);
            Assert.True(spec.Forward.IsEnabled);

            spec.Update(forecast, 5);
            Assert.Equal(9, spec.Temperature.Value);
            Assert.True(spec.Back.IsEnabled);
            Assert.False(spec.Forward.IsEnabled);
        }

        [Fact]
        public void WindSpec_NamesThePictureReversedOrNotAndDescribesTheWind()
        {
            var wind = new WindSpec("skins", "sketch", "Wind") { Direction = WindDirection.NorthNorthEast, Speed = WindSpeed.Strong };
            // Speed Strong gives the suffix 3 after the direction name.
            Assert.Equal("skins/sketch/Wind/NorthNorthEast3.png", wind.Image);
            wind.Reverse = true;
            // Reverse swaps in the opposite direction: NorthNorthEast becomes SouthSouthWest, and
            // NorthEast becomes SouthWest.
            Assert.Equal("skins/sketch/Wind/SouthSouthWest3.png", wind.Image);
            wind.Direction = WindDirection.NorthEast;
            Assert.Equal("skins/sketch/Wind/SouthWest3.png", wind.Image);
            Assert.Equal("北東の風 強", wind.Description);
        }
    }
}
