namespace JalvaRen.Middleware.Common.Imp.Sys.DB
{
    /// <summary>
    /// 按连接串访问的数据库类(产品15的客户库)：连接串由CreateXWZXDBHelper/CreateDBHelper赋值
    /// </summary>
    public class XWZXDBHelper : AbsHelper
    {
    }
}
