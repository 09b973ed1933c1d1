/*
 * Keeps one lazily created manager that hands out a single data-upload job chosen by product code.
 * The job type comes from a fixed code-to-type table, and the built job is cached, so every later
 * call returns the same object whatever code is passed.
 */
using JalvaRen.Middleware.Job.Imp;
using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Job.Factory
{
    /// <summary>
    /// Job管理器
    /// </summary>
    public class JobManager
    {
        #region 成员字段

        /// <summary>
        /// Set on the first GetDataUploadWorkJob call and reused afterwards; nothing here resets
        /// it.
        /// </summary>
        private IWorkJob _iWorkJob;

        /// <summary>
        /// Job工厂模式字典
        /// </summary>
        private static Dictionary<string, Type> _jobDic = new Dictionary<string, Type>
        {
            {"0",typeof(DataUploadWorkJob)},
            {"20",typeof(HQDataUploadWorkJob)},
            {"28",typeof(HQDataUploadWorkJob)},
            {"25",typeof(HQDataUploadWorkJob)},
            {"17",typeof(DataUploadWorkJob)},
            {"1",typeof(DataUploadWorkJob)},
            {"2",typeof(YsDataSummaryWorkJob)},
            {"3",typeof(YsDataSummaryWorkJob)},
            {"26",typeof(DataUploadWorkJob)}
        };

        /// <summary>
        /// 单例实例
        /// </summary>
        private static JobManager _instance = null;

        #endregion

        #region 公共属性

        /// <summary>
        /// JobManager实例
        /// </summary>
        public static JobManager Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new JobManager();
                }
                return _instance;
            }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        private JobManager() { }
        /// <summary>
        /// 获取数据上传Job
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public IWorkJob GetDataUploadWorkJob(string productCode)
        {
            // Only the first call's productCode decides the type; codes passed later are ignored.
            if (this._iWorkJob == null)
            {
                // ContainsKey throws on a null code; a code absent from the table, for example
                // "99", falls back to YsDataSummaryWorkJob, while "28" builds HQDataUploadWorkJob.
                if (_jobDic.ContainsKey(productCode))
                {
                    this._iWorkJob = ActivatorHelper.CreateInstance(_jobDic[productCode], null) as IWorkJob;
                }
                else
                {
                    this._iWorkJob = new YsDataSummaryWorkJob();
                }
            }
            return this._iWorkJob;
        }
    }
}
