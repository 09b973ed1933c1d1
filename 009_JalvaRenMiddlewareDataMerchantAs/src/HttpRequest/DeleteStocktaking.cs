namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 卷盘盘点 删除盘点单：盘点单写入本店后，删除总部暂存的那一份
    /// </summary>
    public class DeleteStocktaking : AbsHttpRequestDI
    {
    }
}
