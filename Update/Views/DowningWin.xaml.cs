/*
 * Window for the download and install phases, bound to a new DowingViewModel whose flags decide
 * which buttons apply. Retry restarts a failed download. Closing during a download asks for
 * confirmation and then cancels it. The acknowledge button launches the installed program once
 * installation has finished.
 */
using HttpService;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Update.Models;
using System.Diagnostics;
using System.IO;

namespace Update.Views
{
    /// <summary>
    /// DowningWin.xaml 的交互逻辑
    /// </summary>
    public partial class DowningWin : Window
    {
        public DowingViewModel DowingViewModel { get; set; }

        public DowningWin()
        {
            this.InitializeComponent();
            DowingViewModel = new DowingViewModel();
            this.DataContext = DowingViewModel;
        }

        /// <summary>
        /// 重新下载
        /// </summary>
        private void ReTryBtn_Click(object sender, RoutedEventArgs e)
        {
            // Retry only acts after a failure; the bar is reset to zero before the download is
            // requested again.
            if (DowingViewModel.IsFailed)
            {
                DowingViewModel.ProgressBarValue = 0;
                HttpService.UpdateService.Instance.Download(true);
            }
        }

        /// <summary>
        /// 点击下一步
        /// </summary>
        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            // The window is closed first, then the running download is cancelled.
            HttpService.UpdateService.Instance.CancelDownload();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            //正在下载，弹出确认关闭框
            if (DowingViewModel.IsDowning)
            {
                CloseDowingTipWin tipWin = new CloseDowingTipWin();
                // Only an explicit confirm closes the window and cancels; choosing cancel leaves
                // the download running.
                if (tipWin.ShowDialog().Value)
                {
                    this.Close();
                    HttpService.UpdateService.Instance.CancelDownload();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void MiniButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// 点击我已知晓
        /// </summary>
        private void IknownBtn_Click(object sender, RoutedEventArgs e)
        {
            //安装成功后启动程序
            if (DowingViewModel.IsInstallCompleted && !DowingViewModel.IsInstalling)
            {
                // The program starts only after a finished install that is no longer running, and
                // only if its executable exists at the fixed install path. It is started on a pool
                // thread while the window closes at once.
                Task.Run(() =>
                {
                    if (File.Exists("C:\\Program Files (x86)\\GardeFen\\BravevioCamera\\BravevioCamera.exe"))
                    {
                        Process.Start(new ProcessStartInfo() { FileName = "C:\\Program Files (x86)\\GardeFen\\BravevioCamera\\BravevioCamera.exe" });
                    }
                });
            }
            this.Close();
        }
    }
}
