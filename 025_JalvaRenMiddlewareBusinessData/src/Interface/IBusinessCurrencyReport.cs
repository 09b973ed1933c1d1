using JalvaRen.Middleware.Model.Data.CurrencyReport;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 数据魔方汇总记录
    /// </summary>
    public interface IBusinessCurrencyReport
    {
        List<SummaryRecord> GetSummaryRecordList();

        KmmResult<string> SetSummaryRecord(SummaryRecordM record);
    }
}
