/*
 * Renders a wizard-style page button that shows one of four actions, chosen by PageStatus, and
 * runs a bound command when clicked. Callers supply a family of brushes for each action: normal,
 * mouse-over, pressed, disabled and foreground. When PageStatus changes, the static callback
 * copies the matching family into the Icon* brushes and ForegroundBrush, and sets Text to that
 * action's caption. The brush families are read only at that moment, so they must already hold
 * their values when PageStatus is assigned. A left-button release on the grid passes the current
 * PageStatus to ClickCommand as its parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using JalvaRen.Middleware.Model.Data.UI;

namespace JalvaRen.Middleware.UI.Control.UC
{
    public partial class UcPageStatusButton : UserControl
    {
        /// <summary>
        /// PageStatus is the only property here with a change callback; every other property is
        /// plain storage. The default is the enum cast from -1 rather than its zero value, so the
        /// first assignment of a zero-valued member still counts as a change and runs the callback.
        /// WPF skips the callback when the new value equals the old one.
        /// </summary>
        public static readonly DependencyProperty PageStatusProperty =
            DependencyProperty.Register("PageStatus", typeof (PageStatusType), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata((PageStatusType) (-1),
                                                                      PageStatusPropertyChangedCallback));

        /// <summary>
        /// These are the source brushes for the Previous action, one for each visual state. They
        /// default to null and are copied into the Icon* brushes only when PageStatus becomes
        /// Previous, so changing them afterwards has no visible effect until PageStatus changes
        /// again.
        /// </summary>
        public static readonly DependencyProperty PreviousBrushProperty =
            DependencyProperty.Register("PreviousBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PreviousMoveOverBrushProperty =
            DependencyProperty.Register("PreviousMoveOverBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PreviousPressedBrushProperty =
            DependencyProperty.Register("PreviousPressedBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PreviousDisabledBrushProperty =
            DependencyProperty.Register("PreviousDisabledBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PreviousForegroundBrushProperty =
            DependencyProperty.Register("PreviousForegroundBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The Next-action family works the same way as the Previous one; it is copied only when
        /// PageStatus becomes Next.
        /// </summary>
        public static readonly DependencyProperty NextBrushProperty =
            DependencyProperty.Register("NextBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty NextMoveOverBrushProperty =
            DependencyProperty.Register("NextMoveOverBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty NextPressedBrushProperty =
            DependencyProperty.Register("NextPressedBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty NextDisabledBrushProperty =
            DependencyProperty.Register("NextDisabledBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty NextForegroundBrushProperty =
            DependencyProperty.Register("NextForegroundBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The Finish-action family is copied only when PageStatus becomes Finish; later edits wait
        /// for the next status change.
        /// </summary>
        public static readonly DependencyProperty FinishBrushProperty =
            DependencyProperty.Register("FinishBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty FinishMoveOverBrushProperty =
            DependencyProperty.Register("FinishMoveOverBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty FinishPressedBrushProperty =
            DependencyProperty.Register("FinishPressedBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty FinishDisabledBrushProperty =
            DependencyProperty.Register("FinishDisabledBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty FinishForegroundBrushProperty =
            DependencyProperty.Register("FinishForegroundBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The Cancel-action family is copied only when PageStatus becomes Cancel; later edits wait
        /// for the next status change.
        /// </summary>
        public static readonly DependencyProperty CancelBrushProperty =
            DependencyProperty.Register("CancelBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CancelMoveOverBrushProperty =
            DependencyProperty.Register("CancelMoveOverBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CancelPressedBrushProperty =
            DependencyProperty.Register("CancelPressedBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CancelDisabledBrushProperty =
            DependencyProperty.Register("CancelDisabledBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CancelForegroundBrushProperty =
            DependencyProperty.Register("CancelForegroundBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// These are the active brushes, written by PageStatusPropertyChangedCallback from
        /// whichever family matches the status. Setting them directly works, but the next
        /// PageStatus change that hits one of the four cases overwrites them.
        /// </summary>
        public static readonly DependencyProperty IconBrushProperty =
            DependencyProperty.Register("IconBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IconMoveOverBrushProperty =
            DependencyProperty.Register("IconMoveOverBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IconPressedBrushProperty =
            DependencyProperty.Register("IconPressedBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IconDisabledBrushProperty =
            DependencyProperty.Register("IconDisabledBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// This is the active foreground brush, filled from the matching family's foreground entry
        /// by the same callback, alongside the Icon* brushes.
        /// </summary>
        public static readonly DependencyProperty ForegroundBrushProperty =
            DependencyProperty.Register("ForegroundBrush", typeof (Brush), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Holds the caption for the current action, written by the callback. It stays null until a
        /// recognised PageStatus has been assigned.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof (string), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The command invoked on click. It may be left null, in which case a click does nothing.
        /// </summary>
        public static readonly DependencyProperty ClickCommandProperty =
            DependencyProperty.Register("ClickCommand", typeof (ICommand), typeof (UcPageStatusButton),
                                        new FrameworkPropertyMetadata(null));


        public UcPageStatusButton()
        {
            // Loads the control's XAML markup. The dependency properties above are registered
            // statically, once per type, and need no per-instance set-up here.
            InitializeComponent();
        }

        /// <summary>
        /// This is a CLR wrapper over the dependency property. XAML and bindings call SetValue
        /// directly and bypass this setter, so the per-status logic must stay in the registered
        /// callback and not here.
        /// </summary>
        public PageStatusType PageStatus
        {
            // The cast holds because WPF rejects values that are not PageStatusType when storing
            // this property.
            get { return (PageStatusType) GetValue(PageStatusProperty); }
            set { SetValue(PageStatusProperty, value); }
        }

        public Brush PreviousBrush
        {
            get { return (Brush) GetValue(PreviousBrushProperty); }
            set { SetValue(PreviousBrushProperty, value); }
        }

        public Brush PreviousMoveOverBrush
        {
            get { return (Brush) GetValue(PreviousMoveOverBrushProperty); }
            set { SetValue(PreviousMoveOverBrushProperty, value); }
        }

        public Brush PreviousPressedBrush
        {
            get { return (Brush) GetValue(PreviousPressedBrushProperty); }
            set { SetValue(PreviousPressedBrushProperty, value); }
        }

        public Brush PreviousDisabledBrush
        {
            get { return (Brush) GetValue(PreviousDisabledBrushProperty); }
            set { SetValue(PreviousDisabledBrushProperty, value); }
        }

        public Brush PreviousForegroundBrush
        {
            get { return (Brush) GetValue(PreviousForegroundBrushProperty); }
            set { SetValue(PreviousForegroundBrushProperty, value); }
        }

        public Brush NextBrush
        {
            get { return (Brush) GetValue(NextBrushProperty); }
            set { SetValue(NextBrushProperty, value); }
        }

        public Brush NextMoveOverBrush
        {
            get { return (Brush) GetValue(NextMoveOverBrushProperty); }
            set { SetValue(NextMoveOverBrushProperty, value); }
        }

        public Brush NextPressedBrush
        {
            get { return (Brush) GetValue(NextPressedBrushProperty); }
            set { SetValue(NextPressedBrushProperty, value); }
        }

        public Brush NextDisabledBrush
        {
            get { return (Brush) GetValue(NextDisabledBrushProperty); }
            set { SetValue(NextDisabledBrushProperty, value); }
        }

        public Brush NextForegroundBrush
        {
            get { return (Brush) GetValue(NextForegroundBrushProperty); }
            set { SetValue(NextForegroundBrushProperty, value); }
        }

        public Brush FinishBrush
        {
            get { return (Brush) GetValue(FinishBrushProperty); }
            set { SetValue(FinishBrushProperty, value); }
        }

        public Brush FinishMoveOverBrush
        {
            get { return (Brush) GetValue(FinishMoveOverBrushProperty); }
            set { SetValue(FinishMoveOverBrushProperty, value); }
        }

        public Brush FinishPressedBrush
        {
            get { return (Brush) GetValue(FinishPressedBrushProperty); }
            set { SetValue(FinishPressedBrushProperty, value); }
        }

        public Brush FinishDisabledBrush
        {
            get { return (Brush) GetValue(FinishDisabledBrushProperty); }
            set { SetValue(FinishDisabledBrushProperty, value); }
        }

        public Brush FinishForegroundBrush
        {
            get { return (Brush) GetValue(FinishForegroundBrushProperty); }
            set { SetValue(FinishForegroundBrushProperty, value); }
        }

        public Brush CancelBrush
        {
            get { return (Brush) GetValue(CancelBrushProperty); }
            set { SetValue(CancelBrushProperty, value); }
        }

        public Brush CancelMoveOverBrush
        {
            get { return (Brush) GetValue(CancelMoveOverBrushProperty); }
            set { SetValue(CancelMoveOverBrushProperty, value); }
        }

        public Brush CancelPressedBrush
        {
            get { return (Brush) GetValue(CancelPressedBrushProperty); }
            set { SetValue(CancelPressedBrushProperty, value); }
        }

        public Brush CancelDisabledBrush
        {
            get { return (Brush) GetValue(CancelDisabledBrushProperty); }
            set { SetValue(CancelDisabledBrushProperty, value); }
        }

        public Brush CancelForegroundBrush
        {
            get { return (Brush) GetValue(CancelForegroundBrushProperty); }
            set { SetValue(CancelForegroundBrushProperty, value); }
        }

        public Brush IconBrush
        {
            get { return (Brush) GetValue(IconBrushProperty); }
            set { SetValue(IconBrushProperty, value); }
        }

        public Brush IconPressedBrush
        {
            get { return (Brush) GetValue(IconPressedBrushProperty); }
            set { SetValue(IconPressedBrushProperty, value); }
        }

        public Brush IconMoveOverBrush
        {
            get { return (Brush) GetValue(IconMoveOverBrushProperty); }
            set { SetValue(IconMoveOverBrushProperty, value); }
        }

        public Brush IconDisabledBrush
        {
            get { return (Brush) GetValue(IconDisabledBrushProperty); }
            set { SetValue(IconDisabledBrushProperty, value); }
        }

        public Brush ForegroundBrush
        {
            get { return (Brush) GetValue(ForegroundBrushProperty); }
            set { SetValue(ForegroundBrushProperty, value); }
        }

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ICommand ClickCommand
        {
            get { return (ICommand) GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        /// <summary>
        /// Maps the new status onto the display state. For example, with CancelBrush = A and
        /// CancelForegroundBrush = B, setting PageStatus to Cancel sets IconBrush to A and
        /// ForegroundBrush to B. If PageStatus had been set before A was assigned, null would have
        /// been copied instead. Each assignment stores a local value, so anything set earlier on
        /// Text, the Icon brushes or ForegroundBrush is replaced.
        /// </summary>
        public static void PageStatusPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The callback is registered only for this type. Even so, the as-cast and null check
            // turn any other sender into a silent no-op.
            var pageStatusButton = sender as UcPageStatusButton;
            // The property is read back rather than taken from e.NewValue; inside the callback
            // both hold the new status. A value that matches none of the four cases, such as the
            // -1 default, leaves Text and every brush unchanged.
            if (pageStatusButton != null)
                switch (pageStatusButton.PageStatus)
                {
                    case PageStatusType.Cancel:
                        // Each case writes the caption and all five active brushes together. This
                        // way no brush from the previous recognised status lingers after a switch.
                        pageStatusButton.Text = "取消";
                        pageStatusButton.IconBrush = pageStatusButton.CancelBrush;
                        pageStatusButton.IconMoveOverBrush = pageStatusButton.CancelMoveOverBrush;
                        pageStatusButton.IconPressedBrush = pageStatusButton.CancelPressedBrush;
                        pageStatusButton.IconDisabledBrush = pageStatusButton.CancelDisabledBrush;
                        pageStatusButton.ForegroundBrush = pageStatusButton.CancelForegroundBrush;
                        break;
                    // The Finish case makes the same five copies as the Cancel case, taken from
                    // the Finish family.
                    case PageStatusType.Finish:
                        pageStatusButton.Text = "完成";
                        pageStatusButton.IconBrush = pageStatusButton.FinishBrush;
                        pageStatusButton.IconMoveOverBrush = pageStatusButton.FinishMoveOverBrush;
                        pageStatusButton.IconPressedBrush = pageStatusButton.FinishPressedBrush;
                        pageStatusButton.IconDisabledBrush = pageStatusButton.FinishDisabledBrush;
                        pageStatusButton.ForegroundBrush = pageStatusButton.FinishForegroundBrush;
                        break;
                    // The Next case copies from the Next family. A null family brush is copied as
                    // null, clearing the active brush.
                    case PageStatusType.Next:
                        pageStatusButton.Text = "下一步";
                        pageStatusButton.IconBrush = pageStatusButton.NextBrush;
                        pageStatusButton.IconMoveOverBrush = pageStatusButton.NextMoveOverBrush;
                        pageStatusButton.IconPressedBrush = pageStatusButton.NextPressedBrush;
                        pageStatusButton.IconDisabledBrush = pageStatusButton.NextDisabledBrush;
                        pageStatusButton.ForegroundBrush = pageStatusButton.NextForegroundBrush;
                        break;
                    // The Previous case copies from the Previous family, in the same order as the
                    // other cases.
                    case PageStatusType.Previous:
                        pageStatusButton.Text = "上一步";
                        pageStatusButton.IconBrush = pageStatusButton.PreviousBrush;
                        pageStatusButton.IconMoveOverBrush = pageStatusButton.PreviousMoveOverBrush;
                        pageStatusButton.IconPressedBrush = pageStatusButton.PreviousPressedBrush;
                        pageStatusButton.IconDisabledBrush = pageStatusButton.PreviousDisabledBrush;
                        pageStatusButton.ForegroundBrush = pageStatusButton.PreviousForegroundBrush;
                        break;
                }
        }

        /// <summary>
        /// Runs on a left-button release over the grid. It passes the current PageStatus as the
        /// command parameter, so one command shared by several of these buttons can tell which
        /// action was clicked.
        /// </summary>
        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Execute is called here without a CanExecute check, so any guard against unwanted
            // calls has to live inside the command's own Execute.
            if (ClickCommand != null)
                ClickCommand.Execute(PageStatus);
        }
    }
}
