/*
 * Lets an implementer receive text messages, per-table download completions with file names, and
 * per-table restore completions.
 */
namespace JalvaRen.Middleware.Job.Imp
{
    public interface IErpDBTableBakAndRestoreNoticeForm
    {
        void NoticeForm(string msg);
        void FileDownloadComplete(string table, string fileName);
        void FileRestoreComplete(string table);
    }
}
