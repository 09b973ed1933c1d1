namespace JalvaRen.Middleware.Common.WebApi.Attribute
{
    /// <summary>
    /// Format of a request or response body described by <see cref="WebInvokeAttribute"/>.
    /// </summary>
    public enum WebMessageFormat
    {
        Xml = 0,
        Json = 1
    }
}
