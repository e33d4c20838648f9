using LanleVel.Controls.Transforms.CurstomEventArgs;
using System.Windows;
using System.Windows.Controls;

namespace LanleVel.Controls.Transforms.Behaviors
{
    /// <summary>
    /// 比例尺修改委托
    /// </summary>
    public delegate void ScaleRateChangedHandle(object sender, ScaleRateChangedEventArgs args);
}
