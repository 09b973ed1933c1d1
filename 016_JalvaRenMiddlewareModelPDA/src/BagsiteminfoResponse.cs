/*
 * AllCount and BagsiteminfoList are set separately, and the list stays null until assigned.
 */
using System.Collections.Generic;


namespace JalvaRen.Middleware.Model.PDA
{
    public class BagsiteminfoResponse
    {
        public int AllCount { get; set; }

        public List<bagsiteminfo> BagsiteminfoList { get; set; }
    }
}
