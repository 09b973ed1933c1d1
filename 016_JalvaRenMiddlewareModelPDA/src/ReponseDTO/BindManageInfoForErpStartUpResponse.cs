/*
 * Carries a customer id and a parameter string, both as plain strings, used at ERP startup.
 */
namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    /// <summary>
    /// 提供商店编号以及上次最大的刷新时间 就可以返回绑定的的商店信息
    /// </summary>
    public class BindManageInfoForErpStartUpResponse
    {
        public string CustId { get; set; }
        public string Parm { get; set; }
    }
}
