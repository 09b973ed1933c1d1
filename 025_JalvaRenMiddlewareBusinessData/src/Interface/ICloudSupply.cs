using JalvaRen.Middleware.Model.Data.CloudSupply;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 云供应链：供应商/采购方绑定、二维码、供应单据上传
    /// </summary>
    public interface ICloudSupply
    {
        /// <summary>
        /// 生成绑定二维码(codeType "QrCode")或邀请码(codeType "AuthCode")
        /// </summary>
        KmmResult<string> CreateQrCode(int custId, string codeType, string id, string name, string grantType, string mobile, string data, string branchNo);

        /// <summary>
        /// 解除绑定
        /// </summary>
        KmmResult<string> UnBingingAuthorBySupply(int custId, string id, string grantType, string branchNo);

        /// <summary>
        /// 客户已绑定的供应商
        /// </summary>
        KmmResult<List<userinfo>> GetSupplyListByCust(int custId, string grantType);

        /// <summary>
        /// 客户已绑定的用户(管理员/采购员)
        /// </summary>
        KmmResult<List<userinfo>> GetUserListByCust(int custId, string grantType);

        /// <summary>
        /// 本地供应商分页查询
        /// </summary>
        List<SupInfo> SelectSupInfo(string key, int size, int page, ref int total);

        /// <summary>
        /// 本地操作员(采购方)分页查询
        /// </summary>
        List<OperInfo> SelectOperInfo(string key, int size, int page, ref int total);

        /// <summary>
        /// 待上传的供应单据队列
        /// </summary>
        List<DealOrderModel> GetDealOrderModelList();

        /// <summary>
        /// 删除队列中的一条
        /// </summary>
        bool DeleteDealOrderModel(long id);

        /// <summary>
        /// 上传供应订单
        /// </summary>
        KmmResult<string> DataUploadByOrder(int custId, string orderId, List<userinfo> supplyList);

        /// <summary>
        /// 上传供应入库单
        /// </summary>
        KmmResult<string> DataUploadByIn(int custId, string orderId, List<userinfo> supplyList);

        /// <summary>
        /// 上传供应退货单
        /// </summary>
        KmmResult<string> DataUploadByReturn(int custId, string orderId, List<userinfo> supplyList);
    }
}
