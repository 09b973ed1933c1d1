/*
 * Reads summary progress records from the business database through the currency-report data layer
 * and posts single records to the cloud SummaryRecordSync endpoint; the two methods do not call
 * each other.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.CurrencyReport;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 数据魔方：汇总进度在业务库，上传到 SummaryRecordSync
    /// </summary>
    public class BusinessCurrencyReportImp : IBusinessCurrencyReport
    {
        public List<SummaryRecord> GetSummaryRecordList()
        {
            return DataFactory.CreateDataCurrencyReport().GetSummaryRecordList();
        }

        public KmmResult<string> SetSummaryRecord(SummaryRecordM record)
        {
            return CloudApiHelper.Post<string>(RequestUrl.SummaryRecordSync, "SetSummaryRecord", record);
        }
    }
}
