/*
 * Declares a call that lists Msgtotemp records and one that deletes a record by a decimal Id and
 * reports a bool; neither takes dbConfig.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Model.Data.Erp;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataSendMessage
    {
        List<Msgtotemp> GetMsgtotempList();
        bool DelMsgtotemp(decimal Id);
    }
}
