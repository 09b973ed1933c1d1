/*
 * Handles InsertFastStocktaking2 the same way as the batch stocktaking callback, but reads a
 * fast-stocktaking request and calls InsertFastStocktaking.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.InsertStocktaking;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread.ThreadCallBack
{
    public class InsertFastStocktakingCallBack : AbsServerThreadCallBack
    {
        public override void CallBackYSServer(string custId, string branchNo, string content)
        {
            var reqDto = Newtonsoft.Json.JsonConvert.DeserializeObject<MaPrInsertFastStocktakingReq>(content);

            var returnStr = Newtonsoft.Json.JsonConvert.SerializeObject(InsertStocktakingRemoteBI.Instance.InsertFastStocktaking(reqDto));
            LogWriter.Current.WriteText(AllowLogType.Pda, "快速盘点PDA:InsertFastStocktaking2:", returnStr);

            // The sheet type sent with the result is the method name, and the sheet number comes
            // from the request's Master.
            BeginPost(custId, branchNo, returnStr, reqDto.Master.SheetNo, "InsertFastStocktaking2");
        }

    }
}
