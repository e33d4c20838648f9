using System;
using System.Globalization;
using LanleVel.Controls.Draw.Helper;
using LanleVel.Controls.Transforms.CurstomEventArgs;
using LanleVel.Controls.Transforms.FrameWork;

namespace Example
{
    /// <summary>
    /// Publishes the scale and the angle given on the command line through EventAggregator, prints
    /// what each subscriber received and writes one line with LogHelper.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            EventAggregator<ScaleChangedEventArgs>.Instance.Event += (sender, e) => Console.WriteLine("Scale received: " + e.Scale);
            EventAggregator<AngleChangedEventArgs>.Instance.Event += (sender, e) => Console.WriteLine("Angle received: " + e.Angle);

            EventAggregator<ScaleChangedEventArgs>.Instance.Publish(null, new ScaleChangedEventArgs(double.Parse(args[0], CultureInfo.InvariantCulture)));
            EventAggregator<AngleChangedEventArgs>.Instance.Publish(null, new AngleChangedEventArgs(double.Parse(args[1], CultureInfo.InvariantCulture)));

            bool written = LogHelper.WriteLog("Example published scale " + args[0] + " and angle " + args[1]);
            Console.WriteLine("LogHelper.WriteLog: " + written);
        }
    }
}
