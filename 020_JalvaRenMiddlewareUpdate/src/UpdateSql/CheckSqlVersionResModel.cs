namespace JalvaRen.Middleware.Update.UpdateSql
{
    /// <summary>
    /// Response data of the CheckSqlVersion call, deserialized from JSON inside DalvevioResult by
    /// AutoupdateBI.CheckSqlVersion.
    /// </summary>
    public class CheckSqlVersionResModel
    {
        /// <summary>
        /// 是否需要升级
        /// </summary>
        public bool IsNeedUpdate { get; set; }
        /// <summary>
        /// 版本编码
        /// </summary>
        public string VersionCode { get; set; }
        /// <summary>
        /// 下载路径
        /// </summary>
        public string DownLoadUrl { get; set; }
        /// <summary>
        /// 备份文件需强制 更新文件选择强制
        /// </summary>
        public int UpgradeCategory { get; set; }

    }
}
