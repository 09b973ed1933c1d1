/*
 * Moves ERP messages. The pending queue is read from the business database and deleted from it by
 * message id through the send-message data layer. Each message is pushed to the cloud ERPMsgUrl
 * endpoint with its first, keyword1, keyword2 and remark fields and a template flag.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Erp;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// ERP 消息：队列在业务库，推送走 ERPMsgUrl
    /// </summary>
    public class BusinessErpImp : IBusinessErp
    {
        public List<Msgtotemp> GetMsgtotempList()
        {
            return DataFactory.CreateSendMessage().GetMsgtotempList();
        }

        public bool DeleteMsgtotemp(decimal msgId)
        {
            // Deletion is by message id alone, and the flag comes straight from DelMsgtotemp.
            return DataFactory.CreateSendMessage().DelMsgtotemp(msgId);
        }

        public KmmResultBase SendMessagePush(int custId, string openId, string first, string keyword1, string keyword2, string remark, bool isTemplate)
        {
            // The recipient is chosen by custId and openId; isTemplate is sent unchanged as
            // IsTemplate.
            return CloudApiHelper.Post(RequestUrl.ERPMsgUrl, "SendMessagePush", new
            {
                CustId = custId,
                OpenId = openId,
                First = first,
                Keyword1 = keyword1,
                Keyword2 = keyword2,
                Remark = remark,
                IsTemplate = isTemplate
            });
        }
    }
}
