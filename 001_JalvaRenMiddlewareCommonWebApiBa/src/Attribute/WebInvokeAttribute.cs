namespace JalvaRen.Middleware.Common.WebApi.Attribute
{
    /// <summary>
    /// Marks a business method with the REST route it answers: the HTTP method, the URI template and
    /// the message formats. It only describes the operation; the service contract that hosts it
    /// carries the route WCF dispatches on.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class WebInvokeAttribute : System.Attribute
    {
        public string Method { get; set; } = "POST";

        public string UriTemplate { get; set; }

        public WebMessageFormat RequestFormat { get; set; } = WebMessageFormat.Json;

        public WebMessageFormat ResponseFormat { get; set; } = WebMessageFormat.Json;

        public WebMessageBodyStyle BodyStyle { get; set; } = WebMessageBodyStyle.Bare;
    }
}
