namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 产品分类（ErpItemSet.json 的 ProductItemType）：0 餐饮，1 零售，2 专卖
    /// </summary>
    public enum ProductItemCategoryEnum
    {
        Retail = 1,
        Catering = 0,
        SpecSale = 2,
    }
}
