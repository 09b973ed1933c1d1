namespace JalvaRen.Middleware.Model.Data.YSManage
{
    /// <summary>
    /// 云端系统参数（VarId / VarValue）
    /// </summary>
    public class syssetting
    {
        /// <summary>
        /// 参数编号
        /// </summary>
        public string VarId { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public string VarValue { get; set; }
    }
}
