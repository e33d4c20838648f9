namespace LanleVel.Controls.Transforms.Models
{
    /// <summary>
    /// Numeric values are explicit, so casts and stored integers keep these meanings.
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// 原始比例
        /// </summary>
        Original = 0,
        /// <summary>
        /// 完全显示
        /// </summary>
        Optimal =1,
        /// <summary>
        /// 自由比例
        /// </summary>
        Free = 2
    }
}
