/*
 * Base for the work that runs once a split request has been reassembled. Create maps a method name
 * to its callback, the subclass processes the content, and BeginPost reports the result.
 */
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread.ThreadCallBack;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread
{
    public abstract class AbsServerThreadCallBack
    {

        public static AbsServerThreadCallBack Create(string methodName)
        {
            AbsServerThreadCallBack resolver = null;
            // Only InsertStocktaking2 and InsertFastStocktaking2 are mapped; any other name
            // returns null.
            switch (methodName)
            {
                case "InsertStocktaking2":
                    resolver = new InsertStocktakingCallBack();
                    break;
                case "InsertFastStocktaking2":
                    resolver = new InsertFastStocktakingCallBack();
                    break;
            }
            return resolver;
        }

        /// <summary>
        /// The base does nothing; subclasses override it.
        /// </summary>
        public virtual void CallBackYSServer(string custId, string branchNo, string content)
        { 

        }
        protected void BeginPost(string custId, string branchNo, string resultStr, string sheetNo, string sheetType)
        {
            try
            {
                // Sends the serialized result, with customer, branch, sheet number and sheet type,
                // through APIStatusDI.GetBossData4. Failures are logged as errors and not
                // rethrown, so the callback still completes.
                APIStatusDI.Instance.GetBossData4(new UploadAPIStatusReq()
                {
                    Data = resultStr,
                    CustId = custId,
                    BranchNo = branchNo,
                    SheetNo = sheetNo,
                    SheetType = sheetType
                }, "");
            }
            catch (Exception exp)
            {
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "调用 BeginPost 异常", exp);
            }
        }
    }
}
