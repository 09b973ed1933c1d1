using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 分库(一个中间件服务多个客户库)
    /// </summary>
    public interface IBusinessPart
    {
        /// <summary>
        /// 本机登记的分库列表
        /// </summary>
        List<DataPartModel> GetDataPartList();

        /// <summary>
        /// 记录分库对应的云端客户号
        /// </summary>
        void SetDataPartRecord(int flowId, string custId);

        /// <summary>
        /// 按群序列号获取云端登记的客户(服务器组)列表
        /// </summary>
        KmmResult<List<custgroupinfo>> GetCustGroupList(string groupSerialNo);
    }
}
