/*
 * Item row keyed by a long Id, with barcode, name, price, size, unit, customer and branch. It
 * parallels bagsiteminfo, which uses an int Id and BranchNo in place of BranchId.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    public class JalvaRenTBagsiteminfo
    {
        public string ItemSubNo { get; set; }//商品条码
        public string ItemName { get; set; }//商品名称
        public Decimal Price { get; set; }//商品单价
        public long Id { get; set; }
        public string ItemNo { get; set; }

        public string ItemSize { set; get; }

        public string UnitNo { set; get; }

        public int CustId { get; set; }

        public string BranchId { get; set; }
    }
}
