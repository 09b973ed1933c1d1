/*
 * Carries mobile, branch, date range, item, item class, data type and page index, every one a
 * string, so dates and page numbers arrive as text.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class YsProduceParamModel
    {
        public string Mobile { get; set; }
        public string BranchNo { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string ItemNo { get; set; }
        public string ItemclsNo { get; set; }
        public string DataType { get; set; }
        public string PageIndex { get; set; }
    }
}
