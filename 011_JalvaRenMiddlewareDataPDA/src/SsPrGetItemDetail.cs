/*
 * Looks up a single item record for a branch, item sub-number and VIP number, returning one model
 * through DBHelper.Instance.GetRM rather than a list. Both methods build the same three parameters
 * from the request and differ only in the name they pass: ss_pr_get_item_detail or
 * dwt_pr_get_item_detail.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
    public class SsPrGetItemDetail
    {
        /// <summary>
        /// req must not be null, since its properties are read directly; each blank or whitespace
        /// field is sent as an empty string.
        /// </summary>
        public ReturnModel<Model.PDA.SsPrGetItemDetail> GetZiZhuShouYingSaoMaoGou(SsPrGetItemDetailRequest req)
        {
            var pars = new DbPars[] {
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@branch_no",Value=string.IsNullOrWhiteSpace(req.BranchNo)?"": req.BranchNo},
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@item_subno",Value=string.IsNullOrWhiteSpace(req.ItemSubNo)?"":req.ItemSubNo},
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@vip_no",Value=string.IsNullOrWhiteSpace(req.Vip_No)?"":req.Vip_No},
            };
            return DBHelper.Instance.GetRM<Model.PDA.SsPrGetItemDetail>("ss_pr_get_item_detail", pars);
        }

        /// <summary>
        /// Same parameters and blank handling as GetZiZhuShouYingSaoMaoGou, but passed to
        /// dwt_pr_get_item_detail, so the two lookups can return different values for the same
        /// request.
        /// </summary>
        public ReturnModel<Model.PDA.SsPrGetItemDetail> GetLingShouKaiDanPrice(SsPrGetItemDetailRequest req)
        {
            var pars = new DbPars[] {
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@branch_no",Value=string.IsNullOrWhiteSpace(req.BranchNo)?"": req.BranchNo},
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@item_subno",Value=string.IsNullOrWhiteSpace(req.ItemSubNo)?"":req.ItemSubNo},
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@vip_no",Value=string.IsNullOrWhiteSpace(req.Vip_No)?"":req.Vip_No},
            };
            return DBHelper.Instance.GetRM<Model.PDA.SsPrGetItemDetail>("dwt_pr_get_item_detail", pars);
        }
    }
}
