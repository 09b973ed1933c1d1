/*
 * Plain reply of the SayHello test: a name, an age and a message, with no logic.
 */
namespace JalvaRen.Middleware.Model.Data.WCF
{
    /// <summary>
    /// SayHello 通道测试的应答
    /// </summary>
    public class SayHelloResult
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public string Message { get; set; }
    }
}
