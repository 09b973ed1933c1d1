namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// Record count reported with a successful promotion-price reply: one priced basket.
    /// </summary>
    public static class ResultStatus
    {
        public const int SUCESS = 1;
    }
}
