/*
 * Holds a single string TempBranchNo, which reads null until assigned.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class SelectBranchNoTempModel
	{
        public string TempBranchNo { get; set; }
	}
}
