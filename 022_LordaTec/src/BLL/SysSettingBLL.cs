/*
 * Passes system-setting queries straight through to SysSettingDao, creating a new DAO instance on
 * every call and returning its result unchanged; the class keeps no state, so its methods can be
 * called in any order.
 */
using System.Collections.Generic;
using System.Data;
using Model = LordaTec.Model;
using DAO = LordaTec.DAO;

namespace LordaTec.BLL
{
    public class SysSettingBLL
    {
        public DataTable GetSysSettingDt()
        {
            DAO.SysSettingDao dao = new DAO.SysSettingDao();
            return dao.GetSysSettingDt();
        }
        public int GetSysSettingTracingMaxFlowId()
        {
            DAO.SysSettingDao dao = new DAO.SysSettingDao();
            return dao.GetSysSettingTracingMaxFlowId();
        }
        public bool IsExistsSysSettingTracing()
        {
            DAO.SysSettingDao dao = new DAO.SysSettingDao();
            return dao.IsExistsSysSettingTracing();
        }
        /// <summary>
        /// 根据Id键返回值
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetSysSettingById(string Id)
        {
            // BufferList.GetSysSettingById calls this when its cached list has no entry for the
            // key, and stores the returned string as the setting's Value.
            DAO.SysSettingDao dao = new DAO.SysSettingDao();
            return dao.GetSysSettingById(Id);
        }
        /// <summary>
        /// 根据Id键返回值
        /// </summary>
        /// <param name="Ids">多个Id以,号隔开</param>
        /// <returns></returns>
        public List<Model.SysSetting> GetSysSettingByIds(string Ids)
        {
            // The comma-separated Ids string is handed to the DAO as is.
            DAO.SysSettingDao dao = new DAO.SysSettingDao();
            return dao.GetSysSettingByIds(Ids);
        }
    }
}
