/*
 * Runs an installer executable on its own thread through a shared instance and reports the outcome
 * by events. SetInstallPath must be called before Start, which creates a new thread on each call.
 * The events are raised on that thread, not the UI thread.
 */
using System;
using System.Diagnostics;
using System.Threading;
using LanleVel.Controls.Draw.Helper;

namespace Update.Models
{
    /// <summary>
    /// 安装程序线程类
    /// </summary>
    public class InstallThread : IDisposable
    {
        public static InstallThread Instance
        {
            get
            {
                return instace;
            }
            set
            {
                instace = value;
            }
        }

        /// <summary>
        /// 安装完成
        /// </summary>
        public event EventHandler InstallCompleted;
        /// <summary>
        /// 安装失败
        /// </summary>
        public event EventHandler InsallFailed;

        private Thread thread = null;    //程序启动线程

        private string installPath;

        private static InstallThread instace = new InstallThread();

        /// <summary>
        /// 设置安装程序的路径
        /// </summary>
        /// <param name="path"></param>
        public void SetInstallPath(string path)
        {
            installPath = path;
        }

        internal void Start()
        {
            this.thread = new Thread(new ThreadStart(this.InstallSetupPatch));
            thread.Start();
        }

        /// <summary>
        /// 安装补丁程序
        /// </summary>
        protected void InstallSetupPatch()
        {
            try
            {
                // The runas verb with shell execution asks Windows to elevate the installer. The
                // wait blocks only this worker thread, and completion is raised after exit
                // whatever the exit code.
                Process p = Process.Start(new ProcessStartInfo() { FileName = installPath, UseShellExecute = true, Verb = "runas" });
                p.WaitForExit();
                InstallCompleted?.Invoke(this, new EventArgs());
            }
            catch (Exception E)
            {
                // Any failure, such as the start error raised when elevation is declined, is
                // logged with trace and message and reported through InsallFailed.
                LogHelper.WriteLog("注册安装包出错:" + E.StackTrace + "\n出错原因:" + E.Message);
                if (this.thread != null)
                {
                    this.thread = null;
                    GC.Collect();
                }
                InsallFailed?.Invoke(this, new EventArgs());
            }
        }

        public void Dispose()
        {
            // Stops the worker by aborting it if a thread was created.
            if (this.thread != null)
            {
                this.thread.Abort();
                this.thread = null;
                GC.Collect();
            }
        }
    }
}
