/*
 * Ties a customer id and branch id to a list of custbranchmac entries, which stays null until a
 * list is assigned.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class SetCustBranchModel
    {
        public int CustId { get; set; }
        public string BranchId { get; set; }

        public List<custbranchmac> CustBranchMac { get; set; }
    }
}
