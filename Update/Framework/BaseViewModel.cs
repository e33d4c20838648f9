/*
 * Gives view models change notification and fixes the order of their setup: the constructor runs
 * the three abstract hooks, properties first, then commands, then language handling.
 */
using System.ComponentModel;

namespace LanleVel.MVVM.Framework
{
    /// <summary>
    /// 视图模型基类，创建时依次初始化属性、命令和语言处理
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected BaseViewModel()
        {
            // These hooks run from the base constructor, so overrides execute before the derived
            // constructor body and cannot see values that body assigns.
            InitializedAttribute();
            InitializedCommand();
            RegisterLanguageHandle();
        }

        /// <summary>
        /// 通知属性已变更
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        protected abstract void InitializedAttribute();

        /// <summary>
        /// 初始化命令
        /// </summary>
        protected abstract void InitializedCommand();

        /// <summary>
        /// 注册语言处理
        /// </summary>
        protected abstract void RegisterLanguageHandle();
    }
}
