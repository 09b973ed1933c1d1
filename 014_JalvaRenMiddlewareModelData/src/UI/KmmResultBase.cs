namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 云端接口的统一返回（无数据）：code "0000" 为成功
    /// </summary>
    public class KmmResultBase
    {
        /// <summary>
        /// 返回码，"0000" 为成功
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 是否成功（code 为 "0000"）
        /// </summary>
        public bool IsOk
        {
            get { return this.code == "0000"; }
        }
    }
}
