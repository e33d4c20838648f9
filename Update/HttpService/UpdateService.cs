/*
 * Checks an update server for a newer version and downloads a setup file into the temp folder,
 * taking the server address and file names from appSettings. Check runs synchronously and raises
 * CheckCompleted whether or not it succeeds. Download starts an asynchronous transfer whose
 * outcome arrives as DownloadCompleted or DownloadError, or as no event when it is cancelled. The
 * SetupFile name is both the server path and the local file name, so GetInstallSetupPath names
 * where Download writes.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using LanleVel.Controls.Draw.Helper;

namespace HttpService
{
    /// <summary>
    /// 升级服务：从升级服务器检查新版本，下载安装包
    /// </summary>
    public class UpdateService
    {
        /// <summary>
        /// Shared instance created with the type; the setter replaces it, and nothing stops callers
        /// from making their own instances too.
        /// </summary>
        public static UpdateService Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// 检查版本完成
        /// </summary>
        public event EventHandler CheckCompleted;
        /// <summary>
        /// 下载进度
        /// </summary>
        public event EventHandler<DownloadProgressEventArgs> DownloadProgress;
        /// <summary>
        /// 下载出错
        /// </summary>
        public event ErrorEventHandler DownloadError;
        /// <summary>
        /// 下载完成
        /// </summary>
        public event EventHandler DownloadCompleted;

        /// <summary>
        /// 服务器上的最新版本号
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// 是否有比当前版本新的版本
        /// </summary>
        public bool IsNewVersion { get; private set; }

        /// <summary>
        /// Holds the latest client so CancelDownload can reach it; each Download call replaces it.
        /// </summary>
        private WebClient downloadClient;    //正在下载安装包的客户端

        private static UpdateService instance = new UpdateService();

        /// <summary>
        /// 读取服务器上的最新版本号，与当前版本比较
        /// </summary>
        public void Check(string curVersion)
        {
            IsNewVersion = false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    Version = client.DownloadString(GetServerUri("VersionFile")).Trim();
                }
                IsNewVersion = new System.Version(Version) > new System.Version(curVersion);
            }
            catch (Exception E)
            {
                LogHelper.WriteLog("检查版本出错:" + E.Message);
            }
            CheckCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// 在后台下载安装包到临时目录
        /// </summary>
        /// <param name="reportProgress">是否通过 DownloadProgress 报告下载进度</param>
        public void Download(bool reportProgress)
        {
            downloadClient = new WebClient();
            if (reportProgress)
            {
                downloadClient.DownloadProgressChanged += (sender, e) => DownloadProgress?.Invoke(this, new DownloadProgressEventArgs(e.ProgressPercentage));
            }
            downloadClient.DownloadFileCompleted += DownloadClient_DownloadFileCompleted;
            // Returns at once; the file lands at GetInstallSetupPath and the outcome comes through
            // DownloadClient_DownloadFileCompleted.
            downloadClient.DownloadFileAsync(GetServerUri("SetupFile"), GetInstallSetupPath());
        }

        /// <summary>
        /// 取消下载
        /// </summary>
        public void CancelDownload()
        {
            if (downloadClient != null)
            {
                downloadClient.CancelAsync();
            }
        }

        /// <summary>
        /// 下载的安装包路径
        /// </summary>
        public string GetInstallSetupPath()
        {
            return Path.Combine(Path.GetTempPath(), ConfigurationManager.AppSettings["SetupFile"]);
        }

        private void DownloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled download raises none of the events, so code waiting on DownloadCompleted
            // or DownloadError must handle cancellation on its own.
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                LogHelper.WriteLog("下载安装包出错:" + e.Error.Message);
                DownloadError?.Invoke(this, new ErrorEventArgs(e.Error));
                return;
            }
            DownloadCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// 服务器上某个文件的地址，文件名取自配置项 fileKey
        /// </summary>
        private static Uri GetServerUri(string fileKey)
        {
            // The file name is resolved relative to the base address, so the base needs a trailing
            // slash or its last path segment is replaced.
            return new Uri(new Uri(ConfigurationManager.AppSettings["UpdateServer"]), ConfigurationManager.AppSettings[fileKey]);
        }
    }
}
