/*
 * Drives NowcastForm on the test's own thread by pumping messages. Show must wait out the item's
 * initial delay, fit the form to the working area's corner and hide after the display time, and a
 * second Show must replace the first. ToNotifyItem's defaults are checked with no form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cube.Forms;
using Cube.Weather.Forms;
using Cube.Weather.Forms.Conversions;
using Xunit;

namespace Cube.Weather.Tests
{
    /// <summary>
    /// NowcastForm under Xvfb, on the thread that created it, pumping its messages. X11 keeps a
    /// window position in 16 bits, so the far location is 30000 rather than int.MaxValue.
    /// </summary>
    public class FormTests
    {
        private static readonly Nowcast Page = new Nowcast { Width = 400, Height = 300, Url = "http://localhost:58080/radar/13104.html" };

        private static NowcastForm Create()
        {
            var dest = new NowcastForm();
            // Reading Handle creates the window now, on this thread, whose messages Pump later
            // processes.
            _ = dest.Handle;
            return dest;
        }

        /// <summary>Pumps messages until the condition holds; returns the time it took.</summary>
        private static TimeSpan Pump(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 10 ms and stops after ten seconds, so a condition that never holds fails
            // the assert rather than hanging.
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(10)) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.True(condition());
            return watch.Elapsed;
        }

        [Fact]
        public void Show_AfterTheDelayInsideTheWorkingAreaThenHidesAfterTheDisplayTime()
        {
            using (var form = Create())
            {
                // Display 500 ms and delay 300 ms, as the timings checked below show; the point
                // 30000,30000 lies off screen, and the form must end at the working area's
                // bottom-right corner.
                form.Show(Page.ToNotifyItem(TimeSpan.FromMilliseconds(500), TimeSpan.FromMilliseconds(300)), new Point(30000, 30000));
                Assert.False(form.Visible);
                Assert.True(Pump(() => form.Visible) >= TimeSpan.FromMilliseconds(250));
                var area = Screen.PrimaryScreen.WorkingArea;
                Assert.Equal(new Size(400, 300), form.Size);
                Assert.Equal(new Point(area.Right - 400, area.Bottom - 300), form.Location);
                // The form must show without becoming the active form.
                Assert.NotSame(form, Form.ActiveForm);
                Assert.True(Pump(() => !form.Visible) >= TimeSpan.FromMilliseconds(400));
            }
        }

        [Fact]
        public void Show_AgainIsNotHiddenByTheFirstTimer()
        {
            using (var form = Create())
            {
                form.Show(Page.ToNotifyItem(TimeSpan.FromMilliseconds(300), TimeSpan.Zero), new Point(10, 10));
                Pump(() => form.Visible);
                // The first item's 300 ms display has run out by the check 600 ms later, yet the
                // form must stay up with the second item's size.
                form.Show(new Nowcast { Width = 200, Height = 100, Url = Page.Url }.ToNotifyItem(TimeSpan.FromSeconds(2), TimeSpan.Zero), new Point(10, 10));
                Pump(() => form.Visible);
                Thread.Sleep(600);
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.Equal(new Size(200, 100), form.Size);
            }
        }

        [Fact]
        public void Show_KeepsTheSizeForAnItemThatIsNoNowcast()
        {
            using (var form = Create())
            {
                var size = form.Size;
                // A NotifyItem holding a string, not a Nowcast, must leave the size as it was.
                form.Show(new NotifyItem { Value = "text", DisplayTime = TimeSpan.FromSeconds(1) }, new Point(10, 10));
                Pump(() => form.Visible);
                Assert.Equal(size, form.Size);
            }
        }

        [Fact]
        public void ToNotifyItem_ShowsForThreeMinutesWithNoDelay()
        {
            var item = Page.ToNotifyItem();
            Assert.Equal(TimeSpan.FromMinutes(3), item.DisplayTime);
            Assert.Equal(TimeSpan.Zero, item.InitialDelay);
            Assert.Same(Page, item.Value);
        }
    }
}
