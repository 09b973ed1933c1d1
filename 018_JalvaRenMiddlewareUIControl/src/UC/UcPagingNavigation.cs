/*
 * Keeps a zero-based current page within a page count and drives a three-button navigation bar
 * whose left, middle and right buttons each carry a PageStatusType (by default Previous, Next and
 * Cancel). Setting AllPageSize resets CurPageNum to 0. Every CurPageNum change pulls an
 * out-of-range value back to -1 and switches the middle button between Next and Finish, depending
 * on whether the last page is reached. Button presses arrive through the private PageBtnCommand as
 * a PageStatusType. OnCommand maps that status to the matching caller-supplied command and moves
 * CurPageNum by one for Next and Previous.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcPagingNavigation.xaml 的交互逻辑
    /// </summary>
    public partial class UcPagingNavigation : UserControl
    {
        #region Property
        /// <summary>
        /// 總頁數
        /// </summary>
        public static readonly DependencyProperty AllPageSizeProperty =
            DependencyProperty.Register("AllPageSize", typeof(int), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(3, new PropertyChangedCallback(AllPageSizePropertyChangedCallback)));

        /// <summary>
        /// Total number of pages, default 3. The change callback replaces a negative value with 3,
        /// and any change sends CurPageNum back to 0.
        /// </summary>
        public int AllPageSize
        {
            get { return (int)GetValue(AllPageSizeProperty); }
            set { SetValue(AllPageSizeProperty, value); }
        }

        /// <summary>
        /// Zero-based index of the current page. Values from -1 to AllPageSize - 1 survive the
        /// change callback, and anything else is turned into -1.
        /// </summary>
        public static readonly DependencyProperty CurPageNumProperty =
            DependencyProperty.Register("CurPageNum", typeof(int), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(0, new PropertyChangedCallback(CurPageNumPropertyChangedCallback)));
        /// <summary>
        /// 當前頁
        /// </summary>
        public int CurPageNum
        {
            get { return (int)GetValue(CurPageNumProperty); }
            set { SetValue(CurPageNumProperty, value); }
        }

        /// <summary>
        /// 最左按鈕的PageStatusType枚舉；
        /// </summary>
        public static readonly DependencyProperty FirstPageStatusProperty =
               DependencyProperty.Register("FirstPageStatus", typeof(PageStatusType), typeof(UcPagingNavigation),
                                           new FrameworkPropertyMetadata(PageStatusType.Previous));

        public PageStatusType FirstPageStatus
        {
            get { return (PageStatusType)GetValue(FirstPageStatusProperty); }
            set { SetValue(FirstPageStatusProperty, value); }
        }

        /// <summary>
        /// 中間按鈕的PageStatusType枚舉；
        /// </summary>
        public static readonly DependencyProperty SecondPageStatusProperty =
            DependencyProperty.Register("SecondPageStatus", typeof(PageStatusType), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(PageStatusType.Next));
        /// <summary>
        /// Written by the CurPageNum callback: Next on any page but the last, Finish on the last
        /// one.
        /// </summary>
        public PageStatusType SecondPageStatus
        {
            get { return (PageStatusType)GetValue(SecondPageStatusProperty); }
            set { SetValue(SecondPageStatusProperty, value); }
        }

        /// <summary>
        /// 最右邊按鈕PageStatusType枚舉；
        /// </summary>
        public static readonly DependencyProperty ThreePageStatusProperty =
                DependencyProperty.Register("ThreePageStatus", typeof(PageStatusType), typeof(UcPagingNavigation),
                                           new FrameworkPropertyMetadata(PageStatusType.Cancel));

        /// <summary>
        /// Runs whenever AllPageSize changes. The DependencyPropertyChangedEventArgs passed on to
        /// the CurPageNum callback belong to AllPageSize, but that callback never reads them.
        /// </summary>
        public static void AllPageSizePropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            UcPagingNavigation cr = sender as UcPagingNavigation;
            if (cr != null)
            {
                // Assigning 3 here re-enters this callback with the corrected value before the
                // outer call carries on, so the reset to page 0 happens twice, with the same
                // result both times.
                if (cr.AllPageSize < 0)
                {
                    cr.AllPageSize = 3;
                }
                // Any new page count restarts at page 0. The CurPageNum callback then
                // re-evaluates the middle button, even when the page was already 0.
                cr.CurPageNum = 0;
                CurPageNumPropertyChangedCallback(cr, e);
            }
        }

        /// <summary>
        /// Runs on each CurPageNum change and also directly from the AllPageSize callback. Setting
        /// CurPageNum inside it re-enters it, so the button update below may run once in the nested
        /// call and again in the outer one with the same value.
        /// </summary>
        public static void CurPageNumPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            UcPagingNavigation cr = sender as UcPagingNavigation;
            if (cr != null)
            {
                // Example with AllPageSize 3: 0, 1 and 2 pass, while 3 or -2 become -1. With
                // AllPageSize 0, page 0 already fails the check and becomes -1.
                if (cr.CurPageNum < -1 || cr.CurPageNum >= cr.AllPageSize)
                {
                    cr.CurPageNum = -1;
                }

                // -1 counts as "not the last page" unless AllPageSize is 0, where AllPageSize - 1
                // is also -1 and the middle button becomes Finish.
                if (cr.CurPageNum != cr.AllPageSize - 1)
                {
                    cr.SecondPageStatus = PageStatusType.Next;
                    cr.SecondPageIsEnabled = true;
                }

                // Only the status changes here; SecondPageIsEnabled keeps whatever value it had.
                if (cr.CurPageNum == cr.AllPageSize - 1)
                {
                    cr.SecondPageStatus = PageStatusType.Finish;
                }

               
            }
        }

        /// <summary>
        /// Default Cancel; no code here changes it after registration.
        /// </summary>
        public PageStatusType ThreePageStatus
        {
            get { return (PageStatusType)GetValue(ThreePageStatusProperty); }
            set { SetValue(ThreePageStatusProperty, value); }
        }

        /// <summary>
        /// 左邊的按鈕是否啟用，外部可以進行指定值。
        /// </summary>
        public static readonly DependencyProperty FirstPageIsEnabledProperty =
            DependencyProperty.Register("FirstPageIsEnabled", typeof(bool), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(null));
        public bool FirstPageIsEnabled
        {
            get { return (bool)GetValue(FirstPageIsEnabledProperty); }
            set { SetValue(FirstPageIsEnabledProperty, value); }
        }

        /// <summary>
        /// 中間的按鈕是否啟用，外部可以進行指定值。
        /// </summary>
        public static readonly DependencyProperty SecondPageIsEnabledProperty =
            DependencyProperty.Register("SecondPageIsEnabled", typeof(bool), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(null));
        public bool SecondPageIsEnabled
        {
            get { return (bool)GetValue(SecondPageIsEnabledProperty); }
            set { SetValue(SecondPageIsEnabledProperty, value); }
        }

        /// <summary>
        /// 右邊的按鈕是否啟用，外部可以進行指定值。
        /// </summary>
        public static readonly DependencyProperty ThreePageIsEnabledProperty =
            DependencyProperty.Register("ThreePageIsEnabled", typeof(bool), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(null));
        public bool ThreePageIsEnabled
        {
            get { return (bool)GetValue(ThreePageIsEnabledProperty); }
            set { SetValue(ThreePageIsEnabledProperty, value); }
        }
        #endregion

        #region Method
        /// <summary>
        /// PreviousPage（上一頁）命令屬性
        /// </summary>
        public static readonly DependencyProperty PreviousPageCommandProperty =
               DependencyProperty.Register("PreviousPageCommand", typeof(ICommand), typeof(UcPagingNavigation),
                                            new FrameworkPropertyMetadata(null));


        /// <summary>
        /// PreviousPage（上一頁）命令实体
        /// </summary>
        public ICommand PreviousPageCommand
        {
            get { return (ICommand)GetValue(PreviousPageCommandProperty); }
            set { SetValue(PreviousPageCommandProperty, value); }
        }



        /// <summary>
        /// NextPage（下一頁）命令屬性
        /// </summary>
        public static readonly DependencyProperty NextPageCommandProperty =
                         DependencyProperty.Register("NextPageCommand", typeof(ICommand), typeof(UcPagingNavigation),
                                                      new FrameworkPropertyMetadata(null));

        /// <summary>
        /// NextPage（下一頁）命令实体
        /// </summary>
        public ICommand NextPageCommand
        {
            get { return (ICommand)GetValue(NextPageCommandProperty); }
            set { SetValue(NextPageCommandProperty, value); }
        }


        /// <summary>
        /// 已經是最後一頁的思路（一頁）命令屬性
        /// </summary>
        public static readonly DependencyProperty FinishCommandProperty =
            DependencyProperty.Register("FinishCommand", typeof(ICommand), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(null));
        /// <summary>
        /// 已經是最後一頁的思路（一頁）命令实体
        /// </summary>
        public ICommand FinishCommand
        {
            get { return (ICommand)GetValue(FinishCommandProperty); }
            set { SetValue(FinishCommandProperty, value); }
        }


        /// <summary>
        /// 取消命令屬性
        /// </summary>
        public static readonly DependencyProperty CancelCommandProperty =
           DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(UcPagingNavigation),
                                        new FrameworkPropertyMetadata(null));
        /// <summary>
        /// 取消命令实体
        /// </summary>
        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        public static readonly DependencyProperty PageBtnCommandProperty =
         DependencyProperty.Register("PageBtnCommand", typeof(ICommand), typeof(UcPagingNavigation),
                       new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Private, so callers cannot replace it; the constructor wires it to OnPageBtnClick.
        /// </summary>
        private ICommand PageBtnCommand
        {
            get { return (ICommand)GetValue(PageBtnCommandProperty); }
            set { SetValue(PageBtnCommandProperty, value); }
        }

        /// <summary>
        /// The parameter must be a boxed PageStatusType: null throws NullReferenceException and any
        /// other type throws InvalidCastException on the unboxing cast.
        /// </summary>
        private void OnPageBtnClick(object par)
        {
            var pageStatus = (PageStatusType)par;
            OnCommand(pageStatus);
        }
        #endregion


        /// <summary>
        /// Statuses not listed in the switch do nothing. Cancel and Finish only forward to their
        /// commands and leave CurPageNum alone.
        /// </summary>
        protected void OnCommand(PageStatusType pageStatus)
        {
            switch (pageStatus)
            {
                case PageStatusType.Cancel:
                    if (this.CancelCommand != null)
                        CancelCommand.Execute(null);
                    break;
                case PageStatusType.Finish:
                    if (this.FinishCommand != null)
                        FinishCommand.Execute(null);
                    break;
                case PageStatusType.Next:
                    // Advances only while a later page exists. With AllPageSize 3, pages 0 and 1
                    // advance and page 2 does nothing; from -1 it moves to page 0.
                    if (CurPageNum < this.AllPageSize - 1)
                    {
                        if (this.NextPageCommand != null)
                        {
                            // The caller's command runs before the increment, so it still sees the
                            // old CurPageNum. The increment then fires the CurPageNum callback,
                            // which may switch the middle button to Finish.
                            NextPageCommand.Execute(null);
                        }
                        CurPageNum += 1;
                    }
                    break;
                case PageStatusType.Previous:
                    // Never goes below page 0, so Previous from -1 or 0 does nothing. As with
                    // Next, the command runs before the page number changes.
                    if (CurPageNum > 0)
                    {
                        if (this.PreviousPageCommand != null)
                        {
                            PreviousPageCommand.Execute(null);
                        }
                        CurPageNum -= 1;
                    }
                    break;
            }
        }

        public UcPagingNavigation()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, once per instance.
            PageBtnCommand = new SimpleCommand(OnPageBtnClick);
        }
    }
}
