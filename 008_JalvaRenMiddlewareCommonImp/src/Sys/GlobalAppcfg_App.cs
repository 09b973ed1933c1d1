/*
 * Declares debug data kinds, numbered implicitly from zero, and product check kinds with explicit
 * codes, where -1 stands for none.
 */
using System.Windows;
namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public enum DataTypeByDebug
    {
        vipinfo = 0,
        inoutflow,
        tableinfo,
        foodstock,
        billpay,
        foodbill,
        foodbills,
        billpay0,
        foodbill0,
        foodbills0,
        ysDemoData,
        itemstock,
        xddbill,
        xddbill0,
        vipreport,
        businessReport,
        /// <summary>
        /// Implicit numbering makes this 16, and inserting a member earlier shifts every later
        /// value.
        /// </summary>
        businessReport0
    }
    public enum CheckProductType
    {
        /// <summary>
        /// At -1, None stays apart from the first real code, 0.
        /// </summary>
        None=-1,
        LBT_WEIXIN=0,
        DWT_WEIXIN=1,
        DWT_APP=2,
        SMG=3,
        DHY=4,
        ZZG=5,
        Loan=6,
        // 主界面按授权功能加入的检查项(UI.Control UcMain)
        CloudSupply=7,
        ChangeCounter=8,
        AtmCheck=9,
        ConfigPrint=10,
        SelfSystem=11,
        Yunzgys28=12,
        ParamPrint=13
    }
}
