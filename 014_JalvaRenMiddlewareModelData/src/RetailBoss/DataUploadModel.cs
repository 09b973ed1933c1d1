/*
 * Two upload shapes. DataUploadModel carries a Type string along with the Custid, Size and
 * TimeStamp that DataUploadQueryModel holds alone. Neither type checks its values.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.RetailBoss
{
    /// <summary>
    /// 上传数据模型
    /// </summary>
    public class DataUploadModel
    {
        public string Type { get; set; }
        public int Custid { get; set; }
        public int Size { get; set; }
        public string TimeStamp { get; set; }
    }

    /// <summary>
    /// 数据上传queryz
    /// </summary>
    public class DataUploadQueryModel
    {
        public int Custid { get; set; }
        public int Size { get; set; }
        public string TimeStamp { get; set; }
    }
}
