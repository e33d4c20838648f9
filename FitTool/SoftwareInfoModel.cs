/*
 * Holds application settings stored as an XML .dat file. XmlSerializer maps each public field to
 * an element, while the get-only IsChineseOnly is worked out from the IsOnlyChinese string and is
 * not stored.
 */
using System;

namespace FitTool
{
    public class SoftwareInfoModel
    {
        public string StartUpImagePath;  //启动画面的图像路径 

        public string Soft_Icon;  //程序图标的图像路径 

        public string AboutIconPath;  //关于窗口的图像路径 

        public string SoftWareName;   //软件名称 

        public string SoftWareVersion;  //软件版本 

        public string CompanyName;  //公司名称

        public string CopyRightInfo;  //版权信息 

        public string NoDevTips;  //没有设备的时候提示信息 

        public string IsOnlyChinese;  //是否只有中文版本 

        public string NoUseD3DDevices;  //不需要使用D3D设备信息

        public int UserActionMaxCount;  //用户操作最大历史

        public int IsTransFormG7HByDevice;  //是否支持设备饱和

        public int IsTransFormG7DByDevice;  //是否支持设备暗部

        public string LicenseDevice; //是否支持证书设备

        public int IsUseRGBDraw; //是否使用绘制平面表
        /// <summary>
        /// 是否是单语言
        /// </summary>
        public bool IsChineseOnly
        {
            get
            {
                // Only the exact, case-sensitive string "1" yields true; null, "0" or "1 " give
                // false.
                if (IsOnlyChinese != null && IsOnlyChinese.Equals("1"))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// These values remain when the file lacks a matching element, since the serializer builds
        /// the object first and overwrites only the fields it finds.
        /// </summary>
        public int G7DStep = 10;

        public int G7HStep = 20;

        public int MaxAearEraserSzie = 67;
    }
}
