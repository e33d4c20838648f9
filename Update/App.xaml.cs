/*
 * Runs as a single instance and reads its mode and version numbers from the command line into
 * static fields that the view models read later. A named mutex ends a second copy at once. Each
 * argument that names an update mode also supplies the current and new version after commas.
 */
using System;
using System.Windows;
using Update.Models;
using LanleVel.Controls.Draw.Helper;

namespace Update
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        internal static UpdateEnum updateEnum;
        internal static string CurVersion;
        internal static string NewVersion;

        /// <summary>
        /// Kept in a field so the owned mutex stays referenced while the app runs.
        /// </summary>
        private System.Threading.Mutex _mutex;

        protected override void OnStartup(StartupEventArgs args)
        {
            bool bNewCreateMutex = false;
            _mutex = new System.Threading.Mutex(true, "Update", out bNewCreateMutex);
            if (!bNewCreateMutex)
            {
                Environment.Exit(0);
            }

            if (args.Args.Length > 0)
            {
                foreach (string str in args.Args)
                {
                    // Enum ToString yields the member name, so matching is by substring; if
                    // several arguments match, the last one wins.
                    if (str.Contains(UpdateEnum.CheckToUpdate.ToString()))
                    {
                        updateEnum = UpdateEnum.CheckToUpdate;
                        SetVersion(str);
                    }
                    else if (str.Contains(UpdateEnum.StartToUpdate.ToString()))
                    {
                        updateEnum = UpdateEnum.StartToUpdate;
                        SetVersion(str);
                    }
                }
            }
        }

        private void SetVersion(string str)
        {
            try
            {
                string[] temp = str.Split(',');
                if (temp.Length >= 2)
                    CurVersion = temp[1];
                if (temp.Length >= 3)
                    NewVersion = temp[2];
            }
            catch (Exception E)
            {
                LogHelper.WriteLog("获取版本号出错:" + E.StackTrace);
            }
        }
    }
}
