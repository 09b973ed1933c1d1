/*
 * Fetches member details through a stored procedure chosen by product code and returns the
 * procedure's two output values through obj. Create picks the class to use, and the subclass
 * changes only the procedure name.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA.GetVipDetail
{
    /// <summary>
    /// 会员详情查询。预订版(产品22)用 ss_pr_get_vip_detail_yd，其余用 ss_pr_get_vip_detail；
    /// obj[0]为过程的@ret，obj[1]为@msg
    /// </summary>
    public class AbsGetVipDetailDI
    {
        public static AbsGetVipDetailDI Create()
        {
            // Current and SystemSetModel are read without null checks, so the configuration must
            // be loaded before Create is called.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "22":
                    return new GetVipDetailYDDI();
                default:
                    return new AbsGetVipDetailDI();
            }
        }

        protected virtual string Procedure
        {
            get { return "ss_pr_get_vip_detail"; }
        }

        public virtual ReturnModel<SsPrGetVipDetail> GetVipDetail(string vip_no, out object[] obj)
        {
            // obj is always replaced by a fresh two-slot array, so any array the caller held
            // before is not reused.
            obj = new object[2];
            // @ret is declared before @msg, matching obj[0] and obj[1] as documented on the class.
            DbPars[] pars = { PdaSql.Str("@vip_no", vip_no, 50), PdaSql.Out("@ret"), PdaSql.Out("@msg") };
            return DBHelper.Instance.GetRM<SsPrGetVipDetail>(Procedure, pars, ref obj, DbModelType.SqlServer);
        }
    }

    /// <summary>
    /// 预订版的会员详情
    /// </summary>
    public class GetVipDetailYDDI : AbsGetVipDetailDI
    {
        protected override string Procedure
        {
            get { return "ss_pr_get_vip_detail_yd"; }
        }
    }
}
