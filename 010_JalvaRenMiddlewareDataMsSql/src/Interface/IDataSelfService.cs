/*
 * Declares two calls that return VipInfo lists. Neither takes dbConfig, and each passes outputs by
 * ref so extra values can come back alongside the list.
 */
using JalvaRen.Middleware.Model.Data.SelfService;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataSelfService
    {
        List<VipInfo> InsertVipInfoData(string vipType, string moblie, string value, ref object[] outputs);

        List<VipInfo> GetVipInfoData(string vip_no, ref object[] outputs);
    }
}
