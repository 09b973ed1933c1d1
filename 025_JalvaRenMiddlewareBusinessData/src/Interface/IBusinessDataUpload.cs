using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 把本店数据上传到云端，timeStamp 为本批数据的最大时间戳，云端据此更新同步档点
    /// </summary>
    public interface IBusinessDataUpload
    {
        KmmResultBase SyncVipInfo(List<vipinfo> datas, string timeStamp);

        KmmResultBase SyncTableInfo(List<tableinfo> datas, string timeStamp);

        KmmResultBase SyncInoutFlow(List<inoutflow> datas, string timeStamp);

        KmmResultBase SyncFoodStock(List<foodstock> datas, string timeStamp);

        KmmResultBase SyncVipReport(List<VipReport> datas, string timeStamp);

        KmmResultBase SyncFoodBill(List<foodbill> datas, string timeStamp);

        KmmResultBase SyncFoodBills(List<foodbills> datas, string timeStamp);

        KmmResultBase SyncBillPay(List<billpay> datas, string timeStamp);

        KmmResultBase SyncFoodBill0(List<foodbill0> datas, string timeStamp);

        KmmResultBase SyncFoodBills0(List<foodbills0> datas, string timeStamp);

        KmmResultBase SyncBillPay0(List<billpay0> datas, string timeStamp);

        KmmResultBase SyncBusinessReport(List<BusinessReport> datas, string timeStamp);

        KmmResultBase SyncBusinessReport0(List<BusinessReport> datas, string timeStamp);

        KmmResultBase SyncXddBill(List<XddBill> datas, string timeStamp);

        KmmResultBase SyncXddBill0(List<XddBill> datas, string timeStamp);
    }
}
