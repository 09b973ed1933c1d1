/*
 * Returns a customer branch's database file as a download stream in a WCF web response. If no
 * usable file is found, it returns a short plain-text message instead. The method relies on
 * WebOperationContext.Current, so it needs an active web operation context.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.AppDBFilePathDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using System.IO;
using System.Linq;
using System.ServiceModel.Web;
using System.Text;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.GetDB
{
    public class GetDBBI
    {
        public static GetDBBI Create()
        {
            return new GetDBBI();
        }

        public Stream GetDB(GetDBReq req)
        {                       
            // The null-conditional chain yields null when the path list is null or when no entry
            // matches both CustId and BranchNo; if several entries match, the first one is used.
            string DBPath = AbsAppDBFilePathDI.Create().GetDBPath()?.Where(r => r.CustId == req.CustId && r.BranchNo == req.BranchNo)?.FirstOrDefault()?.DBPath;
            if (string.IsNullOrWhiteSpace(DBPath) || !File.Exists(DBPath))
            {
                // A blank path and a path with no file behind it get the same text reply, so the
                // caller has to tell it apart from a file by its content type.
                Stream emptyPic = new MemoryStream(Encoding.ASCII.GetBytes("file not exist"));
                WebOperationContext.Current.OutgoingResponse.ContentType = ("text/plain");
                return emptyPic;
            }
                

            // FileShare.ReadWrite lets the open succeed while other code still has the file open
            // for writing. The stream is returned without being disposed, so whoever writes the
            // response owns closing it.
            FileStream fs = new FileStream(DBPath, FileMode.Open,
                FileAccess.Read, FileShare.ReadWrite);
            int filelength = (int)fs.Length; //获得文件长度 
            WebOperationContext.Current.OutgoingResponse.ContentLength = filelength;

            WebOperationContext.Current.OutgoingResponse.ContentType = "application/txt";
            // The download is always named merchantassistant.db, whatever the file is called on
            // disk.
            WebOperationContext.Current.OutgoingResponse.Headers.Set("Content-Disposition", "attachment;filename="+"merchantassistant.db");
            return fs;
        }
    }
   
}
