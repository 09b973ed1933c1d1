namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 加解密帮助类EncryptHelper2的另一个名称(EnMD5、Encrypt/Decrypt、DeBase64String等)
    /// </summary>
    public class DEncrypt : EncryptHelper2
    {
    }
}
