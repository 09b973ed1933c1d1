/*
 * Restricts a TextBox to non-negative decimal input with a set number of fraction digits and a
 * MinValue/MaxValue range. WndProc inspects typed characters (WM_CHAR) and pastes (WM_PASTE)
 * before the base TextBox handles them. It blocks a typed character by setting its code to zero,
 * and blocks a paste by not passing the message on at all. MaxValue is checked while digits are
 * typed; MinValue and the display format are applied when focus leaves. The paste regex and the
 * "f" format string are built lazily from DecimalDigits and cached, and each range or precision
 * setter clears both caches.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Selrolio.Middleware.UI.Controls
{
    /// <summary>
    /// 数字框
    /// </summary>
    public class NumberTextBox : TextBox
    {
        private int _decimalDigits = 2;//默认小数位
        private long _minValue = 1;//解决默认值问题
        private long _maxValue = 100;

        /// <summary>
        /// Doubled braces survive string.Format; with DecimalDigits 2 this gives
        /// ^[0-9]+(\.[0-9]{1,2})?$, so "12.34" matches and "12.345" or "-1" do not.
        /// </summary>
        private static readonly string MatchStringFormat = @"^[0-9]+(\.[0-9]{{1,{0}}})?$";
        /// <summary>
        /// Cached results of MatchString and FormatString; the property setters below reset them so
        /// they are rebuilt on the next read.
        /// </summary>
        private string _matchString = string.Empty;
        private string _formatString = string.Empty;


        //屏蔽windows消息
        private const int WM_CHAR = 0x0102;
        private const int WM_PASTE = 0x0302;

        public NumberTextBox()
        {
        }


        /// <summary>
        /// 获取或设置小数精度
        /// </summary>
        [Description("小数的位数。")]
        [DefaultValue(2)]
        public int DecimalDigits
        {
            get { return _decimalDigits; }
            // Changing the precision clears both caches, e.g. setting 3 makes the next MatchString
            // allow {1,3} fraction digits and FormatString become "f3".
            set
            {
                if (_decimalDigits != value)
                {
                    _decimalDigits = value;
                    _matchString = string.Empty;
                    _formatString = string.Empty;
                }
            }
        }

        /// <summary>
        /// 获取或设置最小值
        /// </summary>
        [Description("最小值")]
        [DefaultValue(0)]
        public long MinValue
        {
            get { return _minValue; }
            set
            {
                if (_minValue != value)
                {
                    _minValue = value;
                    _matchString = string.Empty;
                    _formatString = string.Empty;
                }
            }
        }

        /// <summary>
        /// 获取或设置最大值
        /// </summary>
        [Description("最大值")]
        [DefaultValue(100)]
        public long MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (_maxValue != value)
                {
                    _maxValue = value;
                    _matchString = string.Empty;
                    _formatString = string.Empty;
                }
            }
        }

        /// <summary>
        /// 获取当前文本的值
        /// </summary>
        /// <remarks>如果文本为空则返回 0</remarks>
        [Browsable(false)]
        public decimal Number
        {
            get
            {
                // decimal.Parse throws if the text is not a number, so reading Number while the
                // text is not a valid number raises an exception instead of returning 0.
                if (string.IsNullOrEmpty(Text))
                    return decimal.Zero;
                else
                    return decimal.Parse(Text);
            }
        }

        /// <summary>
        /// 获取匹配的格式
        /// </summary>
        private string MatchString
        {
            get
            {
                // Built on first use after a reset; with the default precision of 2 this produces
                // the pattern shown in the MatchStringFormat comment.
                if (_matchString == string.Empty)
                    _matchString = string.Format(MatchStringFormat, _decimalDigits.ToString());

                return _matchString;
            }
        }

        /// <summary>
        /// 格式化的值
        /// </summary>
        private string FormatString
        {
            get
            {
                // Fixed-point format with DecimalDigits places, so "f2" turns 5 into "5.00".
                if (_formatString == string.Empty)
                    _formatString = "f" + DecimalDigits.ToString();

                return _formatString;
            }
        }

        /// <summary>
        /// 在控件失去焦点后格式化控件的文本
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            // Reformats on leaving the control, e.g. "5.1" becomes "5.10"; empty text stays empty
            // and a value below MinValue is cleared.
            if (!string.IsNullOrEmpty(Text))
            {
                if (Number < MinValue)
                    Text = string.Empty;
                else
                    Text = Number.ToString(FormatString);
            }
        }


        /// <summary>
        /// 屏蔽非法字符，包括键盘及粘贴的数据
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_CHAR: //键盘输入字符
                    #region WM_CHAR
                    int charCode;
                    // For WM_CHAR, WParam carries the typed character code; WndProc replaces that
                    // value to block the character.
                    charCode = m.WParam.ToInt32();
                    // Keys.D0 through Keys.D9 have the same values as the characters '0' through
                    // '9' (48 to 57), so this is an inclusive digit test.
                    bool isNumber = (charCode > (Int32)Keys.D0 - 1) && (charCode < (Int32)Keys.D9 + 1);
                    bool isBackSpace = charCode == (Int32)Keys.Back;
                    // 26, 24, 3 and 22 are the control codes produced by Ctrl+Z, Ctrl+X, Ctrl+C
                    // and Ctrl+V. Along with Backspace they are let through so editing shortcuts
                    // keep working.
                    bool isCtrlZ = charCode == 26;
                    bool isCtrlX = charCode == 24;
                    bool isCtrlC = charCode == 3;
                    bool isCtrlV = charCode == 22;
                    bool isOperation = isBackSpace || isCtrlZ || isCtrlX || isCtrlC || isCtrlV;
                    bool isDot = charCode == '.';
                    // Read from the text before this character is applied, so it is -1 while no
                    // dot has been typed yet.
                    int dotIndex = this.Text.IndexOf('.');

                    //如果是数字
                    if (isNumber)
                    {
                        //如果已存在小数点，而光标停留右侧打算插入数字，则判断是否超过小数点指定的长度
                        if (dotIndex != -1 && SelectionStart > dotIndex && Text.Length - dotIndex > DecimalDigits)
                        {
                            // Example with DecimalDigits 2 and Text "12.34": dotIndex is 2 and 5 -
                            // 2 = 3 > 2, so a digit typed anywhere right of the dot is blocked.
                            m.WParam = IntPtr.Zero;
                        }
                        decimal num = 0;
                        // The range check reads the text as it will be once this character goes in;
                        // a value above MaxValue or text that is not parseable is cleared, and
                        // MinValue is checked when the control loses focus.
                        string newText = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, ((char)charCode).ToString());
                        // newText is built from the local charCode, so the range check runs even
                        // when the fraction-length test above has already blocked the digit.
                        // Example with MaxValue 100: typing '5' at the end of "10" gives 105, so
                        // the digit is blocked and the box is cleared.
                        if (decimal.TryParse(newText, out num))
                        {
                            if (num > MaxValue)
                            {
                                m.WParam = IntPtr.Zero;
                                Text = string.Empty;
                            }
                        }
                        else
                            Text = string.Empty;

                    }
                    //如果是小数点
                    else if (isDot)
                    {
                        //如果已经存在小数点了，则将光标定位在小数点处或左侧则不接受输入
                        if (dotIndex != -1)
                        {
                            // A second dot is accepted only when the selection range from
                            // SelectionStart to SelectionStart + SelectionLength includes the
                            // existing dot, e.g. when "1.5" is fully selected and typed over.
                            if ((SelectionStart > dotIndex) || (dotIndex > (SelectionStart + SelectionLength)))
                            {
                                m.WParam = IntPtr.Zero;
                            }
                        }
                        //如果光标右侧的文本个数大于小数位，则不允许输入
                        else if (Text.Length - SelectionStart > DecimalDigits)
                        {
                            // Example with DecimalDigits 2 and Text "12345": the caret at 1 leaves
                            // 4 characters to its right and is blocked, while the caret at 3
                            // leaves 2 and gives "123.45".
                            m.WParam = IntPtr.Zero;
                        }
                    }
                    //如果不是数字 也不是小数点 则判断是否为按键操作
                    else if (!isOperation)
                    {
                        // Any other character, including '-' and letters, is blocked, which is why
                        // negative values cannot be typed.
                        m.WParam = IntPtr.Zero;
                    }
                    #endregion
                    break;
                case WM_PASTE: //从剪贴板粘贴文本
                    #region WM_PASTE
                    // Only the clipboard text itself is tested against MatchString, not the text
                    // that would result from the paste, and MinValue/MaxValue are not applied
                    // here.
                    IDataObject iClipData = Clipboard.GetDataObject();
                    //如果剪贴板中数据可以转化为符合条件的数据，则允许粘贴，否则予以屏蔽
                    if (!(iClipData.GetDataPresent(DataFormats.Text) && Regex.IsMatch((string)iClipData.GetData(DataFormats.Text), MatchString)))
                    {
                        // Returning before base.WndProc means the edit control never receives the
                        // paste, so the text is unchanged.
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    #endregion
                    break;
            }
            // Reached for every other message and for accepted input; a blocked WM_CHAR still
            // arrives here, with its character code set to zero.
            base.WndProc(ref m);
        }
    }
}
