/*
 * Pages branch information for cloud management by passing the model's branch name, page size and
 * current page to the data layer, which also fills total through the ref parameter.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.Data.YSManage;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 云管理
    /// </summary>
    public class BusinessManageImp : IBusinessManage
    {
        public List<ZzgZfBranchInfo> GetZzgZfBranchInfo(YSManageModel model, string dbConfig, ref int total)
        {
            return DataFactory.CreateDataManage().GetZzgZfBranchInfo(model.BranchName, model.PageSize, model.CurrentPage, dbConfig, ref total);
        }
    }
}
