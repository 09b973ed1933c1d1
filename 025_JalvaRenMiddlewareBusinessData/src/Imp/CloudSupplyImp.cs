/*
 * This class links the cloud supply chain with the local business database. Binding, QR-code and
 * user-list calls are posted straight to SupplyBase. Supplier and operator pages and the
 * pending-bill queue are read through DataFactory. Each bill upload reads one bill's master and
 * detail rows locally with OrderUpload, and then Upload decides whether to post them to
 * SupplySync. The bill's supplier number is the key: it must be found and must match an entry in
 * the caller's supplier list.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.CloudSupply;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 云供应链：绑定与二维码走 SupplyBase，单据上传走 SupplySync；供应商、操作员与单据队列在本地业务库
    /// </summary>
    public class CloudSupplyImp : ICloudSupply
    {
        public KmmResult<string> CreateQrCode(int custId, string codeType, string id, string name, string grantType, string mobile, string data, string branchNo)
        {
            return CloudApiHelper.Post<string>(RequestUrl.SupplyBase, "CreateQrCode", new CloudSupplyInput()
            {
                CustId = custId,
                CodeType = codeType,
                Id = id,
                Name = name,
                GrantType = grantType,
                Mobile = mobile,
                Data = data,
                BranchNo = branchNo
            });
        }

        public KmmResult<string> UnBingingAuthorBySupply(int custId, string id, string grantType, string branchNo)
        {
            return CloudApiHelper.Post<string>(RequestUrl.SupplyBase, "UnBingingAuthorBySupply", new CloudSupplyInput() { CustId = custId, Id = id, GrantType = grantType, BranchNo = branchNo });
        }

        public KmmResult<List<userinfo>> GetSupplyListByCust(int custId, string grantType)
        {
            return CloudApiHelper.Post<List<userinfo>>(RequestUrl.SupplyBase, "GetSupplyListByCust", new CloudSupplyInput() { CustId = custId, GrantType = grantType });
        }

        public KmmResult<List<userinfo>> GetUserListByCust(int custId, string grantType)
        {
            return CloudApiHelper.Post<List<userinfo>>(RequestUrl.SupplyBase, "GetUserListByCust", new CloudSupplyInput() { CustId = custId, GrantType = grantType });
        }

        /// <summary>
        /// total keeps the caller's value unless the first output parameter parses as an integer;
        /// for example, output "37" sets total to 37. When there are no result sets, an empty list
        /// is returned.
        /// </summary>
        public List<SupInfo> SelectSupInfo(string key, int size, int page, ref int total)
        {
            object[] outputs = null;
            object[] objs = DataFactory.CreateDataCloudSupply().SelectSupInfoData(key, size, page, new Type[] { typeof(SupInfo) }, ref outputs);
            total = ReadTotal(outputs, total);
            return objs == null ? new List<SupInfo>() : objs[0] as List<SupInfo>;
        }

        public List<OperInfo> SelectOperInfo(string key, int size, int page, ref int total)
        {
            object[] outputs = null;
            object[] objs = DataFactory.CreateDataCloudSupply().SelectOperInfoData(key, size, page, new Type[] { typeof(OperInfo) }, ref outputs);
            total = ReadTotal(outputs, total);
            return objs == null ? new List<OperInfo>() : objs[0] as List<OperInfo>;
        }

        public List<DealOrderModel> GetDealOrderModelList()
        {
            return DataFactory.CreateDataCloudSupply().GetDealOrderModelList();
        }

        /// <summary>
        /// Returns the data layer's flag for removing the queued bill with this id.
        /// </summary>
        public bool DeleteDealOrderModel(long id)
        {
            return DataFactory.CreateDataCloudSupply().DelDealOrderModelList(id);
        }

        public KmmResult<string> DataUploadByOrder(int custId, string orderId, List<userinfo> supplyList)
        {
            // The type string selects which bill the data layer reads, and the same string is sent
            // as the upload's Type.
            object[] objs = OrderUpload("SupplyOrder", custId, orderId, typeof(supplyordermaster), typeof(supplyorderdetail));
            // The supplier number comes from the first master row. With no master row, supNo is
            // null and Upload returns the not-found error without posting.
            supplyordermaster master = (objs[0] as List<supplyordermaster>)?.FirstOrDefault();
            return Upload("DataUploadByOrder", master == null ? null : master.SupNo, supplyList, new DataUploadOrder()
            {
                Type = "SupplyOrder",
                OrderMaster = master,
                OrderDetail = objs[1] as List<supplyorderdetail>
            });
        }

        public KmmResult<string> DataUploadByIn(int custId, string orderId, List<userinfo> supplyList)
        {
            object[] objs = OrderUpload("SupplyIn", custId, orderId, typeof(supplyinmaster), typeof(supplyindetail));
            supplyinmaster master = (objs[0] as List<supplyinmaster>)?.FirstOrDefault();
            return Upload("DataUploadByIn", master == null ? null : master.SupNo, supplyList, new DataUploadOrder()
            {
                Type = "SupplyIn",
                InMaster = master,
                InDetail = objs[1] as List<supplyindetail>
            });
        }

        public KmmResult<string> DataUploadByReturn(int custId, string orderId, List<userinfo> supplyList)
        {
            object[] objs = OrderUpload("SupplyReturn", custId, orderId, typeof(supplyreturnmaster), typeof(supplyreturndetail));
            supplyreturnmaster master = (objs[0] as List<supplyreturnmaster>)?.FirstOrDefault();
            return Upload("DataUploadByReturn", master == null ? null : master.SupNo, supplyList, new DataUploadOrder()
            {
                Type = "SupplyReturn",
                ReturnMaster = master,
                ReturnDetail = objs[1] as List<supplyreturndetail>
            });
        }

        /// <summary>
        /// The result has two slots, master then detail, in the order of the requested types. If
        /// the data layer returns null, an empty two-slot array keeps objs[0] and objs[1]
        /// indexable, so callers get null lists instead of an exception.
        /// </summary>
        private object[] OrderUpload(string type, int custId, string orderId, Type masterType, Type detailType)
        {
            object[] outputs = null;
            object[] objs = DataFactory.CreateDataCloudSupply().OrderUpload(type, custId, orderId, new Type[] { masterType, detailType }, ref outputs);
            return objs ?? new object[2];
        }

        /// <summary>
        /// A bill is sent only when its supplier is one of the customer's bound, active suppliers;
        /// a bill of any other supplier is answered as done without being sent, so its queue entry
        /// is removed like the entries of a customer without suppliers.
        /// </summary>
        private KmmResult<string> Upload(string action, string supNo, List<userinfo> supplyList, DataUploadOrder order)
        {
            KmmResult<string> result = new KmmResult<string>();
            // A blank supplier number means no bill was read. It is reported with NetErrorCode
            // even though no network call was made.
            if (string.IsNullOrWhiteSpace(supNo))
            {
                result.Error(CloudApiHelper.NetErrorCode);
                result.msg = "未找到单据";
                return result;
            }
            // Both sides are trimmed before comparing, so "S01 " matches "S01". Entries with a
            // null UserNo are skipped, and a null list counts as having no suppliers.
            if (supplyList == null || !supplyList.Any(n => n.UserNo != null && n.UserNo.Trim() == supNo.Trim()))
            {
                result.Success(null);
                result.msg = "供应商未绑定，不上传";
                return result;
            }
            return CloudApiHelper.Post<string>(RequestUrl.SupplySync, action, order);
        }

        /// <summary>
        /// Falls back to the incoming total when outputs is null or empty, its first item is null,
        /// or that item does not parse as an int.
        /// </summary>
        private static int ReadTotal(object[] outputs, int total)
        {
            if (outputs != null && outputs.Length > 0 && outputs[0] != null)
            {
                int value;
                if (int.TryParse(outputs[0].ToString(), out value))
                {
                    return value;
                }
            }
            return total;
        }
    }
}
