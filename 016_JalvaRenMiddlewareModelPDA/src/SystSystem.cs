/*
 * One sys_t_system row; every property is virtual, so a subclass can override how a value is read
 * or stored.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 系统参数(sys_t_system)的一行：参数编号、名称、值与说明
    /// </summary>
    public class SystSystem
    {
        public virtual string sys_var_id { get; set; }

        public virtual string sys_var_name { get; set; }

        public virtual string sys_var_value { get; set; }

        public virtual string sys_var_desc { get; set; }
    }
}
