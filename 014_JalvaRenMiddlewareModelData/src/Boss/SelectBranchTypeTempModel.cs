/*
 * Holds a single string TempBranchType, which reads null until assigned.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class SelectBranchTypeTempModel
	{
        public string TempBranchType { get; set; }
	}
}
