namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Carries four string settings with the same meaning as MaPrGetZbDbsetResp, but under
    /// PascalCase property names. The two types are not interchangeable by name.
    /// </summary>
    public class MaPrGetZbDbsetResp2
    {
        /// <summary>
        /// PosHq00
        /// </summary>
        public string PosHq00 { get; set; }

        /// <summary>
        /// PosHqdb
        /// </summary>
        public string PosHqdb { get; set; }

        /// <summary>
        /// PosHqip
        /// </summary>
        public string PosHqip { get; set; }

        /// <summary>
        /// PosHqport
        /// </summary>
        public string PosHqport { get; set; }
    }
}
