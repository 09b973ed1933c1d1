/*
 * Request to insert an operator role, identified by id, number and name, together with a list of
 * per-function settings.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class InsertOperRolesReq : BaseReq
    {
        public string RoleId { get; set; }
        public string RoleNo { get; set; }
        public string RoleName { get; set; }
        public List<InsertOperRolesListReq> Details { get; set; }
    }

    /// <summary>
    /// One Details entry, pairing an FFuncId with its FValue. Both are strings, so the value's
    /// format is not constrained here.
    /// </summary>
    public class InsertOperRolesListReq
    {
        public string FFuncId { get; set; }
        public string FValue { get; set; }
    }
}
