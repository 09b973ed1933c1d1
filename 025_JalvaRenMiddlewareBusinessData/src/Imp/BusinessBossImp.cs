/*
 * Client for the cloud management back end. Each method posts to a RequestUrl endpoint template,
 * uses its own name as the action and returns the typed result from CloudApiHelper. Arguments go
 * either as the given model or as an anonymous object whose property names become the request
 * fields. Two methods do more. NewGetApplicationFuncInfo builds the URL and performs the HTTP POST
 * itself, throwing on transport failure and returning a DalvevioResult. GetAccountGrantInfoById
 * joins a cloud grant list with the local branch list from the business database.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 云端管家接口。接口名即方法名：客户/门店/作业类走 ClientSync(作业时间走 ClientJobSync)，
    /// 同步档点走 CustSync，管理员走 BaseManage。
    /// </summary>
    public class BusinessBossImp : IBusinessBoss
    {
        public KmmResult<custsyncnotes> GetCustSyncNotes(int custId, string dataType, string branchNo)
        {
            // Parameters are renamed to the request's field names: custId, dataType and branchNo
            // become CustId, DataType and BranchNo.
            return CloudApiHelper.Post<custsyncnotes>(RequestUrl.CustSync, "GetCustSyncNotes", new { CustId = custId, DataType = dataType, BranchNo = branchNo });
        }

        public KmmResult<List<JobTimeModel>> GetJobTimeInfo(int custId, string branchId)
        {
            return CloudApiHelper.Post<List<JobTimeModel>>(RequestUrl.ClientJobSync, "GetJobTimeInfo", new { CustId = custId, BranchId = branchId });
        }

        public KmmResult<int> GetFirstTTYSUploadTime()
        {
            // There are no request fields, so null is passed as the body object.
            return CloudApiHelper.Post<int>(RequestUrl.ClientJobSync, "GetFirstTTYSUploadTime", null);
        }

        public KmmResult<List<BranchInfoModel>> GetBranchInfoList(int custId)
        {
            return CloudApiHelper.Post<List<BranchInfoModel>>(RequestUrl.ClientSync, "GetBranchInfoList", new { CustId = custId });
        }

        public KmmResult<SetCustBranchInfoRes> SetCustBranchInfo(CustBranchInfo custBranchInfo)
        {
            return CloudApiHelper.Post<SetCustBranchInfoRes>(RequestUrl.ClientSync, "SetCustBranchInfo", custBranchInfo);
        }

        public KmmResult<CustBranchInfo> GetCustBranch(string serialNo)
        {
            return CloudApiHelper.Post<CustBranchInfo>(RequestUrl.ClientSync, "GetCustBranch", new { SerialNo = serialNo });
        }

        public KmmResult<custinfo> GetCustInfo(string custId, string token)
        {
            return CloudApiHelper.Post<custinfo>(RequestUrl.ClientSync, "GetCustInfo", new { CustId = custId, Token = token });
        }

        public KmmResult<List<custbranchmac>> GetCustBranchMac(int custId, string branchId)
        {
            return CloudApiHelper.Post<List<custbranchmac>>(RequestUrl.ClientSync, "GetCustBranchMac", new { CustId = custId, BranchId = branchId });
        }

        public KmmResult<bool> SetCustBranchMac(SetCustBranchModel model)
        {
            return CloudApiHelper.Post<bool>(RequestUrl.ClientSync, "SetCustBranchMac", model);
        }

        public KmmResult<bool> IsCheckClientMac()
        {
            // Like GetFirstTTYSUploadTime, this posts a null body, and the cloud's answer arrives
            // as the bool in data.
            return CloudApiHelper.Post<bool>(RequestUrl.ClientSync, "IsCheckClientMac", null);
        }

        public KmmResultBase SetOrganDogNo(List<OrganDogNoSyncData> datas)
        {
            return CloudApiHelper.Post(RequestUrl.ClientSync, "SetOrganDogNo", datas);
        }

        public KmmResultBase SetBindingAccountInfo(List<BindingAccountSyncData> datas)
        {
            return CloudApiHelper.Post(RequestUrl.ClientSync, "SetBindingAccountInfo", datas);
        }

        public KmmResultBase UploadVersion(UploadVersionRequest request)
        {
            return CloudApiHelper.Post(RequestUrl.ClientSync, "UploadVersion", request);
        }

        public DalvevioResult<List<GetApplicationFuncInfoResponse>> NewGetApplicationFuncInfo(GetApplicationFuncInfoRequest request)
        {
            // ClientSync serves as a format template here: the action name fills its placeholder
            // to give the full URL.
            string url = string.Format(RequestUrl.ClientSync, "NewGetApplicationFuncInfo");
            Tuple<bool, string> res = HttpHelper.PostHttp(url, JsonConvert.SerializeObject(request), "UTF-8");
            if (!res.Item1)
            {
                // A transport failure becomes an Exception carrying the error text from Item2, so
                // callers must catch it.
                throw new Exception(res.Item2);
            }
            // The reply is parsed as DalvevioResult rather than KmmResult, so callers read that
            // type's own result fields.
            return JsonConvert.DeserializeObject<DalvevioResult<List<GetApplicationFuncInfoResponse>>>(res.Item2);
        }

        public KmmResult<byte[]> CreateQrCode(ManageInput input)
        {
            // The QR code comes back as a byte array in data.
            return CloudApiHelper.Post<byte[]>(RequestUrl.BaseManage, "CreateQrCode", input);
        }

        public KmmResult<string> UnBingingManageInfo(ManageInput input)
        {
            return CloudApiHelper.Post<string>(RequestUrl.BaseManage, "UnBingingManageInfo", input);
        }

        public KmmResult<string> UnBingingManageInfo1(ManageInput input)
        {
            return CloudApiHelper.Post<string>(RequestUrl.BaseManage, "UnBingingManageInfo1", input);
        }

        public KmmResult<manageinfo> GetManageInfo(ManageInput input)
        {
            return CloudApiHelper.Post<manageinfo>(RequestUrl.BaseManage, "GetManageInfo", input);
        }

        public KmmResult<manageinfo1> GetManageInfo1(ManageInput input)
        {
            return CloudApiHelper.Post<manageinfo1>(RequestUrl.BaseManage, "GetManageInfo1", input);
        }

        public KmmResult<custinfo> GetCustOrganGrant(CustOrganGrant input)
        {
            // Only CustId is sent; the other members of input do not reach the cloud.
            return CloudApiHelper.Post<custinfo>(RequestUrl.ClientSync, "GetCustOrganGrant", new { CustId = input.CustId });
        }

        public KmmResult<bool> UpdateCustOrganStatus(CustOrganInput input)
        {
            // The input's Status travels under the field name OrganStatus.
            return CloudApiHelper.Post<bool>(RequestUrl.ClientSync, "UpdateCustOrganStatus", new { CustId = input.CustId, OrganNo = input.OrganNo, OrganName = input.OrganName, OrganStatus = input.Status });
        }

        public KmmResult<bool> DeleteCustOrganGrant(CustOrganGrant input)
        {
            // The UI fills OrganId with the organisation number.
            return CloudApiHelper.Post<bool>(RequestUrl.ClientSync, "DeleteCustOrganGrant", new { CustId = input.CustId, OrganNo = input.OrganId ?? input.OrganNo });
        }

        public KmmResult<string> GetwxaCodeunLimit(CloudSupplyInput input)
        {
            return CloudApiHelper.Post<string>(RequestUrl.SelfService, "GetwxaCodeunLimit", input);
        }

        public KmmResult<List<accountinfo>> GetAccountInfo(string custId)
        {
            return CloudApiHelper.Post<List<accountinfo>>(RequestUrl.ClientSync, "GetAccountInfo", new { CustId = custId });
        }

        public KmmResult<List<AccountGrantJoinInfo>> GetAccountGrantInfoById(int custId, int accountId, string dbConfig)
        {
            // The result starts empty and is filled either by Error on a cloud failure or by
            // Success with the joined list.
            KmmResult<List<AccountGrantJoinInfo>> result = new KmmResult<List<AccountGrantJoinInfo>>();
            KmmResult<List<accountgrantinfo>> grantResult = CloudApiHelper.Post<List<accountgrantinfo>>(RequestUrl.ClientSync, "GetAccountGrantInfoById", new { CustId = custId, AccountId = accountId });
            // Any code other than "0000" is passed through: the cloud code and message are copied,
            // and the local branch list is never read.
            if (grantResult.code != "0000")
            {
                result.Error(grantResult.code);
                result.msg = grantResult.msg;
                return result;
            }
            // Every local branch is listed; the cloud grant of the account gives its Id and status.
            List<accountgrantinfo> grants = grantResult.data ?? new List<accountgrantinfo>();
            // Branches come from the local HQ data for the configured product code. A null list is
            // treated as empty, which gives a successful empty result.
            IEnumerable<BranchInfoModel> branches = DataFactory.CreateDataBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, dbConfig) ?? Enumerable.Empty<BranchInfoModel>();
            List<AccountGrantJoinInfo> joinList = new List<AccountGrantJoinInfo>();
            foreach (BranchInfoModel branch in branches)
            {
                // Branch ids are compared after trimming spaces, so cloud "001 " matches local
                // "001". A null id on either side never matches, the first grant wins when there
                // are duplicates, and grants for branches not found locally are dropped.
                accountgrantinfo grant = grants.FirstOrDefault(n => n.BranchId != null && branch.BranchId != null && n.BranchId.Trim() == branch.BranchId.Trim());
                // A branch without a grant gets Id 0 and Status "0". For example, local branches
                // 001 and 002 with a single cloud grant {Id 7, 001, "1"} yield (7, 001, "1") and
                // (0, 002, "0").
                joinList.Add(new AccountGrantJoinInfo()
                {
                    Id = grant == null ? 0 : grant.Id,
                    BranchId = branch.BranchId,
                    BranchName = branch.BranchName,
                    Status = grant == null ? "0" : grant.Status
                });
            }
            // The joined list keeps the order of the local branch list.
            result.Success(joinList);
            return result;
        }

        public KmmResult<UpdateRes> SaveAccountGrantInfo(int accountId, string grantType, List<accountgrantinfo> models)
        {
            // The whole grant list goes in one request together with the account id and grant
            // type.
            return CloudApiHelper.Post<UpdateRes>(RequestUrl.ClientSync, "SaveAccountGrantInfo", new { AccountId = accountId, GrantType = grantType, AccountGrantList = models });
        }

        public KmmResult<DeleteRes> DeleteAccountInfo(int accountId)
        {
            // Deletes by account id alone; the cloud's DeleteRes is returned unchanged.
            return CloudApiHelper.Post<DeleteRes>(RequestUrl.ClientSync, "DeleteAccountInfo", new { AccountId = accountId });
        }

        public KmmResult<UpdateRes> AddAccountInfo(accountinfo account)
        {
            return CloudApiHelper.Post<UpdateRes>(RequestUrl.ClientSync, "AddAccountInfo", account);
        }

        public KmmResult<UpdateRes> UpdateAccountInfo(accountinfo account)
        {
            return CloudApiHelper.Post<UpdateRes>(RequestUrl.ClientSync, "UpdateAccountInfo", account);
        }

        public KmmResult<bool> UpdateProductId(int custId, string productCode, string productCodeExt)
        {
            return CloudApiHelper.Post<bool>(RequestUrl.ClientSync, "UpdateProductId", new { Custid = custId, ProductCode = productCode, ProductCodeExt = productCodeExt });
        }
    }
}
