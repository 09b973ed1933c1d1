/*
 * Holds one system variable as strings: its ID, name, value, change marker and description, plus
 * version flag, flag and scope fields. The first five pass straight through private backing
 * fields, and nothing validates or converts them.
 */
namespace JalvaRen.Middleware.Model.Data.Promotion
{
	public class SystemSetting
	{
		#region Model
		private string _sys_var_id;
		private string _sys_var_name;
		private string _sys_var_value;
		private string _is_changed;
		private string _sys_var_desc;
		public string sys_var_id
		{
			set{ _sys_var_id=value;}
			get{return _sys_var_id;}
		}
		public string sys_var_name
		{
			set{ _sys_var_name=value;}
			get{return _sys_var_name;}
		}
		public string sys_var_value
		{
			set{ _sys_var_value=value;}
			get{return _sys_var_value;}
		}
		public string is_changed
		{
			set{ _is_changed=value;}
			get{return _is_changed;}
		}
		public string sys_var_desc
		{
			set{ _sys_var_desc=value;}
			get{return _sys_var_desc;}
		}
        public string sys_ver_flag { get; set; }
        public string km_sysflag { get; set; }
        public string var_scope { get; set; }
		#endregion Model

	}
}
