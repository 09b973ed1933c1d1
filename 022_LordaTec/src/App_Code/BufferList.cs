/*
 * Resolves a system setting by key, first from the static in-memory SysSettingDt list and
 * otherwise through a fresh SysSettingBLL lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model = LordaTec.Model;
using BLL = LordaTec.BLL;

namespace LordaTec.App_Code
{
    public class BufferList
    {
        /// <summary>
        /// These static fields are shared by every caller in the process; while SysSettingDt stays
        /// null, every lookup falls through to the BLL.
        /// </summary>
        public static List<Model.SysSetting> SysSettingDt = null;
        public static DataTable PromotionTable = null;
        public static DataTable PromotionOutsideItem = null;

        public static Model.SysSetting GetSysSettingById(string Key)
        {
            Model.SysSetting sys = new Model.SysSetting();
            sys.Id = "";
            sys.Value = "";
            // If several entries share the key, First returns the earliest one in list order.
            if (SysSettingDt != null && SysSettingDt.Where(a => a.Id == Key).Count()>0)
            {
                sys = SysSettingDt.Where(a => a.Id == Key).First();
            }
            else
            {
                // A miss result is not added to SysSettingDt, so repeated misses for the same key
                // query again each time.
                sys.Id = Key;
                sys.Value = new BLL.SysSettingBLL().GetSysSettingById(Key);
            }

            return sys;
        }
    }
}
