/*
 * Item row used as the element of the list in BagsiteminfoResponse, holding barcode, name, price,
 * item number, size, unit, branch, customer and an int Id.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    public class bagsiteminfo
    {
        public string ItemSubNo { get; set; }
        public string ItemName { get; set; }
        public decimal Price { get; set; }
        public string ItemNo { get; set; }
        public string ItemSize { set; get; }

        public string UnitNo { set; get; }

        public string BranchNo { get; set; }
        public int CustId { get; set; }
        public int Id { get; set; }
    }
}
