namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// 门店通道：日志、缓存对象以 Channel（"custId#branchNo"）区分
    /// </summary>
    public class SysLogChannel
    {
        public int custId { get; private set; }
        public string branchNo { get; private set; }
        public string productCode { get; private set; }

        public string Channel { get { return custId + "#" + branchNo; } }

        public static SysLogChannel GetInstrance(int custId, string branchNo, string productCode)
        {
            return new SysLogChannel { custId = custId, branchNo = branchNo, productCode = productCode };
        }

        public override string ToString()
        {
            return Channel;
        }
    }
}
