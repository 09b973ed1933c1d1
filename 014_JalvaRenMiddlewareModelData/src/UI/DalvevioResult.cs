namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 云商接口的统一返回：code "0000" 为成功，data 为数据（可当作 KmmResult 使用）
    /// </summary>
    public class DalvevioResult<T> : KmmResult<T>
    {
    }
}
