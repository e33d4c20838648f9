/*
 * Holds the bindable state of the download-and-install window and moves it through its phases as
 * singleton events arrive. Download progress updates the bar. A finished download clears
 * IsDowning, hands the setup file path to the install thread and starts it. Install success or
 * failure then ends IsInstalling. Each handler queues its changes onto the UI dispatcher, since
 * the install events are raised on a worker thread.
 */
using System;
using System.IO;
using System.Windows;
using HttpService;
using LanleVel.MVVM.Framework;

namespace Update.Models
{
    public class DowingViewModel : BaseViewModel
    {
        /// <summary>
        /// The phase flags are separate booleans rather than one state value, and the view binds
        /// each one; nothing here keeps them mutually exclusive.
        /// </summary>
        private bool isInstallFailed = false;
        private bool isInstallCompleted = false;
        private bool isInstalling = false;

        public bool IsInstallFailed
        {
            get
            {
                return isInstallFailed;
            }
            set
            {
                isInstallFailed = value;
                RaisePropertyChanged("IsInstallFailed");
            }
        }

        public bool IsInstallCompleted
        {
            get
            {
                return isInstallCompleted;
            }
            set
            {
                isInstallCompleted = value;
                RaisePropertyChanged("IsInstallCompleted");
            }
        }

        public bool IsInstalling
        {
            get
            {
                return isInstalling;
            }
            set
            {
                isInstalling = value;
                RaisePropertyChanged("IsInstalling");
            }
        }

        private bool isDowning = false;
        public bool IsDowning
        {
            get
            {
                return isDowning;
            }
            set
            {
                isDowning = value;
                RaisePropertyChanged("IsDowning");
            }
        }

        private bool isFailed = false;
        public bool IsFailed
        {
            get
            {
                return isFailed;
            }
            set
            {
                isFailed = value;
                RaisePropertyChanged("IsFailed");
            }
        }

        private double progressBarValue;
        public double ProgressBarValue
        {
            get
            {
                return progressBarValue;
            }
            set
            {
                progressBarValue = value;
                RaisePropertyChanged("ProgressBarValue");
            }
        }

        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// The window opens in the downloading phase, so a close click before any event asks for
        /// confirmation.
        /// </summary>
        protected override void InitializedAttribute()
        {
            IsDowning = true;
        }

        /// <summary>
        /// Subscribes to the shared service and install singletons, whose events drive every phase
        /// change below.
        /// </summary>
        protected override void InitializedCommand()
        {
            UpdateService.Instance.DownloadProgress += Instance_DownloadProgress;
            UpdateService.Instance.DownloadError += Instance_DownloadError;
            UpdateService.Instance.DownloadCompleted += Instance_DownloadCompleted;
            InstallThread.Instance.InstallCompleted += Instance_InstallCompleted;
            InstallThread.Instance.InsallFailed += Instance_InsallFailed;
        }

        /// <summary>
        /// 安装失败
        /// </summary>
        private void Instance_InsallFailed(object sender, EventArgs e)
        {
            // Failure and success both clear IsInstalling, which the window checks before
            // launching the installed program.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                IsInstallFailed = true;
                IsInstalling = false;
            }));
        }

        /// <summary>
        /// 安装完成
        /// </summary>
        private void Instance_InstallCompleted(object sender, EventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                IsInstallCompleted = true;
                IsInstalling = false;
            }));
        }

        /// <summary>
        /// 下载完成，开始安装
        /// </summary>
        private void Instance_DownloadCompleted(object sender, EventArgs e)
        {
            // The setup path is read only after the download completes and must be set before
            // Start, because the worker thread uses it when it launches the installer.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                IsDowning = false;
                InstallThread.Instance.SetInstallPath(UpdateService.Instance.GetInstallSetupPath());
                InstallThread.Instance.Start();
                IsInstalling = true;
            }));
        }

        /// <summary>
        /// 下载出错
        /// </summary>
        private void Instance_DownloadError(object sender, ErrorEventArgs e)
        {
            // Only IsFailed is set; IsDowning stays true, so the retry button can act while
            // closing still asks for confirmation.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                IsFailed = true;
            }));
        }

        /// <summary>
        /// 下载进度
        /// </summary>
        private void Instance_DownloadProgress(object sender, DownloadProgressEventArgs e)
        {
            // Null arguments are skipped; e.percent goes to the bar unchanged, so its scale is
            // whatever the service reports.
            if (e != null)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    ProgressBarValue = e.percent;
                }));
            }
        }

        protected override void RegisterLanguageHandle()
        {

        }
    }
}
