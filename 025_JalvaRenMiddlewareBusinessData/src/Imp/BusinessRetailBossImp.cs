/*
 * Moves retail item stock to the cloud. Fetch asks the data layer's DataUpload for one itemstock
 * list of the given type and returns the batch timestamp from the first output. The two Sync
 * methods post such a list, with a timestamp, to RetailDataSync. GetCustSyncNotes reads the
 * customer's sync notes for a data type and branch from RetailCustSync.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.RetailBoss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 零售云商品库存：档点在 RetailCustSync，数据上传到 RetailDataSync
    /// </summary>
    public class BusinessRetailBossImp : IBusinessRetailBoss
    {
        public KmmResult<custsyncnotes> GetCustSyncNotes(int custId, string dataType, string branchNo)
        {
            return CloudApiHelper.Post<custsyncnotes>(RequestUrl.RetailCustSync, "GetCustSyncNotes", new { CustId = custId, DataType = dataType, BranchNo = branchNo });
        }

        public List<itemstock> DataUploadByItemStock(DataUploadQueryModel query, string dbConfig, out string timeStamp)
        {
            return Fetch("itemstock", query, dbConfig, out timeStamp);
        }

        /// <summary>
        /// Same path as DataUploadByItemStock under the type "itemstockly"; its list is posted by
        /// SyncItemStockLy.
        /// </summary>
        public List<itemstock> DataUploadByItemStockLy(DataUploadQueryModel query, string dbConfig, out string timeStamp)
        {
            return Fetch("itemstockly", query, dbConfig, out timeStamp);
        }

        public KmmResultBase SyncItemStock(int custId, string branchNo, List<itemstock> datas, string timeStamp)
        {
            return CloudApiHelper.Post(RequestUrl.RetailDataSync, "SyncItemStock", new { CustId = custId, BranchNo = branchNo, TimeStamp = timeStamp, Data = datas });
        }

        public KmmResultBase SyncItemStockLy(int custId, string branchNo, List<itemstock> datas, string timeStamp)
        {
            return CloudApiHelper.Post(RequestUrl.RetailDataSync, "SyncItemStockLy", new { CustId = custId, BranchNo = branchNo, TimeStamp = timeStamp, Data = datas });
        }

        private List<itemstock> Fetch(string type, DataUploadQueryModel query, string dbConfig, out string timeStamp)
        {
            // DataUpload fills outputs through ref, and its first element is read as the batch
            // timestamp.
            object[] outputs = null;
            object[] objs = DataFactory.CreateDataRetailBoss().DataUpload(new DataUploadModel()
            {
                Type = type,
                Custid = query.Custid,
                Size = query.Size,
                TimeStamp = query.TimeStamp
            }, new Type[] { typeof(itemstock) }, dbConfig, ref outputs);
            // timeStamp is null when no output came back or when the first output is not a string.
            timeStamp = outputs != null && outputs.Length > 0 ? outputs[0] as string : null;
            // Only the first result set is read because only itemstock is requested; a null objs
            // yields null rather than an empty list.
            return objs == null ? null : objs[0] as List<itemstock>;
        }
    }
}
