/*
 * Reads item-supplier data for a branch through stored procedures. Each method builds a small
 * parameter array and passes it, with a procedure name, to the shared DBHelper instance. There are
 * pda_ and dwt_ pairs of count and list methods, plus a tris_ list, and within a kind they differ
 * only in the procedure they name. Counts return the helper's string result, while lists are
 * mapped to Model.PDA.ItemSup rows, and nothing is kept between calls.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// ItemSup does not derive from SuperDAl, so it offers no Delete.
    /// </summary>
    public class ItemSup
    {
        public ReturnModel<string> GetCount(string branch_no)
        {

            // A null or whitespace branch_no is sent as an empty string, so the procedure always
            // gets a non-null value.
            DbPars[] paras = new DbPars[]
            {
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@branch_no",Value= string.IsNullOrWhiteSpace(branch_no)?"":branch_no }
            };
            return DBHelper.Instance.Query(ProcessRMType.SqlStore, "pda_pr_get_item_sup_cnt", paras);
        }

        public ReturnModel<string> GetForDwtCount(string branch_no)
        {

            DbPars[] paras = new DbPars[]
            {
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@branch_no",Value= string.IsNullOrWhiteSpace(branch_no)?"":branch_no }
            };
            return DBHelper.Instance.Query(ProcessRMType.SqlStore, "dwt_pr_get_item_sup_cnt", paras);
        }

        /// <summary>
        /// The row type is written Model.PDA.ItemSup because, inside this class, the bare name
        /// ItemSup would resolve to this data class itself rather than to the row model.
        /// </summary>
        public ReturnModel<List<Model.PDA.ItemSup>> GetList(ItemSupRequest req)
        {

            // The request property itemno is bound to the procedure parameter @item_no, and blank
            // values of either field become empty strings.
            DbPars[] paras = new DbPars[]
            {
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@branch_no",Value= string.IsNullOrWhiteSpace(req.branch_no)?"":req.branch_no },
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@item_no",Value= string.IsNullOrWhiteSpace(req.itemno)?"":req.itemno }

            };
            return DBHelper.Instance.GetRMList<Model.PDA.ItemSup>(ProcessRMType.SqlStore, "pda_pr_get_item_sup_ext", paras);


        }

        /// <summary>
        /// GetForDwtList builds the same two parameters from the same request as GetList and names
        /// the dwt_ procedure instead.
        /// </summary>
        public ReturnModel<List<Model.PDA.ItemSup>> GetForDwtList(ItemSupRequest req)
        {

            DbPars[] paras = new DbPars[]
            {
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@branch_no",Value= string.IsNullOrWhiteSpace(req.branch_no)?"":req.branch_no },
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@item_no",Value= string.IsNullOrWhiteSpace(req.itemno)?"":req.itemno }

            };
            return DBHelper.Instance.GetRMList<Model.PDA.ItemSup>(ProcessRMType.SqlStore, "dwt_pr_get_item_sup_ext", paras);
        }

        /// <summary>
        /// Same mapping as GetList, against the tris_ procedure (Tris back office).
        /// </summary>
        public ReturnModel<List<Model.PDA.ItemSup>> GetTrisList(ItemSupRequest req)
        {
            DbPars[] paras = new DbPars[]
            {
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@branch_no",Value= string.IsNullOrWhiteSpace(req.branch_no)?"":req.branch_no },
                new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@item_no",Value= string.IsNullOrWhiteSpace(req.itemno)?"":req.itemno }
            };
            return DBHelper.Instance.GetRMList<Model.PDA.ItemSup>(ProcessRMType.SqlStore, "tris_pr_get_item_sup_ext", paras);
        }
    }
}
