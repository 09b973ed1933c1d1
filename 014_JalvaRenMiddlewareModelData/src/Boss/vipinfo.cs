/*
 * Holds one vipinfo record as plain properties over private fields: ids, card type, status, card
 * password, name, mobile, two point totals, card balance, a send time and branch. Points and
 * balance are decimals stored as given, and nothing is computed from them.
 */
using System;
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class vipinfo
	{
        /// <summary>
        /// _flowid is a long while _custid is an int.
        /// </summary>
        private long _flowid;
        private int _custid;
        /// <summary>
        /// _vipno and _vipidno are distinct strings, and nothing links them.
        /// </summary>
        private string _vipno;
        private string _vipidno;
        private string _cardtypeno;
        private string _status;
        /// <summary>
        /// _cardpwd holds whatever string is assigned; its setter does not change the value.
        /// </summary>
        private string _cardpwd;
        private string _vipname;
        private string _mobile;
        /// <summary>
        /// _vipintegral and _totalintegral are separate decimals; TotalIntegral is not summed from
        /// VipIntegral here.
        /// </summary>
        private decimal _vipintegral;
        private decimal _totalintegral;
        /// <summary>
        /// _cardbalance defaults to 0 and accepts negative values.
        /// </summary>
        private decimal _cardbalance;
        /// <summary>
        /// _sendtime is a DateTime that cannot be null, so it reads DateTime.MinValue until set.
        /// </summary>
        private DateTime _sendtime;
        /// <summary>
        /// _branchno is a string that backs BranchNo and reads null until assigned.
        /// </summary>
        private string _branchno;
        /// <summary>
        /// 主键
        /// </summary>
        public long FlowId
        {
            get { return _flowid; }
            set { _flowid = value; }
        }
        public int CustId
        {
            get { return _custid; }
            set { _custid = value; }
        }
        public string VipNo
        {
            get { return _vipno; }
            set { _vipno = value; }
        }
        public string VipIdNo
        {
            get { return _vipidno; }
            set { _vipidno = value; }
        }
        public string CardTypeNo
        {
            get { return _cardtypeno; }
            set { _cardtypeno = value; }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string CardPwd
        {
            get { return _cardpwd; }
            set { _cardpwd = value; }
        }
        public string VipName
        {
            get { return _vipname; }
            set { _vipname = value; }
        }
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        public decimal VipIntegral
        {
            get { return _vipintegral; }
            set { _vipintegral = value; }
        }
        public decimal TotalIntegral
        {
            get { return _totalintegral; }
            set { _totalintegral = value; }
        }
        public decimal CardBalance
        {
            get { return _cardbalance; }
            set { _cardbalance = value; }
        }
        public DateTime SendTime
        {
            get { return _sendtime; }
            set { _sendtime = value; }
        }
        public string BranchNo
        {
            get { return _branchno; }
            set { _branchno = value; }
        }
    }
}
