/*
 * Hosts a PictureBox in a ToolStrip item, offered in the designer only for StatusStrip, so a
 * status bar cell can show an image. The base ToolStripControlHost receives a new PictureBox at
 * construction. ImageBox, PicImage and PicSize all go through that hosted control, and ImageBox
 * sets it to the item's Size on every read.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Selrolio.Middleware.UI.Controls
{
    /// <summary>
    /// 在StatusStrip某一列中添加PictureBox
    /// </summary>
    [ToolStripItemDesignerAvailabilityAttribute(ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripImageBoxEx : ToolStripControlHost
    {
        /// <summary>
        /// The control has to be passed to the base constructor before this body runs, hence the
        /// static factory. Instance members cannot be used in a constructor initializer.
        /// </summary>
        public ToolStripImageBoxEx() : base(CreateControlInstance())
        {
            this.ImageBox.Size = this.Size;
        }

        public ToolStripImageBoxEx(string name) : this()
        {
            Name = name;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PictureBox ImageBox
        {
            get
            {
                PictureBox pictureBox = null;
                // If no control is hosted, a new PictureBox that is not attached to the item is
                // returned, so changes made through it do not appear on the strip.
                if (this.Control == null)
                {
                    pictureBox = new PictureBox { Size=this.Size};
                }
                else
                {
                    pictureBox = this.Control as PictureBox;
                    // Each read sets the hosted PictureBox to the item's current Size.
                    pictureBox.Size = this.Size;
                }
                return pictureBox;
            }
        }

        public Image PicImage
        {
            get
            {
                return ImageBox.Image;
            }
            set
            {
                ImageBox.Image = value;
            }
        }

        [DefaultValue(typeof(Size),"16,16")]
        public Size PicSize 
        {
            get
            {
                return ImageBox.Size;
            }
            set
            {
                ImageBox.Size = value;
            }
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
           
            base.OnSubscribeControlEvents(control);
        }
        protected override void OnUnsubscribeControlEvents(Control control)
        {
          
            base.OnUnsubscribeControlEvents(control);
        }

        
        private static Control CreateControlInstance()
        {
            return new System.Windows.Forms.PictureBox();
        }
    }
}
