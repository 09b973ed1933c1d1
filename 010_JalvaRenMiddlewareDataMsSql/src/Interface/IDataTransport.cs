/*
 * Gathers two upload calls and several DataSet calls. The DataSet calls are driven by a
 * YsProduceParamModel, by a paged variant of it, or by a procedure name with a DbPars array.
 */
using JalvaRen.Middleware.Model.Data.Boss;
using System;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataTransport
    {
        object[] DataUpload(DataUploadModel dataUploadModel, Type[] types, ref object[] outputs);

        /// <summary>
        /// It has the same shape as DataUpload but takes an HQDataUploadModel, and neither upload
        /// receives dbConfig, unlike the DataSet calls below.
        /// </summary>
        object[] HQDataUpload(HQDataUploadModel dataUploadModel, Type[] types, ref object[] outputs);

        /// <summary>
        /// 调用存储过程
        /// </summary>
        DataSet DataCall(YsProduceParamModel ysProduceParamModel, string dbConfig);

        DataSet NewDataCall(YsProduceParamModel ysProduceParamModel, string dbConfig);

        /// <summary>
        /// Takes the procedure name and its parameters directly instead of a YsProduceParamModel.
        /// </summary>
        DataSet NewDataCall16(string proName, DbPars[] dbPars, string dbConfig);

        /// <summary>
        /// 调用存储过程(分页)
        /// </summary>
        DataSet DataCallPage(YsProduceParamModel ysProduceParamModel, string dbConfig);

        void YS_DemoData(string dbConfig);

        void YS_NewDemoData(string dbConfig);
    }
}
