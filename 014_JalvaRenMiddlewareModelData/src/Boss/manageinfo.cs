/*
 * Holds a nickname, head image URL and mobile, all as strings.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class manageinfo
	{
        public string NickName { get; set; }

        public string HeadImgUrl { get; set; }

        public string Mobile { get; set; }
    }
}
