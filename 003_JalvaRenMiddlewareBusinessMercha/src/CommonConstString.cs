namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// Status strings the item entry points compare and return.
    /// </summary>
    public static class CommonConstString
    {
        /// <summary>
        /// System error: the StatusNo ("-9") that DBHelper.ResultException and the failed calls set.
        /// </summary>
        public const string Error_Desc_SystemError_N9 = "-9";
    }
}
