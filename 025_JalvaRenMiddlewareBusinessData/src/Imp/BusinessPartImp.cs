/*
 * Two part calls go straight to the data layer: the list of registered parts and the record for a
 * flowId and customer id. The customer group list for a group serial number is fetched from the
 * cloud ClientSync endpoint and returned as its KmmResult.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 分库：本机登记的分库在数据层，客户(服务器组)列表在云端
    /// </summary>
    public class BusinessPartImp : IBusinessPart
    {
        public List<DataPartModel> GetDataPartList()
        {
            return DataFactory.CreateDataPart().GetDataPartList();
        }

        public void SetDataPartRecord(int flowId, string custId)
        {
            DataFactory.CreateDataPart().SetDataPartRecord(flowId, custId);
        }

        public KmmResult<List<custgroupinfo>> GetCustGroupList(string groupSerialNo)
        {
            return CloudApiHelper.Post<List<custgroupinfo>>(RequestUrl.ClientSync, "GetCustGroupList", new { GroupSerialNo = groupSerialNo });
        }
    }
}
