/*
 * Provides five attachment and grant operations. Each one passes its request straight to the
 * GetBossData of the matching DI singleton and returns that ReturnModel unchanged. Each method
 * first builds a default response whose Data is an empty list, a new attachment, false, 0 or a
 * bare object. If the DI call throws, the exception is written to the Pda log, ResultException
 * fills that default, and the default is returned. The methods share no state except the lazily
 * created singleton behind Instance, so they can be called in any order.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP
{
    /// <summary>
    /// 附件资料业务类
    /// </summary>
    public class AttachmentCore: AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance; it is set on the first read and reused after that.
        /// </summary>
        private static AttachmentCore instanse;

        public static AttachmentCore Instance
        {
            get
            {
                // The object is built only when the field is still null, so every caller shares
                // one AttachmentCore.
                if (instanse == null)
                {
                    instanse = new AttachmentCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// 获取附件列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<attachment>> GetAttachmentList(AttachmentReq req)
        {
            // This default is used only on the failure path, and its Data is an empty list rather
            // than null.
            ReturnModel<List<attachment>> resp = new ReturnModel<List<attachment>> { Data = new List<attachment>() };

            try
            {
                // On success the whole response from GetAttachmentListDI, including its Data,
                // replaces the default.
                resp=GetAttachmentListDI.Instance.GetBossData<AttachmentReq, List<attachment>> (req);
                return resp;
            }
            catch (System.Exception ex)
            {
                // Each catch block logs a fixed literal tag plus the message and stack trace. The
                // tag is typed text and is not taken from the running method.
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:AttachmentCore.GetAttachmentList", "msg:" + ex.Message + ex.StackTrace);
                // ResultException receives resp by ref together with the class name and the
                // reflected method name, and the method then returns that same resp.
                this.ResultException(ref resp, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }

        }
        /// <summary>
        /// 获取附件详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<attachment> GetAttachmentDetail(AttachmentReq req)
        {
            // On the failure path the default Data is a new attachment instance, not null.
            ReturnModel<attachment> resp = new ReturnModel<attachment> { Data = new attachment() };

            try
            {
                // The attachment comes back from GetAttachmentDetailDI exactly as it was returned,
                // with no checks in between.
                resp = GetAttachmentDetailDI.Instance.GetBossData<AttachmentReq, attachment>(req);
                return resp;
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:AttachmentCore.GetAttachmentDetail", "msg:" + ex.Message + ex.StackTrace);
                this.ResultException(ref resp, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }

        }
        /// <summary>
        /// 删除附件
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<bool> DeleteAttachment(AttachmentReq req)
        {
            // The default response that ResultException receives carries false as its Data.
            ReturnModel<bool> resp = new ReturnModel<bool> { Data=false};

            try
            {
                // The bool result comes from DeleteAttachmentDI and is passed through unchanged.
                resp = DeleteAttachmentDI.Instance.GetBossData<AttachmentReq,bool>(req);
                return resp;
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:AttachmentCore.DeleteAttachment", "msg:" + ex.Message + ex.StackTrace);
                this.ResultException(ref resp, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }

        }

        /// <summary>
        ///编辑附件
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<int> EditAttachment(AttachmentReq req)
        {
            // On the failure path the default Data is 0. On success the int comes from
            // EditAttachmentDI as it is.
            ReturnModel<int> resp = new ReturnModel<int> { Data =0};

            try
            {
                resp = EditAttachmentDI.Instance.GetBossData<AttachmentReq,int>(req);
                return resp;
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:AttachmentCore.EditAttachment", "msg:" + ex.Message + ex.StackTrace);
                this.ResultException(ref resp, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }

        }

        /// <summary>
        /// 检测客户资料授权状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> CheckGrantState(AccessTokenReq req)
        {
            // This method takes an AccessTokenReq instead of an AttachmentReq, and it returns an
            // untyped object, so callers must read Data themselves.
            ReturnModel<object> resp = new ReturnModel<object> { Data = new object() };

            try
            {
                // The request goes to CheckGrantStateDI with object as the response type, so the
                // reply is not mapped to any model here.
                resp = CheckGrantStateDI.Instance.GetBossData<AccessTokenReq,object>(req);
                return resp;
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:AttachmentCore.EditAttachment", "msg:" + ex.Message + ex.StackTrace);
                this.ResultException(ref resp, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }

        }
    }
}
