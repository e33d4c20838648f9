namespace Update.Models
{
    /// <summary>
    /// 启动参数指定的升级方式
    /// </summary>
    public enum UpdateEnum
    {
        /// <summary>
        /// 检查是否可升级
        /// </summary>
        CheckToUpdate,
        /// <summary>
        /// 开始升级
        /// </summary>
        StartToUpdate
    }
}
