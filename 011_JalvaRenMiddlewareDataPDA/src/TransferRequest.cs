/*
 * Handles transfer-request sheets. Two methods insert a master row and a detail row into the
 * co_t_transferrequest_*_add tables with parameterized INSERT statements. One method runs
 * pda_pr_insert_transferrequest for a sheet number, and two more read master and detail lists for
 * an approve date and branch through stored procedures. All work goes through the shared DBHelper
 * instance, and each method is a separate call whose order is left to the caller. Delete from
 * SuperDAl is also available.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.PDA
{
    public class TransferRequest : SuperDAl
    {
        /// <summary>
        /// Process sends only the sheet number, with null or whitespace sent as an empty string,
        /// and returns the procedure's result unchanged.
        /// </summary>
        public ReturnModel<string> Process(string sheet_no)
        {

            DbPars[] paras = new DbPars[]
            {
                    new DbPars {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName ="@sheet_no",Value= string.IsNullOrWhiteSpace(sheet_no)?"":sheet_no }
            };
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, "pda_pr_insert_transferrequest", paras);


        }
        /// <summary>
        /// The parameter type is spelled out in full because Model.PDA and Model.PDA.RequestDTO are
        /// both imported and each holds a TransferRequestMaster, so the bare name would be
        /// ambiguous.
        /// </summary>
        public ReturnModel<string> InsertTransferMaster(Model.PDA.RequestDTO.TransferRequestMaster req)
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("insert into co_t_transferrequest_master_add(sheet_no,in_branch_no,out_branch_no,oper_id,oper_date,total_amt,up_flag,approve_flag)");
            sql.Append(" values (");
            // The \r\n and spaces inside the string only add whitespace to the statement. The
            // eight placeholders pair by position with the eight columns above.
            sql.Append("@sheet_no,@in_branch_no,@out_branch_no,\r\n                      @oper_id,@oper_date,@total_amt,@up_flag,@approve_flag)");
            // Strings that are null or whitespace become empty strings. oper_date is bound as
            // VarChar text rather than a date, and total_amt and up_flag pass through unchanged as
            // decimals.
            DbPars[] paras = new DbPars[]
            {
                    new DbPars {SqlDbType = SqlDbType.VarChar,  Size=50,ParameterName ="@sheet_no",Value= string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no },
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,  ParameterName ="@in_branch_no",Value= string.IsNullOrWhiteSpace(req.in_branch_no)?"":req.in_branch_no},
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,   ParameterName ="@out_branch_no",Value= string.IsNullOrWhiteSpace(req.out_branch_no)?"":req.out_branch_no },
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,  ParameterName ="@oper_id",Value= string.IsNullOrWhiteSpace(req.oper_id)?"":req.oper_id },
                    new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName ="@oper_date",Value= string.IsNullOrWhiteSpace(req.oper_date)?"":req.oper_date },
                    new DbPars {SqlDbType = SqlDbType.Decimal, ParameterName ="@total_amt",Value=req.total_amt},
                    new DbPars {SqlDbType = SqlDbType.Decimal, ParameterName ="@up_flag",Value=req.up_flag },
                    new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName ="@approve_flag",Value=string.IsNullOrWhiteSpace(req.approve_flag)?"":req.approve_flag },
            };
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), paras);



        }
        /// <summary>
        /// InsertTransferDetail writes one line per call, so a sheet with several lines needs one
        /// call for each, with flow_id taken from the request.
        /// </summary>
        public ReturnModel<string> InsertTransferDetail(Model.PDA.RequestDTO.TransferRequestDetail req)
        {

            StringBuilder sql = new StringBuilder();
            // The column names actural_price and actural_qty must match the table and the
            // parameter names exactly as written.
            sql.Append("insert into co_t_transferrequest_detail_add(flow_id,sheet_no,item_no,item_subno,unit_no,unit_factor,actural_price,actural_qty,sub_amt)");
            sql.Append(" values (");
            sql.Append("@flow_id,@sheet_no,@item_no,@item_subno,\r\n                      @unit_no,@unit_factor,@actural_price ,@actural_qty,@sub_amt )");
            // flow_id, unit_factor, price, quantity and sub_amt are passed unchanged as decimals.
            // The four string fields turn blank values into empty strings.
            DbPars[] paras = new DbPars[]
            {
                    new DbPars {SqlDbType = SqlDbType.Decimal,  Size=50,ParameterName ="@flow_id",Value= req.flow_id },
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,  ParameterName ="@sheet_no",Value= string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no},
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,   ParameterName ="@item_no",Value= string.IsNullOrWhiteSpace(req.item_no)?"":req.item_no },
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,  ParameterName ="@item_subno",Value= string.IsNullOrWhiteSpace(req.item_subno)?"":req.item_subno },
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,  ParameterName ="@unit_no",Value= string.IsNullOrWhiteSpace(req.unit_no)?"":req.unit_no },
                    new DbPars {SqlDbType = SqlDbType.Decimal, ParameterName ="@unit_factor",Value= req.unit_factor},
                    new DbPars {SqlDbType = SqlDbType.Decimal, ParameterName ="@actural_price",Value=req.actural_price},
                    new DbPars {SqlDbType = SqlDbType.Decimal, ParameterName ="@actural_qty",Value=req.actural_qty },
                    new DbPars {SqlDbType = SqlDbType.Decimal, ParameterName ="@sub_amt",Value=req.sub_amt },
            };
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), paras);


        }
        /// <summary>
        /// GetDetailList and GetMasterList pass approve_date as unparsed text. A blank approve_date
        /// or branch_no becomes an empty string before it reaches the procedure.
        /// </summary>
        public ReturnModel<List<Model.PDA.TransferRequestDetail>> GetDetailList(string approve_date,string branch_no)
        {
            DbPars[] paras = new DbPars[]
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName ="@approve_date",Value= string.IsNullOrWhiteSpace(approve_date)?"":approve_date },
                    new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName ="@branch_no",Value= string.IsNullOrWhiteSpace(branch_no)?"":branch_no }
            };
            // Rows are mapped to Model.PDA.TransferRequestDetail, the read model, not the
            // RequestDTO type of the same name that InsertTransferDetail takes.
            return DBHelper.Instance.GetRMList<Model.PDA.TransferRequestDetail>(ProcessRMType.SqlStore, "pda_pr_get_transferrequest_detail", paras);

        }
        public ReturnModel<List<Model.PDA.TransferRequestMaster>> GetMasterList(string approve_date,string branch_no)
        {
            DbPars[] paras = new DbPars[]
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName ="@approve_date",Value= string.IsNullOrWhiteSpace(approve_date)?"":approve_date },
                                    new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName ="@branch_no",Value= string.IsNullOrWhiteSpace(branch_no)?"":branch_no }
            };
            // Master rows map to Model.PDA.TransferRequestMaster, the read-side type, distinct
            // from the RequestDTO type used by InsertTransferMaster.
            return DBHelper.Instance.GetRMList<Model.PDA.TransferRequestMaster>(ProcessRMType.SqlStore, "pda_pr_get_transferrequest_master", paras);
        }
    }
}
