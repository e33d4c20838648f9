using System;

namespace FitTool
{
    class Program
    {
        static void Main(string[] args)
        {
            // The settings file is looked up in the Configuration folder next to the executable,
            // not in the current working directory.
            string filePath = AppDomain.CurrentDomain.BaseDirectory + "Configuration\\" + "SoftwareInfo" + ".dat";
            SoftwareInfoModel models = XmlHelper.Read<SoftwareInfoModel>(filePath);
            // Only the value 0 triggers a rewrite. Any other value, or a missing file, leaves the
            // file untouched.
            if(models != null && models.IsUseRGBDraw == 0)
            {
                models.IsUseRGBDraw = 1;
                XmlHelper.Write(models, filePath);
            }
        }
    }
}
