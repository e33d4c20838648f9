/*
 * Start window that either checks for a newer version or offers to begin the update, depending on
 * its view model's mode. Starting an update kills running processes of the target program, starts
 * the download, opens the download window and closes this one. In check mode, loading the window
 * triggers the version check in the background.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Update.Models;
using System.Diagnostics;

namespace Update.Views
{
    /// <summary>
    /// StartWin.xaml 的交互逻辑
    /// </summary>
    public partial class StartWin : Window
    {
        public StartWinViewModel Vm;
        public StartWin()
        {
            InitializeComponent();
            Vm = new StartWinViewModel();
            this.DataContext = Vm;
        }

        /// <summary>
        /// 开始更新
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                // Every process with the target program's name is killed first, so none of them is
                // running while its update downloads and installs.
                Process[] procIns = Process.GetProcessesByName("BravevioCamera");
                if (procIns.Count() > 0)
                {
                    foreach (Process p in procIns)
                    {
                        p.Kill();
                    }
                }

                HttpService.UpdateService.Instance.Download(true);
                var win = new DowningWin();
                win.Show();
                this.Close();
            }));

        }

        /// <summary>
        /// 点击取消
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //窗口移动
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// 点击我已知晓
        /// </summary>
        private void IknowBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 首次加载
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (Vm.IsCheckToUpdate == true)
            {
                // The check runs off the UI thread after a one-second pause and passes the current
                // version from the command line. The new version text is then set on the UI thread
                // from the service's Version, keeping its first five characters.
                Task.Run(() =>
                {
                    Thread.Sleep(1000);
                    HttpService.UpdateService.Instance.Check(App.CurVersion);
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        if(!string.IsNullOrEmpty(HttpService.UpdateService.Instance.Version))
                            Vm.NewVersionText = HttpService.UpdateService.Instance.Version.Substring(0, 5);
                    }));
                });
            }
        }

        private void MiniButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
