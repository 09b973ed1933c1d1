namespace JalvaRen.Middleware.Common.Enum
{
    /// <summary>
    /// 取单条记录(GetModel)的状态
    /// </summary>
    public enum GetModelEnum
    {
        /// <summary>
        /// 门店不存在此商品
        /// </summary>
        PluMiss = -16
    }
}
