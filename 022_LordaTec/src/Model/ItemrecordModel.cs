/*
 * Plain holder for one priced quantity segment; it only carries values and has no logic or
 * notification.
 */
namespace LordaTec.Model
{
    /// <summary>
    /// 取价结果：一段数量及其价格和所享促销单号
    /// </summary>
    public class ItemrecordModel
    {
        public double ItemPrice { get; set; }
        public double ItemQuantity { get; set; }
        public double PromotionIntegral { get; set; }
        public string PromotionSheetId { get; set; }
        public string AllPromotionSheetId { get; set; }
    }
}
