/*
 * Holds the bindable state of the start window. This is which of two modes it shows, checking for
 * an update or offering to start one, and the current and new version texts. The mode comes from
 * the command-line value stored by App. The version texts are shortened copies of App's version
 * strings. When the update service finishes a check, the result is copied in on the UI thread, and
 * if there is no newer version the window switches to the start mode.
 */
using System;
using System.Windows;
using HttpService;
using LanleVel.MVVM.Framework;

namespace Update.Models
{
    public class StartWinViewModel : BaseViewModel
    {
        private bool isNewVersion = false;
        /// <summary>
        /// 是否获取到新版本
        /// </summary>
        public bool IsNewVersion
        {
            get
            {
                return isNewVersion;
            }
            set
            {
                isNewVersion = value;
                RaisePropertyChanged("IsNewVersion");
            }

        }

        private string curVersionText;
        /// <summary>
        /// 当前版本号
        /// </summary>
        public string CurVersionText
        {
            get
            {
                return curVersionText;
            }
            set
            {
                curVersionText = value;
                RaisePropertyChanged("CurVersionText");
            }
        }

        private string newVersionText;
        /// <summary>
        /// 新版本号
        /// </summary>
        public string NewVersionText
        {
            get
            {
                return newVersionText;
            }
            set
            {
                newVersionText = value;
                RaisePropertyChanged("NewVersionText");
            }
        }

        private bool isStartToUpdate = false;
        /// <summary>
        /// 检测到可升级状态 开始升级
        /// </summary>
        public bool IsStartToUpdate
        {
            get
            {
                return isStartToUpdate;
            }
            set
            {
                isStartToUpdate = value;
                RaisePropertyChanged("IsStartToUpdate");
            }
        }

        private bool isCheckToUpdate = false;
        /// <summary>
        /// 检测到可升级状态 立即检查是否可升级
        /// </summary>
        public bool IsCheckToUpdate
        {
            get
            {
                return isCheckToUpdate;
            }
            set
            {
                isCheckToUpdate = value;
                RaisePropertyChanged("IsCheckToUpdate");
            }
        }

        protected override void InitializedAttribute()
        {
            // Any value other than the two named modes falls back to the start-update view, the
            // same as StartToUpdate.
            switch (App.updateEnum)
            {
                //检查是否可升级
                case UpdateEnum.CheckToUpdate:
                    IsCheckToUpdate = true;
                    IsStartToUpdate = false;
                    break;
                //开始升级
                case UpdateEnum.StartToUpdate:
                    IsCheckToUpdate = false;
                    IsStartToUpdate = true;
                    break;
                default:
                    IsCheckToUpdate = false;
                    IsStartToUpdate = true;
                    break;
            }

            if (!string.IsNullOrEmpty(App.NewVersion))
                NewVersionText = App.NewVersion.Substring(0, 5);
            if (!string.IsNullOrEmpty(App.CurVersion))
                CurVersionText = App.CurVersion.Substring(0, 5);
        }

        /// <summary>
        /// Subscribes to the shared update service; the check itself is started by the start window
        /// after it loads.
        /// </summary>
        protected override void InitializedCommand()
        {
            UpdateService.Instance.CheckCompleted += Instance_CheckCompleted;
        }

        /// <summary>
        /// 检查版本完成
        /// </summary>
        private void Instance_CheckCompleted(object sender, EventArgs e)
        {
            // The service's result is read on the UI thread; when there is no newer version the
            // check view is swapped for the start view, while IsNewVersion stays false.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                IsNewVersion = UpdateService.Instance.IsNewVersion;
                if (!IsNewVersion)
                {
                    IsCheckToUpdate = false;
                    IsStartToUpdate = true;
                }
            }));
        }

        protected override void RegisterLanguageHandle()
        {

        }

    }
}
