using LanleVel.Controls.Transforms.Models;
using LanleVel.Controls.Transforms.Models.CustomEventArgs;
using LanleVel.Controls.Transforms.CurstomEventArgs;

namespace LanleVel.Controls.Transforms.Controllers
{
    /// <summary>
    /// 当前显示比例变更事件
    /// </summary>
    public delegate void ScalePropertyChangedHandler(object sender, ScaleChangedEventArgs args);
    /// <summary>
    /// 偏转角度变更事件
    /// </summary>
    public delegate void AnglePropertyChangedHandler(object sender, AngleChangedEventArgs args);
    /// <summary>
    /// 显示模式变化属性
    /// </summary>
    public delegate void ViewModePropertyChangedHandler(object sender, ViewModeChangedEventArgs args);
    /// <summary>
    /// 是否双摄像机模式委托
    /// </summary>
    public delegate void IsDoubleCameraChangedHandler(object sender, IsDoubleCameraChangedEventArgs args);

}
