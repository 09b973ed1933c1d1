/*
 * Returns the basic setup a self-service purchase needs: branch code and name, customer id, PDA
 * product code, merchant and POS ids, and the logo.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    public class SelfBuyBasicNecessaryInfoResponse
    {

        /// <summary>
        /// 客户上线的新编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// An int here, while the ERP startup response carries CustId as a string.
        /// </summary>
        public int CustId { get; set; }
        public string ProductCodeForPDA { get; set; }
        /// <summary>
        /// 微信商户ID
        /// </summary>
        public string MchId { get; set; }
        /// <summary>
        /// Pos标识
        /// </summary>
        public string PosId { get; set; }
        public string BranchName { get; set; }
        public string CustLogo { get; set; }
        /// <summary>
        /// Unlike its neighbours, this name starts in lower case.
        /// </summary>
        public string productIdExt { get; set; }



    }
}
