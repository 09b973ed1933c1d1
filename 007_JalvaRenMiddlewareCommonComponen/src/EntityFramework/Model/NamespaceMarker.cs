namespace JalvaRen.Middleware.Common.Component.EntityFramework.Model
{
    /// <summary>
    /// 命名空间标记：树中有文件引用本命名空间，但没有使用其中的任何类型；
    /// 此类只为让这些引用能编译，不含成员。
    /// </summary>
    public static class NamespaceMarker
    {
    }
}
