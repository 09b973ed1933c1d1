/*
 * Handles InsertStocktaking2. The reassembled JSON is read as a stocktaking request and passed to
 * InsertStocktakingRemoteBI; the serialized result is logged and reported with the sheet number.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.InsertStocktaking;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread
{
    public class InsertStocktakingCallBack : AbsServerThreadCallBack
    {
        public override void CallBackYSServer(string custId, string branchNo, string content)
        {
            // Deserialization errors are not caught here. They propagate to ServerThread.DoWork,
            // which logs them.
            var reqDto = Newtonsoft.Json.JsonConvert.DeserializeObject<MaPrInsertStocktakingReq>(content);

            var returnStr = Newtonsoft.Json.JsonConvert.SerializeObject(InsertStocktakingRemoteBI.Instance.InsertStocktaking(reqDto));
            LogWriter.Current.WriteText(AllowLogType.Pda, "批次盘点PDA:InsertStocktaking2:", returnStr);

            BeginPost(custId, branchNo, returnStr, reqDto.Master.SheetNo, "InsertStocktaking2");
        }

    }
}
