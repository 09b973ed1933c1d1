using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 数据上传
    /// </summary>
    public class DataUploadModel
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 企业标识
        /// </summary>
        public int Custid { get; set; }
        /// <summary>
        /// 条数:Top（n）  n:-1获取所有 >=0 指定条数
        /// </summary>
        public int Size { get; set; }
        /// <summary>
        /// 同步时间戳
        /// </summary>
        public string TimeStamp { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string TimeBegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string TimeEnd { get; set; }
    }
}
