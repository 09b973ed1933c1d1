namespace JalvaRen.Middleware.Common.WebApi.Attribute
{
    /// <summary>
    /// Whether the parameters and result described by <see cref="WebInvokeAttribute"/> are sent
    /// bare or wrapped in an element named after them.
    /// </summary>
    public enum WebMessageBodyStyle
    {
        Bare = 0,
        Wrapped = 1,
        WrappedRequest = 2,
        WrappedResponse = 3
    }
}
