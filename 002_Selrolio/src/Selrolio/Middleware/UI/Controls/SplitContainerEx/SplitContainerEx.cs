using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls.SplitContainerEx
{
    /// <summary>
    /// 分隔条渐变绘制的 SplitContainer
    /// </summary>
    public class SplitContainerEx : SplitContainer
    {
        private Color _splitStartColor = Color.White;
        private Color _splitEndColor = Color.Gainsboro;

        public Color SplitStartColor
        {
            get { return _splitStartColor; }
            set { _splitStartColor = value; Invalidate(); }
        }

        public Color SplitEndColor
        {
            get { return _splitEndColor; }
            set { _splitEndColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = SplitterRectangle;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            var mode = Orientation == Orientation.Vertical ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
            using (var brush = new LinearGradientBrush(r, _splitStartColor, _splitEndColor, mode))
            {
                e.Graphics.FillRectangle(brush, r);
            }
        }
    }
}
