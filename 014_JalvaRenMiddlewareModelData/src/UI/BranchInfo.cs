/*
 * Holds one registered store's details as plain get/set properties with no logic: customer id,
 * store id and name, type, contact data, organisation number, serial and channel values,
 * coordinates, city, province and a sync flag. It is the BranchInfo half of CustBranchInfo.
 */
namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 登记的门店信息
    /// </summary>
    public class BranchInfo
    {
        public int CustId { get; set; }

        public string BranchId { get; set; }

        public string BranchName { get; set; }

        public string BranchType { get; set; }

        public string ContactPhone { get; set; }

        public string BranchAddress { get; set; }

        public string BranchDescription { get; set; }

        public string OrganNo { get; set; }

        /// <summary>
        /// 门店序列号
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// 渠道值(总部库同步的分店为门店号)
        /// </summary>
        public string ChannelValue { get; set; }

        /// <summary>
        /// 百度坐标(bd09ll)
        /// </summary>
        public decimal Longitude { get; set; }

        public decimal Latitude { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        /// <summary>
        /// 同步状态，1 为已同步
        /// </summary>
        public int SynStatus { get; set; }
    }
}
