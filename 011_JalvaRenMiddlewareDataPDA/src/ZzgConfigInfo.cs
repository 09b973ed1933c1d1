/*
 * Reads and writes the self-checkout settings tables, plus store, cashier and register lookups,
 * using inline SQL against SQL Server. Every public method first gets a fresh helper from Db, so a
 * non-blank dbConfig redirects only that call. List readers turn a null Data into an empty list.
 * The two paged readers run a count query and then a row_number window query on the same helper.
 * The bool writers report only the helper's Success flag, while SetSysConfigById returns nothing.
 */
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 自助购(自助收银)的本地设置：收银员、收银机号、支付门店、系统参数(zzg_t_sys_config)与购物袋商品(zzg_t_bags_item_info)。
    /// dbConfig为连接串，为空时用默认连接。
    /// </summary>
    public class ZzgConfigInfo
    {
        /// <summary>
        /// Builds a new helper on each call, so a connection string set here never carries over to
        /// other calls. A null, empty or whitespace dbConfig keeps the helper's default connection.
        /// </summary>
        private static DBHelper Db(string dbConfig)
        {
            var db = DBHelper.Create();
            if (!string.IsNullOrWhiteSpace(dbConfig))
            {
                db.ReConnStr = dbConfig;
            }
            return db;
        }

        public List<PdaCashierModel> GetPdaCashier(string branchNo, string dbConfig)
        {
            // Each column is selected twice under snake_case and PascalCase aliases, so the
            // model's properties of either spelling get filled from one query.
            return Db(dbConfig).GetRMList<PdaCashierModel>(ProcessRMType.SQL,
                "select oper_id as cashier_no, oper_name as cashier_name, oper_id as CashierNo, oper_name as CashierName from sa_t_operator where branch_no=@branch_no",
                new[] { PdaSql.Str("@branch_no", branchNo, 50) }, DbModelType.SqlServer, "").Data ?? new List<PdaCashierModel>();
        }

        public List<PdaPosCodeModel> GetPosCode(string branchNo, string dbConfig)
        {
            return Db(dbConfig).GetRMList<PdaPosCodeModel>(ProcessRMType.SQL,
                "select cash_no, cash_no as CachNo from pos_t_cash where branch_no=@branch_no",
                new[] { PdaSql.Str("@branch_no", branchNo, 50) }, DbModelType.SqlServer, "").Data ?? new List<PdaPosCodeModel>();
        }

        /// <summary>
        /// 按名称查找门店并分页(currentPage从1开始)；totalSize为符合条件的门店总数
        /// </summary>
        public List<ZzgZfBranchInfo> GetZzgZfBranchInfo(string branchName, int pageSize, int currentPage, string dbConfig, ref int totalSize)
        {
            var db = Db(dbConfig);
            // A null branchName becomes "%%", which matches every row whose branch_name is not
            // null.
            DbPars[] pars = { PdaSql.Str("@branch_name", "%" + (branchName ?? "") + "%") };
            int total;
            // If the count cannot be parsed, total stays 0 and totalSize reports 0, but the page
            // query below still runs.
            int.TryParse(db.GetModelStr(ProcessRMType.SQL, "select count(1) from bi_t_branch_info where branch_name like @branch_name", pars, DbModelType.SqlServer), out total);
            totalSize = total;
            string sql = "select branch_no, branch_name, branch_no as d_branchno from (select row_number() over(order by branch_no) as rn, * from bi_t_branch_info where branch_name like @branch_name) t where rn between @from and @to";
            // Gives the 1-based first row number. For currentPage 3 and pageSize 20, from is
            // 2*20+1=41 and to is 60. A currentPage below 1 is treated as page 1.
            int from = (currentPage < 1 ? 0 : currentPage - 1) * pageSize + 1;
            return db.GetRMList<ZzgZfBranchInfo>(ProcessRMType.SQL, sql,
                new[] { PdaSql.Str("@branch_name", "%" + (branchName ?? "") + "%"), PdaSql.Int("@from", from), PdaSql.Int("@to", from + pageSize - 1) }, DbModelType.SqlServer, "").Data
                   ?? new List<ZzgZfBranchInfo>();
        }

        /// <summary>
        /// 参数id的值(门店级)；没有时为空列表
        /// </summary>
        public List<ZzgSysConfigInfo> GetSysConfigById(string dbConfig, string id, int custId, string branchId)
        {
            return Db(dbConfig).GetRMList<ZzgSysConfigInfo>(ProcessRMType.SQL,
                "select id as Id, name as Name, value as Value from zzg_t_sys_config where id=@id and cust_id=@cust_id and branch_no=@branch_no",
                new[] { PdaSql.Str("@id", id, 50), PdaSql.Int("@cust_id", custId), PdaSql.Str("@branch_no", branchId, 50) }, DbModelType.SqlServer, "").Data ?? new List<ZzgSysConfigInfo>();
        }

        /// <summary>
        /// 设置参数值：已有则更新，没有则新增
        /// </summary>
        public void SetSysConfigById(string dbConfig, string id, string value, int custId, string branchId)
        {
            DbPars[] pars = { PdaSql.Str("@id", id, 50), PdaSql.Str("@value", value, 500), PdaSql.Int("@cust_id", custId), PdaSql.Str("@branch_no", branchId, 50) };
            // The exists check, update and insert run as one SQL batch, keyed on id, cust_id and
            // branch_no together. A new row gets an empty name.
            Db(dbConfig).ProcessRM(ProcessRMType.SQL,
                "if exists(select 1 from zzg_t_sys_config where id=@id and cust_id=@cust_id and branch_no=@branch_no) update zzg_t_sys_config set value=@value where id=@id and cust_id=@cust_id and branch_no=@branch_no else insert into zzg_t_sys_config(id,name,value,cust_id,branch_no) values(@id,'',@value,@cust_id,@branch_no)",
                pars, DbModelType.SqlServer);
        }

        public bool AddBagsiteminfoByDb(string dbConfig, bagsiteminfo info)
        {
            // Each entry must equal a parameter name from RequestPars without its first character,
            // because the filter below compares on Substring(1).
            string[] cols = { "ItemSubNo", "ItemName", "Price", "ItemNo", "ItemSize", "UnitNo", "BranchNo", "CustId" };
            var pars = PdaSql.RequestPars(info).Where(p => cols.Contains(p.ParameterName.Substring(1))).ToArray();
            var rm = Db(dbConfig).ProcessRM(ProcessRMType.SQL, PdaSql.InsertSql("zzg_t_bags_item_info", cols), pars, DbModelType.SqlServer);
            // A null result or a false Success both give false.
            return rm != null && rm.Success;
        }

        /// <summary>
        /// 门店的购物袋商品(分页，PageNum从1开始)
        /// </summary>
        public BagsiteminfoResponse QueryBagsiteminfoByDb(string dbConfig, QueryBagsiteminfoRequest request)
        {
            var db = Db(dbConfig);
            DbPars[] where = { PdaSql.Int("@CustId", request.CustId), PdaSql.Str("@BranchNo", request.BranchNo, 50) };
            int total;
            int.TryParse(db.GetModelStr(ProcessRMType.SQL, "select count(1) from zzg_t_bags_item_info where CustId=@CustId and BranchNo=@BranchNo", where, DbModelType.SqlServer), out total);
            // The cast to long comes before the multiplication, so PageNum and PageSize are
            // multiplied as long values. For PageNum 2 and PageSize 10, from is 11 and to is 20.
            // request must not be null, because it is read directly.
            long from = (long)(request.PageNum < 1 ? 0 : request.PageNum - 1) * request.PageSize + 1;
            long to = from + request.PageSize - 1;
            var list = db.GetRMList<bagsiteminfo>(ProcessRMType.SQL,
                "select * from (select row_number() over(order by Id) as rn, * from zzg_t_bags_item_info where CustId=@CustId and BranchNo=@BranchNo) t where rn between @from and @to",
                new[] { PdaSql.Int("@CustId", request.CustId), PdaSql.Str("@BranchNo", request.BranchNo, 50),
                        new DbPars { SqlDbType = System.Data.SqlDbType.BigInt, ParameterName = "@from", Value = from },
                        new DbPars { SqlDbType = System.Data.SqlDbType.BigInt, ParameterName = "@to", Value = to } }, DbModelType.SqlServer, "").Data;
            // AllCount is the full matching count, not the size of this page. It stays 0 if the
            // count text cannot be parsed.
            return new BagsiteminfoResponse { AllCount = total, BagsiteminfoList = list ?? new List<bagsiteminfo>() };
        }

        public bool DeleteBagsiteminfoByDb(string dbConfig, int id)
        {
            // Deletes by Id alone, without checking CustId or BranchNo, and returns true only when
            // the helper reports Success.
            var rm = Db(dbConfig).ProcessRM(ProcessRMType.SQL, "delete from zzg_t_bags_item_info where Id=@Id", new[] { PdaSql.Int("@Id", id) }, DbModelType.SqlServer);
            return rm != null && rm.Success;
        }
    }
}
