/*
 * Holds a single string OrganNo, which reads null until assigned.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class SelectOrganNoTempModel
	{
        public string OrganNo { get; set; }
    }
}
