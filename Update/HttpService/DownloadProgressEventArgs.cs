/*
 * Event data for download progress; UpdateService fills percent from WebClient's
 * ProgressPercentage, which runs from 0 to 100.
 */
using System;

namespace HttpService
{
    /// <summary>
    /// 下载进度，percent 为已下载的百分比
    /// </summary>
    public class DownloadProgressEventArgs : EventArgs
    {
        public DownloadProgressEventArgs(int percent)
        {
            this.percent = percent;
        }

        public int percent { get; set; }
    }
}
