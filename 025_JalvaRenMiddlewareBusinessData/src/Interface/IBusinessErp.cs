using JalvaRen.Middleware.Model.Data.Erp;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// ERP 消息推送(微信模板消息)
    /// </summary>
    public interface IBusinessErp
    {
        List<Msgtotemp> GetMsgtotempList();

        bool DeleteMsgtotemp(decimal msgId);

        KmmResultBase SendMessagePush(int custId, string openId, string first, string keyword1, string keyword2, string remark, bool isTemplate);
    }
}
