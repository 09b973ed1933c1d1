using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 把总部库中某门店的数据上传到云端(带门店号)，timeStamp 为本批数据的最大时间戳
    /// </summary>
    public interface IHQBusinessDataUpload
    {
        KmmResultBase SyncVipInfo(List<vipinfo> datas, string timeStamp, string branchNo);

        KmmResultBase SyncTableInfo(List<tableinfo> datas, string timeStamp, string branchNo);

        KmmResultBase SyncInoutFlow(List<inoutflow> datas, string timeStamp, string branchNo);

        KmmResultBase SyncFoodStock(List<foodstock> datas, string timeStamp, string branchNo);

        KmmResultBase SyncVipReport(List<VipReport> datas, string timeStamp, string branchNo);

        KmmResultBase SyncFoodBill(List<foodbill> datas, string timeStamp, string branchNo);

        KmmResultBase SyncFoodBills(List<foodbills> datas, string timeStamp, string branchNo);

        KmmResultBase SyncBillPay(List<billpay> datas, string timeStamp, string branchNo);

        KmmResultBase SyncFoodBill0(List<foodbill0> datas, string timeStamp, string branchNo);

        KmmResultBase SyncFoodBills0(List<foodbills0> datas, string timeStamp, string branchNo);

        KmmResultBase SyncBillPay0(List<billpay0> datas, string timeStamp, string branchNo);

        KmmResultBase SyncBusinessReport(List<BusinessReport> datas, string timeStamp, string branchNo);

        KmmResultBase SyncBusinessReport0(List<BusinessReport> datas, string timeStamp, string branchNo);

        KmmResultBase SyncXddBill(List<XddBill> datas, string timeStamp, string branchNo);

        KmmResultBase SyncXddBill0(List<XddBill> datas, string timeStamp, string branchNo);
    }
}
