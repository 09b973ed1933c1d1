/*
 * Generic cloud reply; IsOk compares code exactly, so "0000 " or null is not success.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 云端接口的统一返回：code "0000" 为成功
    /// </summary>
    public class KmmResult<T>
    {
        public string code { get; set; }
        public string msg { get; set; }
        public T data { get; set; }
        public bool IsOk { get { return code == "0000"; } }
    }
}
