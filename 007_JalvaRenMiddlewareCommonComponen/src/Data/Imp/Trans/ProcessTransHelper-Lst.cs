/*
 * Splits TransResp1 requests by connection string and runs each group through
 * ProcessTransHelper.ProcessTrans1 on that connection. Groups keep the order in which their
 * connection strings first appear, and requests keep their order within a group. For example,
 * items for A, B, A give group A with the first and third items, then group B.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Common.Component.Data.Imp.Trans
{
    
    public class ProcessTransHelper2
    {

        public static ProcessTransHelper2 Create()
        {
            return new ProcessTransHelper2

            {
            };
        }
        public void ExecuteAll(List<TransResp1> reqList)
        {
            var newReqList = reqList?.GroupBy(x => x.CurrentSqlConnStr)
           .Select(x =>
             new TransResp2
             {
                 ConnStr = x.Key,

                 TransRespList = x.ToList()
             }
             )
           ?.ToList();

            if (newReqList != null && newReqList.Count > 0)
            {
                foreach (var connStrReq in newReqList)
                {
                    // Groups with a blank connection string are skipped. An exception from one
                    // group stops the groups that follow it.
                    if (!string.IsNullOrWhiteSpace(connStrReq?.ConnStr))
                    {
                        if (connStrReq?.TransRespList != null && connStrReq.TransRespList.Count > 0)
                        {
                            ProcessTransHelper.Create(connStrReq?.ConnStr)
                                .ProcessTrans1(connStrReq?.TransRespList?.Cast<TransResp>().ToList());
                        }
                    }
                }

            }

        }

    }

    public class TransResp2
    {
        public string ConnStr { get; set; }
        public List<TransResp1> TransRespList { get; set; }
    }
}
