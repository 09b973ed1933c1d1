using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 数据上传脚本(存储过程等)的安装
    /// </summary>
    public interface IBusinessScript
    {
        /// <summary>
        /// 在当前业务库执行本产品的上传脚本
        /// </summary>
        void DataUploadScript();

        /// <summary>
        /// 在指定分库执行本产品的上传脚本
        /// </summary>
        void PartDataUploadScriptByCustId(DataPartModel dataPart);
    }
}
