/*
 * Builds a product picker control. On load it reads the ERP item set and creates clickable icon
 * tiles in four overlapping category panels. The category labels switch which panel is visible,
 * and clicking an icon highlights its tile and makes its "code#ext" Tag the current selection.
 * SetProductSelectInfo must run after load, because it searches the tiles built there: it marks
 * the customer's current product and disables every other icon. For HQ or single branches it also
 * starts a background version check, and a mismatch shows the notice and re-enables all icons. The
 * change button validates the chosen product against the business database and then posts it to
 * the server.
 */
using Selrolio.BI.Sys;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls.ButtonEx;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Sys;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selrolio.Middleware.Properties;

namespace Selrolio.Middleware.UI
{
    public partial class ProductSelectForm : UserControl
    {
        /// <summary>
        /// The icon chosen last. Its Tag is the selection value, and its parent tile panel carries
        /// the highlight background.
        /// </summary>
        private PictureBox _currSelectProductItem = null;
        /// <summary>
        /// Set together with the current item on every icon click. It only tells picIco_Click
        /// whether a highlight already exists that must be cleared.
        /// </summary>
        private PictureBox _lastSelectProductItem = null;
        /// <summary>
        /// Count of category labels and panels. It must match the label array built in the
        /// constructor and the cases in GetPanelByIndex.
        /// </summary>
        private const int _productCategoryQty = 4;
        /// <summary>
        /// 0 is retail, 1 catering, 2 special sale and 3 the fourth panel, following both the label
        /// order and GetPanelByIndex.
        /// </summary>
        private int _currProductCategorySelectItemIndex = 0;
        private readonly Label[] _allProductCategorySelectItem;
        /// <summary>
        /// Both config fields are stored by SetProductSelectInfo and read by CheckConfigVersion and
        /// btnChangeProduct_Click, so those need it called first.
        /// </summary>
        private CustConfigModel _custConfigInfo = null;
        private CustConfigBrsModel _branchConfigInfo = null;
        public ProductSelectForm()
        {
            InitializeComponent();
            // Built after InitializeComponent, because the label fields are null before it runs.
            _allProductCategorySelectItem = new Label[] { lblProductItem1, lblProductItem2, lblProductItem3, lblProductItem4 };
        }
        private void ProductSelectForm_Load(object sender, EventArgs e)
        {
            // Skips config reading while the control is hosted in the designer.
            if (!DesignMode)
            {
                loadErpItem();
            }
        }
        /// <summary>
        /// Gives each tile a slot number from a per-category counter, so tiles fill their panel's
        /// grid in the order the items arrive.
        /// </summary>
        private void loadErpItem()
        {
            var erpSetIns = AppConfigHelper.GetErpItemSetInstrance();
            int retailCount = 0;
            int cateringCount = 0;
            int specSaleCount = 0;
            foreach (var erpItem in erpSetIns)
            {
                // An item whose type matches none of the three categories gets slot 0, and its
                // tile is created but added to no panel.
                int currCount = 0;
                if (erpItem.ProductItemType == (int)ProductItemCategoryEnum.Retail)
                {
                    currCount = retailCount;
                }
                else if (erpItem.ProductItemType == (int)ProductItemCategoryEnum.Catering)
                {
                    currCount = cateringCount;
                }
                else if (erpItem.ProductItemType == (int)ProductItemCategoryEnum.SpecSale)
                {
                    currCount = specSaleCount;
                }
                Panel panel = CreateErpItemControl(currCount, erpItem.ProductIconUrl, erpItem.ProductCode, "", erpItem.ProductName);
                if (erpItem.ProductItemType == (int)ProductItemCategoryEnum.Retail)
                {
                    retailCount++;
                    ControlAddToPanel(panelRetail, panel);
                    // Code 27 adds a second retail tile with extension "9" in the next slot. The
                    // counter is bumped twice so that later retail tiles follow it. Example: if 27
                    // is the first retail item, its tiles take slots 0 and 1 and the next retail
                    // item takes slot 2.
                    if (erpItem.ProductCode == "27")
                    {
                        retailCount++;
                        Panel panelYR = CreateErpItemControl(currCount + 1, "pKMYD10", erpItem.ProductCode, "9", "御鼎");
                        ControlAddToPanel(panelRetail, panelYR);
                    }
                }
                else if (erpItem.ProductItemType == (int)ProductItemCategoryEnum.Catering)
                {
                    cateringCount++;
                    ControlAddToPanel(panelCatering, panel);
                }
                else if (erpItem.ProductItemType == (int)ProductItemCategoryEnum.SpecSale)
                {
                    specSaleCount++;
                    ControlAddToPanel(panelSpecSale, panel);
                }
                // This branch ignores the category. Items with these codes also get tiles in the
                // fourth panel at fixed slots 0 to 7, with extensions "1" to "8". So one code can
                // appear both in its category panel with an empty extension and here with an
                // extension. Because the slots are fixed, a repeated code would stack tiles on the
                // same spot.
                if (erpItem.ProductCode == "4")//腾云
                {
                    Panel panelYFSPZM = CreateErpItemControl(0, erpItem.ProductIconUrl, erpItem.ProductCode, "1", "云蛙专卖");
                    Panel panelYFSPSG = CreateErpItemControl(1, erpItem.ProductIconUrl, erpItem.ProductCode, "2", "云蛙水果");
                    Panel panelYFSPSP = CreateErpItemControl(2, erpItem.ProductIconUrl, erpItem.ProductCode, "3", "云蛙食品");
                    Panel panelYFSPJS = CreateErpItemControl(3, erpItem.ProductIconUrl, erpItem.ProductCode, "4", "云蛙酒水");
                    ControlAddToPanel(panelTengYun, panelYFSPZM);
                    ControlAddToPanel(panelTengYun, panelYFSPSG);
                    ControlAddToPanel(panelTengYun, panelYFSPSP);
                    ControlAddToPanel(panelTengYun, panelYFSPJS);
                }
                else if (erpItem.ProductCode == "21")
                {
                    Panel panelYFMYYE = CreateErpItemControl(4, erpItem.ProductIconUrl, erpItem.ProductCode, "5", "云蛙母婴");
                    ControlAddToPanel(panelTengYun, panelYFMYYE);
                }
                else if (erpItem.ProductCode == "29")
                {
                    Panel panelYFFSPZM = CreateErpItemControl(5, erpItem.ProductIconUrl, erpItem.ProductCode, "6", "云蛙服饰");
                    ControlAddToPanel(panelTengYun, panelYFFSPZM);
                }
                else if (erpItem.ProductCode == "19")
                {
                    Panel panelYFHB = CreateErpItemControl(6, erpItem.ProductIconUrl, erpItem.ProductCode, "7", "云蛙烘焙");
                    ControlAddToPanel(panelTengYun, panelYFHB);
                }
                else if (erpItem.ProductCode == "18")
                {
                    Panel panelYFHB = CreateErpItemControl(7, erpItem.ProductIconUrl, erpItem.ProductCode, "8", "云鲸");
                    ControlAddToPanel(panelTengYun, panelYFHB);
                }
            }
        }
        /// <summary>
        /// Lays tiles on a five-column grid of 96-pixel cells. Example: currCount 7 gives column 2,
        /// row 1, so x = 4 + 192 = 196 and y = 10 + 96 = 106. The icon image is looked up by
        /// resource name, and the "as" cast leaves it null when the object is not an Image. The Tag
        /// joins code and extension, e.g. "4#1", or "21#" when the extension is empty.
        /// </summary>
        private Panel CreateErpItemControl(int currCount, string ico, string productCode, string productCodeExt, string productName)
        {
            var initX = 4;
            var initY = 10;
            int locationX = initX + 96 * (currCount % 5);
            int locationY = initY + 96 * (currCount / 5);
            Panel panel = new Panel()
            {
                BackgroundImage = null,
                BackgroundImageLayout = ImageLayout.Center,
                Size = new Size(96, 95),
                Location = new Point(locationX, locationY),
            };
            PictureBox picIco = new PictureBox()
            {
                Name = "picIco",
                BackgroundImageLayout = ImageLayout.Center,
                Image = Resources.ResourceManager.GetObject(ico) as Image,
                Location = new Point(24, 16),
                Size = new Size(50, 50),
                BackColor = Color.Transparent,
                Tag = $"{productCode}#{productCodeExt}"
            };
            // Only the icon reacts to clicks; the tile panel and the name label do not.
            picIco.Click += new EventHandler(picIco_Click);
            Label lblProductName = new Label()
            {
                Location = new Point(10, 70),
                Size = new Size(75, 12),
                Text = productName,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };
            panel.Controls.Add(picIco);
            panel.Controls.Add(lblProductName);
            return panel;
        }
        private void ControlAddToPanel(Panel panel, Panel panelItem)
        {
            panel.Controls.Add(panelItem);
        }
        private void lblProductItem1_Click(object sender, EventArgs e)
        {
            _currProductCategorySelectItemIndex = 0;
            SetCurrProductCategorySelectItemStyle();
        }
        private void lblProductItem2_Click(object sender, EventArgs e)
        {
            _currProductCategorySelectItemIndex = 1;
            SetCurrProductCategorySelectItemStyle();
        }
        private void lblProductItem3_Click(object sender, EventArgs e)
        {
            _currProductCategorySelectItemIndex = 2;
            SetCurrProductCategorySelectItemStyle();
        }
        private void lblProductItem4_Click(object sender, EventArgs e)
        {
            _currProductCategorySelectItemIndex = 3;
            SetCurrProductCategorySelectItemStyle();
        }
        /// <summary>
        /// The underline x is 80 times the index, which matches the 80-pixel label width. Example:
        /// index 2 gives x = 160, the left edge of the third label. All four panels share one
        /// location and size, so visibility alone decides which one is seen.
        /// </summary>
        private void SetCurrProductCategorySelectItemStyle()
        {
            int locationX = 80 * _currProductCategorySelectItemIndex;
            lblLineBold.Location = new Point(locationX, 75);
            _allProductCategorySelectItem[_currProductCategorySelectItemIndex].ForeColor = Color.FromArgb(78, 112, 176);
            GetPanelByIndex(_currProductCategorySelectItemIndex).Visible = true;
            // Every other label is reset to black and every other panel hidden, so exactly one
            // category stays shown.
            for (int i = 0; i < _productCategoryQty; i++)
            {
                if (i == _currProductCategorySelectItemIndex)
                {
                    continue;
                }
                _allProductCategorySelectItem[i].ForeColor = Color.Black;
                GetPanelByIndex(i).Visible = false;
            }
        }
        /// <summary>
        /// Index 0 and any out-of-range index both map to the retail panel.
        /// </summary>
        private Panel GetPanelByIndex(int index)
        {
            switch (index)
            {
                case 1:
                    return panelCatering;
                case 2:
                    return panelSpecSale;
                case 3:
                    return panelTengYun;
                default:
                    return panelRetail;
            }
        }
        /// <summary>
        /// Clears the old tile's highlight before recording the new one. SetProductSelectInfo also
        /// calls this directly with a null EventArgs.
        /// </summary>
        private void picIco_Click(object sender, EventArgs e)
        {
            if (_lastSelectProductItem != null)
            {
                ((Panel)_currSelectProductItem.Parent).BackgroundImage = null;
            }
            PictureBox box = (PictureBox)sender;
            _currSelectProductItem = box;
            _lastSelectProductItem = box;
            ((Panel)_currSelectProductItem.Parent).BackgroundImage = Resources.pChooseBG;
        }
        /// <summary>
        /// Returns the Tag text only when it contains '#'. It returns null when nothing has been
        /// selected. A tile with an empty extension still yields "code#".
        /// </summary>
        public string GetProductSelectInfo()
        {
            var currInfoStr = Convert.ToString(_currSelectProductItem?.Tag);
            if (!string.IsNullOrWhiteSpace(currInfoStr) && currInfoStr.Contains("#"))
            {
                return currInfoStr;
            }
            return null;
        }
        /// <summary>
        /// The configs are stored before CheckConfigVersion because its task reads them. The tile
        /// whose Tag equals code + '#' + ext has its category shown and its icon selected; every
        /// other icon is disabled. If several tiles match, the last one wins, in the order retail,
        /// catering, special sale, fourth panel. It returns true on every path that completes.
        /// </summary>
        public bool SetProductSelectInfo(CustConfigModel cust,CustConfigBrsModel custBr)
        {
            _custConfigInfo = cust;
            _branchConfigInfo = custBr;
            if (BranchType.IsBranchTypeHQOrSingle(custBr.BranchType))
            {
                CheckConfigVersion();
            }
            string currProductCode = cust.ProductCode;
            string currProductCodeExt = cust.ProductCodeExt;
            foreach (var item in panelRetail.Controls)
            {
                if (item is Panel)
                {
                    // searchAllChildren is false, so only the tile panel's direct children are
                    // searched, where the icon named "picIco" sits.
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    if ((string)picIco?.Tag == currProductCode + '#' + currProductCodeExt)
                    {
                        lblProductItem1_Click(null, null);
                        picIco_Click(picIco, null);
                    }
                    else
                    {
                        picIco.Enabled = false;
                    }
                }
            }
            foreach (var item in panelCatering.Controls)
            {
                if (item is Panel)
                {
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    if ((string)picIco?.Tag == currProductCode + '#' + currProductCodeExt)
                    {
                        lblProductItem2_Click(null, null);
                        picIco_Click(picIco, null);
                    }
                    else
                    {
                        picIco.Enabled = false;
                    }
                }
            }
            foreach (var item in panelSpecSale.Controls)
            {
                if (item is Panel)
                {
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    if ((string)picIco?.Tag == currProductCode + '#' + currProductCodeExt)
                    {
                        lblProductItem3_Click(null, null);
                        picIco_Click(picIco, null);
                    }
                    else
                    {
                        picIco.Enabled = false;
                    }
                }
            }
            foreach (var item in panelTengYun.Controls)
            {
                if (item is Panel)
                {
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    if ((string)picIco?.Tag == currProductCode + '#' + currProductCodeExt)
                    {
                        lblProductItem4_Click(null, null);
                        picIco_Click(picIco, null);
                    }
                    else
                    {
                        picIco.Enabled = false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The database comparison runs on a thread-pool task. The notice and enabling changes go
        /// through BeginInvoke because controls must be touched on the UI thread.
        /// </summary>
        public void CheckConfigVersion()
        {
            Task.Factory.StartNew(() =>
            {
                var isSameVersion = SysBI.CheckConfigVersion(_custConfigInfo.ProductCode, _custConfigInfo.ProductCodeExt, _branchConfigInfo.SqlConStr);
                if (!isSameVersion)
                {
                    //提示
                    BeginInvoke(new Action(() =>
                    {
                        panelNotice.Show();//如果提示了所有的Enabled都放开让用户在选择一次
                        ResettingProductEnabled();
                    }));
                }
            });
        }
        /// <summary>
        /// Rejects an empty selection and also one equal to the customer's current product.
        /// </summary>
        private void btnChangeProduct_Click(object sender, EventArgs e)
        {
            var selectInfo = GetProductSelectInfo();
            if (selectInfo == null || selectInfo == (_custConfigInfo.ProductCode + '#' + _custConfigInfo.ProductCodeExt))
            {
                MessageBoxEx.Show(this, "还未选择一个新的产品");
                return;
            }
            // Index 1 exists because GetProductSelectInfo only returns text containing '#'.
            var productCode = selectInfo.Split(new char[] { '#' })[0];
            var productCodeExt = selectInfo.Split(new char[] { '#' })[1];
            // The same version check runs here, synchronously on the UI thread, for the newly
            // chosen code and extension.
            var isSameVersion = SysBI.CheckConfigVersion(productCode, productCodeExt, _branchConfigInfo.SqlConStr);
            if (!isSameVersion)
            {
                MessageBoxEx.Show(this, "当前选择的产品类型与业务库的产品类型不匹配");
                return;
            }
            var url = $"{AppConfigHelper._baseUrl}/api/base/clientsync/UpdateProductId";
            var logCh = SysLogChannel.GetInstrance(_custConfigInfo.CustId, _branchConfigInfo.BranchNo, _custConfigInfo.ProductCode);
            // Posts the customer id with the new code and extension as JSON.
            var tupPostHttp = HttpHelper.PostHttp<KmmResult<bool>>(logCh, url, JsonHelper.ToJsonStr(new { Custid = logCh.custId, ProductCode = productCode, ProductCodeExt = productCodeExt }), null);
            // Success needs all four: the request succeeded, a result came back, the result
            // reports OK, and its data flag is true.
            if (tupPostHttp.Item1 && tupPostHttp.Item2 != null && tupPostHttp.Item2.IsOk && tupPostHttp.Item2.data)
            {
                MessageBoxEx.Notice("更新成功，重启助手或助手上的运行状态后生效");
            }
            else
            {
                MessageBoxEx.Show(this, $"更新失败{tupPostHttp.Item2?.msg}");
            }
        }
        /// <summary>
        /// Undoes the disabling done by SetProductSelectInfo across all four panels so the user can
        /// pick any product again.
        /// </summary>
        private void ResettingProductEnabled()
        {
            foreach (var item in panelRetail.Controls)
            {
                if (item is Panel)
                {
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    picIco.Enabled = true;
                }
            }
            foreach (var item in panelCatering.Controls)
            {
                if (item is Panel)
                {
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    picIco.Enabled = true;
                }
            }
            foreach (var item in panelSpecSale.Controls)
            {
                if (item is Panel)
                {
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    picIco.Enabled = true;
                }
            }
            foreach (var item in panelTengYun.Controls)
            {
                if (item is Panel)
                {
                    PictureBox picIco = (PictureBox)((Panel)item).Controls.Find("picIco", false)?.FirstOrDefault();
                    picIco.Enabled = true;
                }
            }
        }
    }
}
