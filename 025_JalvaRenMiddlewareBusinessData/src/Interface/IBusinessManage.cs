using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.Data.YSManage;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 云管理：扫码购门店等
    /// </summary>
    public interface IBusinessManage
    {
        List<ZzgZfBranchInfo> GetZzgZfBranchInfo(YSManageModel model, string dbConfig, ref int total);
    }
}
