/*
 * Checks that EventAggregator delivers a publish only to handlers of the same event-args type, and
 * that LogHelper.WriteLog appends lines, in call order, to a per-day log file.
 */
using System;
using System.IO;
using System.Linq;
using LanleVel.Controls.Draw.Helper;
using LanleVel.Controls.Transforms.CurstomEventArgs;
using LanleVel.Controls.Transforms.FrameWork;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void Publish_reaches_only_the_subscribers_of_its_own_event_type()
        {
            double scale = 0;
            int angles = 0;
            Action<object, ScaleChangedEventArgs> onScale = (sender, e) => scale = e.Scale;
            Action<object, AngleChangedEventArgs> onAngle = (sender, e) => angles++;
            EventAggregator<ScaleChangedEventArgs>.Instance.Event += onScale;
            EventAggregator<AngleChangedEventArgs>.Instance.Event += onAngle;
            // The aggregators are static and shared by all tests, so the handlers are removed in
            // finally even when an assertion fails.
            try
            {
                EventAggregator<ScaleChangedEventArgs>.Instance.Publish(this, new ScaleChangedEventArgs(2.5));
                // Nothing here subscribes to this type, so this publish must reach neither onScale
                // nor onAngle.
                EventAggregator<IsDoubleCameraChangedEventArgs>.Instance.Publish(this, new IsDoubleCameraChangedEventArgs(true));

                Assert.Equal(2.5, scale);
                Assert.Equal(0, angles);
            }
            finally
            {
                EventAggregator<ScaleChangedEventArgs>.Instance.Event -= onScale;
                EventAggregator<AngleChangedEventArgs>.Instance.Event -= onAngle;
            }
        }

        [Fact]
        public void WriteLog_appends_the_line_to_todays_log_file()
        {
            DateTime now = DateTime.Now;
            // Matches the log folder name: year, month and day joined by dashes without zero
            // padding, so month 3 and day 5 end in -3-5.
            string today = now.Year + "-" + now.Month + "-" + now.Day;
            string first = "first line " + Guid.NewGuid();
            string second = "second line " + Guid.NewGuid();

            Assert.True(LogHelper.WriteLog(first));
            Assert.True(LogHelper.WriteLog(second));

            // Looks for a date-named folder under each subdirectory of the Personal folder; the
            // GUID makes the second line appear in exactly one file, as Single requires.
            string log = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.Personal))
                .Select(dir => Path.Combine(dir, today))
                .Where(Directory.Exists)
                .SelectMany(Directory.GetFiles)
                .Single(file => File.ReadAllText(file).Contains(second));
            string[] lines = File.ReadAllLines(log);
            // Each line ends with a colon and the message, and the two calls must be the last two
            // lines, in order.
            Assert.EndsWith(":" + first, lines[lines.Length - 2]);
            Assert.EndsWith(":" + second, lines[lines.Length - 1]);
        }
    }
}
