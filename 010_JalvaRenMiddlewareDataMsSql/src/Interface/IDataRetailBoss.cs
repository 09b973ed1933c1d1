/*
 * Declares one upload call that returns an object array and, because outputs is passed by ref, may
 * hand the caller a different outputs array.
 */
using JalvaRen.Middleware.Model.Data.RetailBoss;
using System;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataRetailBoss
    {
        object[] DataUpload(DataUploadModel dataUploadModel, Type[] types, string dbConfig, ref object[] outputs);
    }
}
