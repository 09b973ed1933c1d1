using JalvaRen.Middleware.Model.Data.RetailBoss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 零售云(加盟商管理平台)：商品库存同步
    /// </summary>
    public interface IBusinessRetailBoss
    {
        KmmResult<custsyncnotes> GetCustSyncNotes(int custId, string dataType, string branchNo);

        /// <summary>
        /// 取出时间戳之后的商品库存；dbConfig 为空时用当前业务库
        /// </summary>
        List<itemstock> DataUploadByItemStock(DataUploadQueryModel query, string dbConfig, out string timeStamp);

        /// <summary>
        /// 不管库商品的库存
        /// </summary>
        List<itemstock> DataUploadByItemStockLy(DataUploadQueryModel query, string dbConfig, out string timeStamp);

        KmmResultBase SyncItemStock(int custId, string branchNo, List<itemstock> datas, string timeStamp);

        KmmResultBase SyncItemStockLy(int custId, string branchNo, List<itemstock> datas, string timeStamp);
    }
}
