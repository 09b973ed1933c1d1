/*
 * Reads and updates supplier records through a data-layer implementation chosen by customer id,
 * turning the first DataTable of each result into JSON inside a ReturnModel<object>. SupInfoBI
 * does the work. SupInfoRemoteBI hides each method with new and forwards to it unchanged.
 * SupInfoLocalBI derives from the remote class and hides the methods again to validate the access
 * token before forwarding through the remote class. Because the methods are hidden rather than
 * overridden, the static type of the calling reference decides which version runs.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.SupInfo
{
    /// <summary>
    /// 供应商信息业务逻辑类（提供Local、Remote 业务类的行为）
    /// </summary>
    public class SupInfoBI : AccessTokenBaseBLL
    {
        #region 4.10.2.获取供应商列表
        public ReturnModel<object> GetSupList(GetSupInfoReq req)
        {
            // Data starts as an empty list, so if anything throws, the caller gets an empty list
            // along with the error details.
            ReturnModel<object> result = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                var list = AbsSupInfoDI.Create(req.MELROVANCustId).GetSupList(req.OperId);
                // The first table is serialised to JSON and read back untyped, so a table of rows
                // becomes a JArray with one object per row. A result with no tables throws, and
                // the catch handles it.
                object data = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(list.Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(data).SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(),MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // result is passed by ref so ResultException can set the error details on the same
                // object that is returned, tagged with the class and the method name taken from
                // reflection.
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        #endregion

        #region 4.10.5.获取一条供应商信息
        public ReturnModel<object> GetSupDetail(GetSupDetailReq req)
        {
            ReturnModel<object> result = new ReturnModel<object> { Data = new object() };

            try
            {
                var list = AbsSupInfoDI.Create(req.MELROVANCustId).GetSupDetail(req.SupId);
                // The cast relies on Newtonsoft writing a DataTable as a JSON array of row
                // objects.
                JArray data = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(list.Data.Tables[0]));

                // Only the first row is returned. For a table with two rows the second is dropped;
                // for an empty table FirstOrDefault gives null, so an empty object is returned
                // instead.
                return result.SuccessResult1().SuccessResult2(data?.FirstOrDefault() ?? new object()).SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        #endregion

        #region 4.10.6.更新供应商信息
        public ReturnModel<object> UpdateSupInfo(UpdateSupInfoReq req)
        {
            ReturnModel<object> result = new ReturnModel<object> { Data = new object() };

            try
            {
                // The whole request goes to the data layer, and the first row it returns is sent
                // back by the same first-row rule as GetSupDetail.
                var list = AbsSupInfoDI.Create(req.MELROVANCustId).UpdateSupInfo(req);
                JArray data = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(list.Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(data?.FirstOrDefault() ?? new object()).SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        #endregion
    }

    public class SupInfoLocalBI : SupInfoRemoteBI
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static SupInfoLocalBI instanse;
        public static SupInfoLocalBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new SupInfoLocalBI();
                }
                return instanse;
            }
        }
        /// <summary>
        /// Overrides the remote label, so instances of this class report Local.
        /// </summary>
        public override string LogSource { get; set; } = "Local";

        #region 4.10.2.获取供应商列表
        public new ReturnModel<object> GetSupList(GetSupInfoReq req)
        {
            // A token result whose StatusNo is neither success code is logged between separator
            // lines and returned in place of the supplier data.
            var reValue = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });

            if (reValue.StatusNo != ((int)ReturnEnum.Success).ToString()
                && reValue.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSupInfo:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSupInfo:", "GetSupInfo  Local ,response:" + JsonConvert.SerializeObject(reValue));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSupInfo:", "-----------------------------------------------------------");
                return reValue;
            }
            // base here is SupInfoRemoteBI, whose GetSupList forwards to SupInfoBI, so the call
            // passes through two layers before it reaches the data layer.
            return base.GetSupList(req);
        }
        #endregion

        #region 4.10.5.获取一条供应商信息
        public new ReturnModel<object> GetSupDetail(GetSupDetailReq req)
        {
            var reValue = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });

            if (reValue.StatusNo != ((int)ReturnEnum.Success).ToString()
                && reValue.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSupInfo:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSupInfo:", "GetSupInfo  Local ,response:" + JsonConvert.SerializeObject(reValue));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSupInfo:", "-----------------------------------------------------------");
                return reValue;
            }
            return base.GetSupDetail(req);
        }
        #endregion

        #region 4.10.6.更新供应商信息
        public new ReturnModel<object> UpdateSupInfo(UpdateSupInfoReq req)
        {
            var reValue = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });

            if (reValue.StatusNo != ((int)ReturnEnum.Success).ToString()
                && reValue.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "GetSectorAndPwd  Local ,response:" + JsonConvert.SerializeObject(reValue));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
                return reValue;
            }
            return base.UpdateSupInfo(req);
        }
        #endregion
    }

    public class SupInfoRemoteBI : SupInfoBI
    {
        /// <summary>
        /// This singleton is separate from SupInfoLocalBI's, so the two Instance properties give
        /// different objects.
        /// </summary>
        private static SupInfoRemoteBI instanse;
        public static SupInfoRemoteBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new SupInfoRemoteBI();
                }
                return instanse;
            }
        }
        /// <summary>
        /// Virtual so SupInfoLocalBI can replace the label with Local.
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";

        #region 4.10.2.获取供应商列表
        public new ReturnModel<object> GetSupList(GetSupInfoReq req)
        {
            // Forwards unchanged; this layer adds no checks of its own.
            return base.GetSupList(req);
        }
        #endregion

        #region 4.10.5.获取一条供应商信息
        public new ReturnModel<object> GetSupDetail(GetSupDetailReq req)
        {
            return base.GetSupDetail(req);
        }
        #endregion

        #region 4.10.6.更新供应商信息
        public new ReturnModel<object> UpdateSupInfo(UpdateSupInfoReq req)
        {
            return base.UpdateSupInfo(req);
        }
        #endregion
    }
}
