namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// DES加解密：即EncryptHelper2的Encrypt/Decrypt(日志加密用)
    /// </summary>
    public class DESEncrypt : EncryptHelper2
    {
    }
}
