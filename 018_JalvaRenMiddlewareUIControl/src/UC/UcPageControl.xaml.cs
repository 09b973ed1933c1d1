/*
 * Drives a WPF pager: it holds the page size, total page count and current page as dependency
 * properties, works out the page count from a record total, and enables or disables the first,
 * previous, next and last buttons to match. The navigation commands build a PageParamModel for the
 * requested page and pass it to the externally bound TurnPageCommand, and the current page moves
 * only if that call does not throw. Change callbacks on AllPageNum, CurPageNum and PageNum keep
 * the numbers consistent, resetting both page numbers to 0 when there is no page size or no pages.
 * Each of these paths ends by refreshing the buttons.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.UI;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcPageControl.xaml 的交互逻辑。
    /// </summary>
    public partial class UcPageControl
    {
        #region 依赖属性

        public static readonly DependencyProperty FirstCommandProperty =
            DependencyProperty.Register("FirstCommand", typeof(ICommand), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PrevCommandProperty =
            DependencyProperty.Register("PrevCommand", typeof(ICommand), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty NextCommandProperty =
            DependencyProperty.Register("NextCommand", typeof(ICommand), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty LastCommandProperty =
            DependencyProperty.Register("LastCommand", typeof(ICommand), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty FlushCommandProperty =
            DependencyProperty.Register("FlushCommand", typeof(ICommand), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The constructor does not set TurnPageCommand, so it has to be supplied from outside.
        /// While it is null, navigation still moves the current page, because OnTurnPageCommand
        /// simply skips the call and TurnPage reports success.
        /// </summary>
        public static readonly DependencyProperty TurnPageCommandProperty =
            DependencyProperty.Register("TurnPageCommand", typeof(ICommand), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty AllPageNumProperty =
            DependencyProperty.Register("AllPageNum", typeof(int), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(0,
                                                                      AllPageNumPropertyChangedCallback));

        public static readonly DependencyProperty CurPageNumProperty =
            DependencyProperty.Register("CurPageNum", typeof(int), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(0,
                                                                      CurPageNumPropertyChangedCallback));

        /// <summary>
        /// Has no change callback and a null default, and no code in this class reads or fills it.
        /// </summary>
        public static readonly DependencyProperty PageNumArrayProperty =
            DependencyProperty.Register("PageNumArray", typeof(ObservableCollection<int>),
                                        typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Holds the number of records per page. Null means there is no page size, which keeps
        /// every navigation button disabled. Changing it recomputes AllPageNum from TotalCount
        /// through PageNumPropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty PageNumProperty =
            DependencyProperty.Register("PageNum", typeof(int?), typeof(UcPageControl),
                                        new FrameworkPropertyMetadata(null, PageNumPropertyChangedCallback));


        public ICommand FirstCommand
        {
            get { return (ICommand)GetValue(FirstCommandProperty); }
            set { SetValue(FirstCommandProperty, value); }
        }

        public ICommand PrevCommand
        {
            get { return (ICommand)GetValue(PrevCommandProperty); }
            set { SetValue(PrevCommandProperty, value); }
        }

        public ICommand NextCommand
        {
            get { return (ICommand)GetValue(NextCommandProperty); }
            set { SetValue(NextCommandProperty, value); }
        }

        public ICommand LastCommand
        {
            get { return (ICommand)GetValue(LastCommandProperty); }
            set { SetValue(LastCommandProperty, value); }
        }

        public ICommand FlushCommand
        {
            get { return (ICommand)GetValue(FlushCommandProperty); }
            set { SetValue(FlushCommandProperty, value); }
        }

        public ICommand TurnPageCommand
        {
            get { return (ICommand)GetValue(TurnPageCommandProperty); }
            set { SetValue(TurnPageCommandProperty, value); }
        }

        /// <summary>
        /// 数据总数
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// A plain property rather than a dependency property; each set recomputes AllPageNum. For
        /// example, 95 records with PageNum 10 gives AllPageNum 10 and CurPageNum 1, so first and
        /// previous are disabled and next and last are enabled.
        /// </summary>
        public int TotalCount
        {
            get { return _totalCount; }
            set
            {
                _totalCount = value;
                var pagecount = CalPageNumByCount(_totalCount, PageNum);
                if (pagecount == null)
                {
                    // Returns before SetBtnStatus, so the buttons are refreshed here only if
                    // AllPageNum actually changes and its callback runs.
                    this.AllPageNum = 0;
                    return;
                }
                this.AllPageNum = (int)pagecount;
                // A result of exactly one page is left to the AllPageNum callback, which sets page
                // 1 when the count changes.
                if (this.AllPageNum > 1)
                {
                    this.CurPageNum = 1;
                }
                SetBtnStatus();
            }
        }


        public int AllPageNum
        {
            get { return (int)GetValue(AllPageNumProperty); }
            set { SetValue(AllPageNumProperty, value); }
        }

        public int CurPageNum
        {
            get { return (int)GetValue(CurPageNumProperty); }
            set { SetValue(CurPageNumProperty, value); }
        }

        public ObservableCollection<int> PageNumArray
        {
            get { return (ObservableCollection<int>)GetValue(PageNumArrayProperty); }
            set { SetValue(PageNumArrayProperty, value); }
        }

        public int? PageNum
        {
            get { return (int?)GetValue(PageNumProperty); }
            set { SetValue(PageNumProperty, value); }
        }

        #endregion

        #region Contructor

        public UcPageControl()
        {
            // Must run before SetBtnStatus, because it creates firstBtn, prevBtn, nextBtn and
            // lastBtn.
            this.InitializeComponent();
            this.FirstCommand = new SimpleCommand(OnFirstCommand);
            this.NextCommand = new SimpleCommand(OnNextCommand);
            this.LastCommand = new SimpleCommand(OnLastCommand);
            this.PrevCommand = new SimpleCommand(OnPrevCommand);
            this.FlushCommand = new SimpleCommand(OnFlushCommand);
            // PageNum is still null at this point, so all four buttons start disabled.
            SetBtnStatus();
        }
        #endregion

        #region 命令事件

        private void OnFirstCommand(object paramer)
        {
            // The (int)PageNum cast runs outside TurnPage's try block. It depends on SetBtnStatus
            // keeping the buttons disabled while PageNum is null.
            var pageParamModel = new PageParamModel
            {
                AllPageNum = this.AllPageNum,
                CurPageNum = 1,
                PageNum = (int)PageNum,
                target = this
            };
            // CurPageNum changes only after TurnPage reports success, so if loading fails the
            // pager stays on the old page. The same pattern is used for previous, next and last.
            if (TurnPage(pageParamModel))
            {
                this.CurPageNum = 1;
                SetBtnStatus();
            }
        }

        private void OnPrevCommand(object paramer)
        {
            var pageParamModel = new PageParamModel
            {
                AllPageNum = this.AllPageNum,
                CurPageNum = this.CurPageNum - 1,
                PageNum = (int)PageNum,
                target = this
            };
            if (TurnPage(pageParamModel))
            {
                // Writing CurPageNum fires CurPageNumPropertyChangedCallback, which sends a value
                // outside 1..AllPageNum back to 1.
                this.CurPageNum = this.CurPageNum - 1;
                SetBtnStatus();
            }
        }

        private void OnFlushCommand(object paramer)
        {
            // Reloads the current page without moving it. A null PageNum fails the nullable "> 0"
            // test, so nothing is sent. The TurnPage result is ignored here because CurPageNum
            // does not change either way.
            if (AllPageNum > 0)
            {
                if (PageNum > 0)
                {
                    if (this.CurPageNum >= 1 && this.CurPageNum <= this.AllPageNum)
                    {
                        var pageParamModel = new PageParamModel
                        {
                            AllPageNum = this.AllPageNum,
                            CurPageNum = this.CurPageNum,
                            PageNum = (int)PageNum,
                            target = this
                        };
                        TurnPage(pageParamModel);
                        SetBtnStatus();
                    }
                }
            }
        }

        private void OnNextCommand(object paramer)
        {
            var pageParamModel = new PageParamModel
            {
                AllPageNum = this.AllPageNum,
                PageNum = (int)PageNum,
                CurPageNum = this.CurPageNum + 1,
                target = this
            };
            if (TurnPage(pageParamModel))
            {
                this.CurPageNum = this.CurPageNum + 1;
                SetBtnStatus();
            }
        }

        private void OnLastCommand(object paramer)
        {
            // Targets the last page by passing AllPageNum as the requested page.
            var pageParamModel = new PageParamModel
            {
                AllPageNum = AllPageNum,
                PageNum = (int)PageNum,
                CurPageNum = AllPageNum,
                target = this
            };
            if (TurnPage(pageParamModel))
            {
                this.CurPageNum = this.AllPageNum;
                SetBtnStatus();
            }
        }
        #endregion

        #region 翻页

        /// <summary>
        /// Turns any exception from the bound command into false, so the caller keeps the current
        /// page. It returns true when no command is bound.
        /// </summary>
        private bool TurnPage(PageParamModel pageParamModel)
        {
            bool isSucess = true;
            try
            {
                OnTurnPageCommand(pageParamModel);
            }
            catch (Exception)
            {
                isSucess = false;
            }

            return isSucess;
        }

        /// <summary>
        /// 跳转到指定页
        /// </summary>
        /// <param name="pageParamModel">要跳转的页</param>
        private void OnTurnPageCommand(PageParamModel pageParamModel)
        {
            if (TurnPageCommand != null)
            {
                this.TurnPageCommand.Execute(pageParamModel);
            }
        }
        #endregion

        #region 其他辅助处理

        /// <summary>
        /// 根据记录总数计算总页数
        /// </summary>
        /// <param name="count">记录总数</param>
        /// <param name="pageNum">每页显示记录数</param>
        /// <returns>总页数</returns>
        public static int? CalPageNumByCount(int count, int? pageNum)
        {
            int? all_page = null;
            if (pageNum != null && pageNum != 0)
            {
                // This is ceiling division: 95 records at 10 per page gives 9 full pages plus 1
                // partial page, so 10 pages. Exactly 90 records gives 9 pages. A null or zero page
                // size returns null rather than a count.
                all_page = count / (int)pageNum + (count % (int)pageNum == 0 ? 0 : 1);
            }
            return all_page;
        }

        private void SetBtnStatus()
        {
            // With no page size, or with zero or one page, there is nowhere to navigate, so all
            // four buttons are disabled.
            if ((PageNum == null) ||
                AllPageNum == 0 ||
                AllPageNum == 1)
            {
                this.firstBtn.IsEnabled = false;
                this.prevBtn.IsEnabled = false;
                this.nextBtn.IsEnabled = false;
                this.lastBtn.IsEnabled = false;
                return;
            }
            else
            {
                if (this.CurPageNum == 1)
                {
                    this.firstBtn.IsEnabled = false;
                    this.prevBtn.IsEnabled = false;
                }
                else
                {
                    this.firstBtn.IsEnabled = true;
                    this.prevBtn.IsEnabled = true;
                }

                // Uses >= so that a current page past the end also disables forward moves. With
                // AllPageNum 5, page 5 disables next and last and enables first and previous.
                if (this.CurPageNum >= this.AllPageNum)
                {
                    this.nextBtn.IsEnabled = false;
                    this.lastBtn.IsEnabled = false;
                }
                else
                {
                    this.nextBtn.IsEnabled = true;
                    this.lastBtn.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// AllPageNum属性变化回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void AllPageNumPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // When PageNum is null but AllPageNum is non-zero, writing 0 to AllPageNum re-enters
            // this callback once. The second pass writes the same zeros, which raise no further
            // change.
            var tar = sender as UcPageControl;
            if (tar != null)
            {
                if (tar.AllPageNum == 0 || tar.PageNum == null)
                {
                    tar.CurPageNum = 0;
                    tar.AllPageNum = 0;
                    tar.SetBtnStatus();
                }
                else
                {
                    // Any valid non-zero page count restarts the pager at page 1, even if the page
                    // count only grew.
                    tar.CurPageNum = 1;
                    tar.SetBtnStatus();
                }
            }
        }

        public static void PageNumPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var tar = sender as UcPageControl;
            if (tar != null)
            {
                // Assigning TotalCount to itself reruns its setter, which recomputes AllPageNum
                // with the new page size. For example, 95 records going from 10 to 20 per page
                // changes AllPageNum from 10 to 5.
                tar.TotalCount = tar.TotalCount;
                if (tar.AllPageNum == 0 || tar.PageNum == null)
                {
                    tar.CurPageNum = 0;
                    tar.AllPageNum = 0;
                    tar.SetBtnStatus();
                }
                else
                {
                    tar.CurPageNum = 1;
                    tar.SetBtnStatus();
                }
            }
        }

        /// <summary>
        /// CurPageNum属性变化回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void CurPageNumPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var tar = sender as UcPageControl;
            if (tar != null)
            {
                // Keeps CurPageNum at 0 whenever there are no pages or no page size. Writing 0
                // from a non-zero value re-enters this callback once, and that pass changes
                // nothing.
                if (tar.AllPageNum == 0 || tar.PageNum == null)
                {
                    tar.CurPageNum = 0;
                    tar.AllPageNum = 0;
                    tar.SetBtnStatus();
                }
                else if (tar.CurPageNum < 1 || tar.CurPageNum > tar.AllPageNum)
                {
                    // A page outside the range is reset to 1, not clamped to the nearest end. With
                    // AllPageNum 5, setting 6 gives 1, not 5.
                    tar.CurPageNum = 1;
                    tar.SetBtnStatus();
                }
            }
        }
        #endregion


    }
}
