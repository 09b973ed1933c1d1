using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 云端管家(Boss)接口：客户、门店、同步档点、作业时间、管理员与经销商授权
    /// </summary>
    public interface IBusinessBoss
    {
        /// <summary>
        /// 获取云端某类数据的同步档点(时间戳)
        /// </summary>
        KmmResult<custsyncnotes> GetCustSyncNotes(int custId, string dataType, string branchNo);

        /// <summary>
        /// 获取后台配置的作业时间间隔
        /// </summary>
        KmmResult<List<JobTimeModel>> GetJobTimeInfo(int custId, string branchId);

        /// <summary>
        /// 获取天天饮食首次上传的时间间隔
        /// </summary>
        KmmResult<int> GetFirstTTYSUploadTime();

        /// <summary>
        /// 获取客户在云端登记的门店列表
        /// </summary>
        KmmResult<List<BranchInfoModel>> GetBranchInfoList(int custId);

        /// <summary>
        /// 登记(新增或更新)客户及门店信息
        /// </summary>
        KmmResult<SetCustBranchInfoRes> SetCustBranchInfo(CustBranchInfo custBranchInfo);

        /// <summary>
        /// 按序列号获取已登记的客户门店信息
        /// </summary>
        KmmResult<CustBranchInfo> GetCustBranch(string serialNo);

        /// <summary>
        /// 按客户号与令牌获取客户信息
        /// </summary>
        KmmResult<custinfo> GetCustInfo(string custId, string token);

        /// <summary>
        /// 获取门店登记的可用MAC列表
        /// </summary>
        KmmResult<List<custbranchmac>> GetCustBranchMac(int custId, string branchId);

        /// <summary>
        /// 登记门店的MAC列表
        /// </summary>
        KmmResult<bool> SetCustBranchMac(SetCustBranchModel model);

        /// <summary>
        /// 是否开启客户端MAC校验
        /// </summary>
        KmmResult<bool> IsCheckClientMac();

        /// <summary>
        /// 上传经销商号与加密狗号
        /// </summary>
        KmmResultBase SetOrganDogNo(List<OrganDogNoSyncData> datas);

        /// <summary>
        /// 上传云订单绑定账户
        /// </summary>
        KmmResultBase SetBindingAccountInfo(List<BindingAccountSyncData> datas);

        /// <summary>
        /// 上传中间件版本
        /// </summary>
        KmmResultBase UploadVersion(UploadVersionRequest request);

        /// <summary>
        /// 已授权的应用功能列表
        /// </summary>
        DalvevioResult<List<GetApplicationFuncInfoResponse>> NewGetApplicationFuncInfo(GetApplicationFuncInfoRequest request);

        /// <summary>
        /// 生成管理员绑定二维码(图片字节)
        /// </summary>
        KmmResult<byte[]> CreateQrCode(ManageInput input);

        /// <summary>
        /// 解绑微信管理员
        /// </summary>
        KmmResult<string> UnBingingManageInfo(ManageInput input);

        /// <summary>
        /// 解绑账号管理员
        /// </summary>
        KmmResult<string> UnBingingManageInfo1(ManageInput input);

        /// <summary>
        /// 获取微信管理员(昵称、头像、手机)
        /// </summary>
        KmmResult<manageinfo> GetManageInfo(ManageInput input);

        /// <summary>
        /// 获取账号管理员(账号、密码)
        /// </summary>
        KmmResult<manageinfo1> GetManageInfo1(ManageInput input);

        /// <summary>
        /// 获取客户的经销商授权
        /// </summary>
        KmmResult<custinfo> GetCustOrganGrant(CustOrganGrant input);

        /// <summary>
        /// 更新经销商授权状态
        /// </summary>
        KmmResult<bool> UpdateCustOrganStatus(CustOrganInput input);

        /// <summary>
        /// 删除经销商授权
        /// </summary>
        KmmResult<bool> DeleteCustOrganGrant(CustOrganGrant input);

        /// <summary>
        /// 获取小程序码(图片地址)
        /// </summary>
        KmmResult<string> GetwxaCodeunLimit(CloudSupplyInput input);

        /// <summary>
        /// 获取客户的应用账户
        /// </summary>
        KmmResult<List<accountinfo>> GetAccountInfo(string custId);

        /// <summary>
        /// 获取账户的门店授权(本地门店列表与云端授权合并)
        /// </summary>
        KmmResult<List<AccountGrantJoinInfo>> GetAccountGrantInfoById(int custId, int accountId, string dbConfig);

        /// <summary>
        /// 保存账户的门店授权
        /// </summary>
        KmmResult<UpdateRes> SaveAccountGrantInfo(int accountId, string grantType, List<accountgrantinfo> models);

        /// <summary>
        /// 删除应用账户
        /// </summary>
        KmmResult<DeleteRes> DeleteAccountInfo(int accountId);

        /// <summary>
        /// 新增应用账户
        /// </summary>
        KmmResult<UpdateRes> AddAccountInfo(accountinfo account);

        /// <summary>
        /// 修改应用账户
        /// </summary>
        KmmResult<UpdateRes> UpdateAccountInfo(accountinfo account);

        /// <summary>
        /// 更换客户的产品
        /// </summary>
        KmmResult<bool> UpdateProductId(int custId, string productCode, string productCodeExt);
    }
}
