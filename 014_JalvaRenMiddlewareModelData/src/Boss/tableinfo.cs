/*
 * Holds one table row as plain properties over private fields: ids, branch, table and floor
 * numbers and names, a seat count and an Enabled flag.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class tableinfo
	{
        /// <summary>
        /// _flowid is a long while _custid is an int.
        /// </summary>
        private long _flowid;
        private int _custid;
        private string _branchno;
        private string _tableno;
        private string _tablename;
        private string _floorno;
        private string _floorname;
        /// <summary>
        /// _seatenum is an int that is 0 until set, and it accepts negative values because no
        /// setter checks its range.
        /// </summary>
        private int _seatenum;
        /// <summary>
        /// _enabled defaults to false, so a new instance reads as disabled until Enabled is set to
        /// true.
        /// </summary>
        private bool _enabled;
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
        public string BranchNo
        {
            get { return _branchno; }
            set { _branchno = value; }
        }
        public string TableNo
        {
            get { return _tableno; }
            set { _tableno = value; }
        }
        public string TableName
        {
            get { return _tablename; }
            set { _tablename = value; }
        }
        /// <summary>
        /// FloorNo and FloorName are stored independently of TableNo, so nothing here ties a table
        /// to its floor.
        /// </summary>
        public string FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }
        public string FloorName
        {
            get { return _floorname; }
            set { _floorname = value; }
        }
        public int SeateNum
        {
            get { return _seatenum; }
            set { _seatenum = value; }
        }
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }
}
