/*
 * Declares a view contract that carries a settable ConfigItemViewModel.
 */
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using System.Windows.Controls;

namespace JalvaRen.Middleware.Common.Imp.Base
{
   public interface IBaseView
    {
        ConfigItemViewModel ViewModel { get; set; }
    }
}
