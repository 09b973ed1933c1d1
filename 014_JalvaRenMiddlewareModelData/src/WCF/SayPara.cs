/*
 * Parameters for the SayHello test: a user name and an age.
 */
namespace JalvaRen.Middleware.Model.Data.WCF
{
    /// <summary>
    /// SayHello 通道测试的参数
    /// </summary>
    public class SayPara
    {
        public string UserName { get; set; }
        public int Age { get; set; }
    }
}
