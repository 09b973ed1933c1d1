/*
 * Prices one sale line against the cached promotion table and works out which promotion sheets
 * apply to it. GetItemPricebyPromotion is the entry point. It takes the contract price from
 * ItemDAO and asks GetItemPC and GetItemPS for a special price and an item promotion. It then
 * falls back, record by record, to the brand, category and supplier lookups, and returns one
 * record, or two when only part of the quantity is promoted. Every lookup filters
 * BufferList.PromotionTable by PromotionModel and PromotionFun codes, by the member's card class
 * and, for timed rows, by the current time of day, then takes the first row of a descending sort.
 * The DataTable methods hand whole sorted row sets back for order-level promotions, and per-member
 * purchase counts come from VipDao.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using LordaTec.App_Code;
using LordaTec.DAO;
using LordaTec.Model;
using LordaTec.CommonUtil;

namespace LordaTec.BLL
{
    /// <summary>
    /// Holds no fields: every method reads the shared BufferList cache and creates its DAO objects
    /// per call, so a new instance per lookup, as the pricing method creates, behaves the same as
    /// reusing one.
    /// </summary>
    public class PromotionBLL
    {

        /// <summary>
        /// Returns the pricing records for itemObj, each with the promotion sheet id that set its
        /// price, if any. The first record starts at the retail price, then at a positive contract
        /// price. After that the special price, the item promotion, and the brand, category and
        /// supplier lookups are tried in that order, and each step only replaces a price with a
        /// lower one, or an equal one for the item promotion.
        /// </summary>
        public List<ItemrecordModel> GetItemPricebyPromotion(string BranchId, Vip mainVip, Item itemObj, bool openYs)
        {
            // Built here and returned at the end; the steps below reprice its records in place
            // through lstRecord.First() and the foreach loops.
            List<ItemrecordModel> lstRecord = new List<ItemrecordModel>();

            // TVip is the member used only for the contract-price lookup and may be cleared below,
            // while mainVip still drives every promotion lookup and purchase-count check.
            Vip TVip = mainVip;

            // Only a member with a non-empty Id is subject to the balance rule; otherwise TVip
            // stays exactly what was passed in.
            if (mainVip != null && BaseUtil.VarToStr(mainVip.Id) != "")
            {
                // When the Retail_Balance_NoDiscount setting is "1", a member whose Balance is
                // below Retail_Balance_Min gets the non-member contract price. Example: minimum
                // 100 and balance 40 gives TVip null; balance 150 keeps the member.
                SysSetting sys = App_Code.BufferList.GetSysSettingById("Retail_Balance_NoDiscount");
                if (sys != null && sys.Value == "1")
                {
                    SysSetting sys2 = App_Code.BufferList.GetSysSettingById("Retail_Balance_Min");
                    double VipBalance = sys2 == null || BaseUtil.VarToStr(sys2.Value) == "" ? 0 : Convert.ToDouble(sys2.Value);
                    if (VipBalance > mainVip.Balance)
                    {
                        TVip = null;
                    }
                }
            }

            // The code below treats 0 or less as no contract price, testing Contract_ItemPrice > 0
            // before every use of it.
            double Contract_ItemPrice = new ItemDAO().GetVIPPrice(BranchId, TVip, itemObj, openYs);

            double PC_Price = 0;
            bool isPCLimit = false;
            // Returns the sheet id and writes price and limit flag through ref; with no match the
            // id is empty and PC_Price stays 0, which disables the special price because every
            // later comparison needs PC_Price > 0.
            string PC_ID = new PromotionBLL().GetItemPC(BranchId, mainVip, itemObj, Contract_ItemPrice, ref PC_Price, ref isPCLimit, openYs);//特价

            #region 购买次数
            // isPCLimit is only true when a member was passed and the matched row is a
            // PromotionFlag "1" row with a day or month times value, so mainVip is non-null here.
            if (!string.IsNullOrEmpty(PC_ID) && isPCLimit)
            {
                // A false answer zeroes the price, which drops the special price later, while
                // PC_ID keeps its value.
                bool TimesFlag = new VipDao().GetVipDayMonthRetailTimes(mainVip.Id, PC_ID, BranchId);
                if (!TimesFlag)
                {//超过数量
                    PC_Price = 0;
                }
            }
            #endregion

            // These ref outputs stay 0 unless GetItemPS matches a row; the day and month caps then
            // limit how many units get the promotion.
            double Ps_Count = 0, PS_Price = 0, Ps_VipDayBuyLimit = 0, Ps_VipMonthBuyLimit = 0;
            double PromotionIntegral = 0;
            bool isPsLimit = false;
            // Ps_Count comes back already capped by the line quantity, the row's per-sale limitQty
            // and the remaining overall quantity; PS_Price is the promoted unit price.
            string PS_ID = new PromotionBLL().GetItemPS(BranchId, mainVip, itemObj, Contract_ItemPrice, ref Ps_Count, ref PS_Price, ref Ps_VipDayBuyLimit, ref Ps_VipMonthBuyLimit, ref PromotionIntegral, ref isPsLimit, openYs);//促销（有序时间段与无序时间段的促销，累加购买次数）

            #region 购买次数
            // Same times check as for the special price: exceeding it zeroes PS_Price so the item
            // promotion is skipped, though PS_ID and Ps_Count keep their values.
            if (!string.IsNullOrEmpty(PS_ID) && isPsLimit)
            {
                bool TimesFlag = new VipDao().GetVipDayMonthRetailTimes(mainVip.Id, PS_ID, BranchId);
                if (!TimesFlag)
                {//超过数量
                    PS_Price = 0;
                }
            }
            #endregion

            #region 购买数量计算
            //购买数量超过单品促销设置数量
            if (mainVip != null && !string.IsNullOrEmpty(mainVip.Id) && (Ps_VipDayBuyLimit + Ps_VipMonthBuyLimit) > 0)
            {
                double dayNum = 0;
                double monthNum = 0;
                // Reads how many units of this item the member has already bought under PS_ID
                // today and this month, then lowers Ps_Count to what remains under each positive
                // cap. Example: month cap 10 with 7 bought leaves 3, day cap 2 with 1 bought
                // leaves 1, so a Ps_Count of 4 becomes 1.
                new VipDao().GetVipDayMonthRetailNum(itemObj.Id, itemObj.BarCode, mainVip.Id, PS_ID, ref dayNum, ref monthNum);
                if (Ps_VipMonthBuyLimit > 0)
                {
                    Ps_Count = Math.Min(Ps_Count, (Ps_VipMonthBuyLimit - monthNum));
                }

                if (Ps_VipDayBuyLimit > 0)
                {
                    Ps_Count = Math.Min(Ps_Count, (Ps_VipDayBuyLimit - dayNum));
                }
                // A cap already reached, or exceeded so the remainder is negative, clears the
                // promotion entirely, so no record is split off for it.
                if (Ps_Count <= 0)
                {
                    PS_ID = string.Empty;
                    Ps_Count = 0;
                    PS_Price = 0;
                }
            }
            #endregion

            //记录
            ItemrecordModel ItemRecord = new ItemrecordModel();



            // The first record always exists; it is the base the steps below reprice, and the only
            // record unless the item promotion covers just part of the quantity.
            lstRecord.Add(ItemRecord);


            //先根据零售价赋值
            lstRecord.First().ItemPrice = itemObj.RetailPrice;
            // Math.Abs makes a negative quantity price the same as a positive one; the split
            // quantities below are taken from this absolute value too.
            lstRecord.First().ItemQuantity = Math.Abs(itemObj.ItemQty);
            lstRecord.First().PromotionIntegral = PromotionIntegral;

            //存在协议价，赋值
            if (Contract_ItemPrice > 0)
            {
                // A positive contract price replaces the retail price outright, even when it is
                // higher, and becomes the price every promotion must undercut.
                lstRecord.First().ItemPrice = Contract_ItemPrice;
            }


            //如果是特价商品
            bool SpecialFlag = false;
            // Promotion pricing runs only when the item promotion carries no Integral value.
            // Otherwise the line keeps the retail or contract price, PromotionIntegral is reset to
            // 0, no sheet id is assigned, and that single record is returned.
            if (PromotionIntegral == 0)
            {
                SpecialFlag = true;
            }
            else
            {
                //实际积分所在记录的积分赋值为0
                lstRecord.First().PromotionIntegral = 0;
            }

            // 限制单品、品牌、品类、供应商在优惠促销内享受优惠
            if (SpecialFlag)
            {
              
                #region 单品、品牌、品类、供应商在优惠促销时不享受额外优惠
                // The special price applies only when it is positive and strictly lower than the
                // current price. Example: contract price 12 and PC_Price 10 gives 10 with PC_ID; a
                // PC_Price of 12 leaves the contract price.
                if (lstRecord.First().ItemPrice > PC_Price && PC_Price > 0)
                {
                    lstRecord.First().ItemPrice = PC_Price;//特价
                    lstRecord.First().PromotionSheetId = PC_ID;
                    lstRecord.First().AllPromotionSheetId = PC_ID;
                }

                // The item promotion also wins ties (>=), and because it is checked after the
                // special price it can replace both that price and its sheet id.
                if (lstRecord.First().ItemPrice >= PS_Price && PS_Price > 0)//单品促销
                {
                    // When fewer units qualify than were bought, the line is split: a new record
                    // takes Ps_Count units at PS_Price and the first keeps the rest at its current
                    // price. Example: quantity 5 and Ps_Count 2 give 3 units at the old price plus
                    // 2 at PS_Price.
                    if (Ps_Count < Math.Abs(itemObj.ItemQty))
                    {//存在未参与商品
                        ItemrecordModel r = new ItemrecordModel();
                        r.ItemPrice = PS_Price;
                        r.ItemQuantity = Ps_Count;
                        r.PromotionSheetId = PS_ID;
                        r.AllPromotionSheetId = PS_ID;//单品促销多个
                        r.PromotionIntegral = PromotionIntegral;
                        lstRecord.Add(r);
                        // The first record keeps only the unpromoted remainder, so the two
                        // quantities still add up to the absolute line quantity.
                        lstRecord.First().ItemQuantity = Math.Abs(itemObj.ItemQty) - Ps_Count;
                    }
                    else
                    {
                        lstRecord.First().ItemPrice = PS_Price;
                        lstRecord.First().PromotionSheetId = PS_ID;
                        lstRecord.First().AllPromotionSheetId = PS_ID;//单品促销多个
                    }
                    // Reversing puts the promoted record first and the remainder second; with a
                    // single record it changes nothing.
                    lstRecord.Reverse();
                }

                // Each record without a sheet id tries brand, then category, then supplier. The
                // first step that sets a lower positive price stops the later ones, because each
                // tests PromotionSheetId again. The lookups depend only on the item and member, so
                // both halves of a split get the same answers.
                foreach (ItemrecordModel model in lstRecord)
                {
                    // A record that already holds a special-price or item-promotion sheet id is
                    // not repriced by brand, category or supplier.
                    if (string.IsNullOrEmpty(model.PromotionSheetId))
                    {
                        //获取品牌价格
                        double PL_Price = 0;
                        bool isPlLimit = false;
                        // Passes Contract_ItemPrice as the sell price the lookup may discount
                        // from; if the item is on the sheet's excluded list, the id comes back
                        // with PL_Price still 0 and nothing is applied.
                        string PL_ID = new PromotionBLL().GetItemPLbrandPrice(BranchId, mainVip, itemObj, Contract_ItemPrice, ref PL_Price, ref isPlLimit, openYs);//品牌
                        #region 购买次数
                        if (!string.IsNullOrEmpty(PL_ID) && isPlLimit)
                        {
                            bool TimesFlag = new VipDao().GetVipDayMonthRetailTimes(mainVip.Id, PL_ID, BranchId);
                            if (!TimesFlag)
                            {//超过数量
                                PL_Price = 0;
                            }
                        }
                        #endregion

                        // Strictly lower only: a brand price equal to the current price leaves the
                        // record without a sheet id, so the category lookup runs next.
                        if (model.ItemPrice > PL_Price && PL_Price > 0)
                        {
                            model.ItemPrice = PL_Price;
                            model.PromotionSheetId = PL_ID;
                            model.AllPromotionSheetId = PL_ID;
                        }

                    }

                    // Reached only when neither the earlier promotions nor the brand step set a
                    // sheet id on this record.
                    if (string.IsNullOrEmpty(model.PromotionSheetId))
                    {
                        //获取品类价格
                        double PX_Price = 0;
                        bool isPXLimit = false;
                        // Category lookup, gated and times-checked the same way as the brand step.
                        string PX_ID = new PromotionBLL().GetItemPLcategory(BranchId, mainVip, itemObj, Contract_ItemPrice, ref PX_Price, ref isPXLimit, openYs);//品类
                        #region 购买次数
                        if (!string.IsNullOrEmpty(PX_ID) && isPXLimit)
                        {
                            bool TimesFlag = new VipDao().GetVipDayMonthRetailTimes(mainVip.Id, PX_ID, BranchId);
                            if (!TimesFlag)
                            {//超过数量
                                PX_Price = 0;
                            }
                        }
                        #endregion

                        if (model.ItemPrice > PX_Price && PX_Price > 0)
                        {
                            model.ItemPrice = PX_Price;
                            model.PromotionSheetId = PX_ID;
                            model.AllPromotionSheetId = PX_ID;
                        }
                    }

                    // Last fallback, reached only when brand and category both left the record
                    // without a sheet id.
                    if (string.IsNullOrEmpty(model.PromotionSheetId))
                    {
                        //获取供应商价格
                        double PX_Price = 0;
                        bool isPXLimit = false;
                        // Supplier lookup; it reuses the PX_ names, which is allowed because each
                        // if-block has its own scope.
                        string PX_ID = new PromotionBLL().GetItemPLsupplier(BranchId, mainVip, itemObj, Contract_ItemPrice, ref PX_Price, ref isPXLimit, openYs);//供应商
                        #region 购买次数
                        if (!string.IsNullOrEmpty(PX_ID) && isPXLimit)
                        {
                            bool TimesFlag = new VipDao().GetVipDayMonthRetailTimes(mainVip.Id, PX_ID, BranchId);
                            if (!TimesFlag)
                            {//超过数量
                                PX_Price = 0;
                            }
                        }
                        #endregion

                        // Same strictly-lower rule as the brand and category steps.
                        if (model.ItemPrice > PX_Price && PX_Price > 0)
                        {
                            model.ItemPrice = PX_Price;
                            model.PromotionSheetId = PX_ID;
                            model.AllPromotionSheetId = PX_ID;
                        }
                    }
                }

                #endregion


                //最后赋值协议价
                foreach (ItemrecordModel model in lstRecord)
                {
                    // Final cap: any record priced above a positive contract price is reset to
                    // that price and loses both sheet ids.
                    if (model.ItemPrice > Contract_ItemPrice && Contract_ItemPrice > 0)
                    {
                        model.ItemPrice = Contract_ItemPrice;
                        model.PromotionSheetId = string.Empty;
                        model.AllPromotionSheetId = string.Empty; //失去促销价，促销单号为空
                    }
                }
            }
            
            // One record, or two after a split with the promoted record first; the list is never
            // empty.
            return lstRecord;
        }

        /// <summary>
        /// 获取单品促销价格
        /// </summary>
        /// <param name="itemID">商品ID</param>
        /// <returns></returns>
        public double GetItemPS(string BranchId, string itemID, double itemPrice)
        {
            // Takes the newest PromotionFun "6" row for itemID whose PromotionFlag is "0" or "2",
            // without checking card class, barcode or time of day, and returns its PromotionPrice,
            // or 0 when no row matches.
            double promotion_Price = 0;

            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].VarToStr() == "6" && (a["PromotionFlag"].VarToStr() == "0" ||
              a["PromotionFlag"].VarToStr() == "2") && a["ItemId"].VarToStr() == itemID.VarToStr()).OrderByDescending(a => a["OperDate"]).ToList();
            if (current.Count > 0)
            {//单品促销

                // OrderByDescending on OperDate makes First() the most recently operated row.
                promotion_Price = (current.First()["PromotionPrice"]).VarToFloat();
            }
            return promotion_Price;
        }

        ///<summary>
        ///是否存在日期单品促销
        ///</summary>
        public bool IsExistItemPSDate(string BranchId, string itemID)
        {
            // True when any PromotionFun "24" row for itemID with PromotionFlag "0" or "2" has a
            // StartTime to EndTime window containing the current time. Times compare as HHmm
            // integers, so "08:30" becomes 830 and 14:05 becomes 1405; a window that ends before
            // it starts, such as 22:00 to 02:00, never matches.
            bool Flag = false;
            Flag = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].VarToStr() == "24" && (a["PromotionFlag"].VarToStr() == "0" || a["PromotionFlag"].VarToStr() == "2") &&
                a["StartTime"].VarToStr().Replace(":", "").VarToInt() <= DateTime.Now.ToString("HHmm").VarToInt() && a["EndTime"].VarToStr().Replace(":", "").VarToInt() >=
                DateTime.Now.ToString("HHmm").VarToInt() && a["ItemId"].VarToStr() == itemID.VarToStr()).ToList().Count() > 0 ? true : false;
            return Flag;
        }

        /// <summary>
        /// 获取同时促销，选出最低促销价
        /// </summary>
        public string GetItemPC(string BranchId, Vip mainVip, Item itemObj, double itemSellPrice, ref double itemPrice, ref bool isLimitVipTimes, bool openYs)
        {
            string VipClsId;
            string strId = string.Empty;

            // Early exit when the cache has no PromotionFun "2" or "7" row at all; the id stays
            // empty and both ref outputs are left untouched.
            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => (a["PromotionFun"].ToString() == "2" || a["PromotionFun"].ToString() == "7")).ToList();

            if (current.Count == 0)
            {
                return strId;
            }

            DateTime dtNow = DateTime.Now;


            VipClsId = string.Empty;

            // The card class id is matched against each row's VipClsId column: PromotionFlag "0"
            // rows apply to everyone, "1" rows need the id inside a comma-wrapped list (",A,B,"
            // contains ",B,"), and "2" rows need an exact match.
            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // Pairs PromotionModel "1" with PromotionFun "2" and model "2" with fun "7", requires
            // both item id and barcode to match, and sorts newest OperDate first so First() is the
            // latest sheet.
            List<DataRow> resLimt = BufferList.PromotionTable.AsEnumerable().Where(a => (a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "2"
            || a["PromotionModel"].VarToStr() == "2" && a["PromotionFun"].VarToStr() == "7") && (a["PromotionFlag"].VarToStr() == "0" ||
                (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                && a["ItemId"].VarToStr() == itemObj.Id.VarToStr() && a["Barcode"].VarToStr() == itemObj.BarCode.VarToStr()).OrderByDescending(a => a["OperDate"]).ToList();


            // Only the newest row is checked against ThresholdQty; if the line quantity is below
            // it, the method returns an empty id even when an older row would qualify. Example:
            // ThresholdQty 3 with quantity 2 gives no special price.
            if (resLimt.Count > 0 && Convert.ToDouble(resLimt.First()["ThresholdQty"]) <= Math.Abs(itemObj.ItemQty))
            {
                strId = resLimt.First()["Id"].ToString();
                string promotionDest = resLimt.First()["PromotionDest"].ToString();
                string discount = resLimt.First()["Discount"].ToString();
                string PPrice = resLimt.First()["PromotionPrice"].ToString();
                string VipDiscountFlag = resLimt.First()["VipDiscountFlag"].ToString();


                #region 购买会员次数
                // isLimitVipTimes is set only for PromotionFlag "1" rows whose day or month times
                // value is not "0", and only when a member was passed; the caller then asks VipDao
                // whether the member may still use the sheet.
                if (mainVip != null)
                {
                    string PromotionFlag = resLimt.First()["PromotionFlag"].ToString().Trim();//会员限制次数开关（0无会员限制/1有会员记限制/2卡类别限制）
                    string VipJoinTimesPreDay = resLimt.First()["VipJoinTimesPreDay"].ToString().Trim(); //每会员会员限制次数/天
                    string VipJoinTimesPreMonth = resLimt.First()["VipJoinTimesPreMonth"].ToString().Trim();

                    if (PromotionFlag != "1")
                        isLimitVipTimes = false;
                    else if ((VipJoinTimesPreDay == "0" && VipJoinTimesPreMonth == "0"))
                        isLimitVipTimes = false;
                    else
                        isLimitVipTimes = true;
                }
                else
                {
                    isLimitVipTimes = false;
                }
                #endregion


                itemPrice = Convert.ToDouble(PPrice);

                // PromotionDest "1" instead prices at retail price times Discount, for example 20
                // × 0.8 = 16.
                if (promotionDest == "1")
                {
                    itemPrice = itemObj.RetailPrice * Convert.ToDouble(discount);
                }

                // The member's own discount can stack on the promotion price only when the row's
                // VipDiscountFlag is "1".
                if (mainVip != null && mainVip.VipClsMode != null && itemObj != null && VipDiscountFlag == "1")
                {
                    if (mainVip.VipClsMode.PreferentialType == "1")
                    {
                        double newPreferentialDiscount = new PromotionDao().getNewDiscount(mainVip, itemObj, openYs);
                        // For PreferentialType "1", the discount from getNewDiscount applies only
                        // when it is positive, the item's POSDiscountFlag is "1" and the price is
                        // still above MinRetailPrice; the result never goes below a positive
                        // MinRetailPrice. Example: 18 × 0.9 = 16.2 against a minimum of 17 gives
                        // 17.
                        if (VipClsId.Length > 0 && newPreferentialDiscount > 0
                            && itemObj.POSDiscountFlag == "1" && itemPrice > itemObj.MinRetailPrice)//itemPrice比较时使用折后价
                        {
                            if (itemObj.MinRetailPrice > (itemPrice * newPreferentialDiscount) && itemObj.MinRetailPrice > 0)
                            {
                                itemPrice = itemObj.MinRetailPrice;
                            }else{
                                itemPrice = itemPrice * newPreferentialDiscount;
                            }
                        }

                    }
                    else
                    {
                        // Other preferential types, when the caller passes a contract price, replace
                        // the price with that contract price times the row's discount.
                        if (Convert.ToDouble(discount) > 0 && itemSellPrice > 0)
                        {
                            itemPrice = itemSellPrice * Convert.ToDouble(discount);
                        }
                    }

                }
            }

            // Empty when nothing qualified; otherwise the sheet id, returned even if the caller's
            // times check later zeroes the price.
            return strId;
        }

        /// <summary>
        /// 获取单品促销价格
        /// </summary>
        public string GetItemPS(string BranchId, Vip mainVip, Item itemObj, double itemSellPrice, ref double Ps_Count, ref double Ps_Price, ref double VipDayLimitNum, ref double VipMonthLimitNum, ref double PromotionIntegral, ref bool isLimitPS, bool openYs)
        {
            string VipClsId;

            string strId = string.Empty;

            // Early exit unless some row has PromotionFun 1, 6, 24 or 25; the grouping of the four
            // tests does not change that.
            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => (a["PromotionFun"].ToString() == "1" || a["PromotionFun"].ToString() == "6" || a["PromotionFun"].ToString() == "24") || a["PromotionFun"].ToString() == "25").ToList();
            if (current.Count == 0)
            {
                return strId;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // Untimed item promotions: model "1" with fun "1" or model "2" with fun "6", the same
            // card-class rule as GetItemPC, item id and barcode both matching, newest OperDate
            // first.
            List<DataRow> res = BufferList.PromotionTable.AsEnumerable().Where(a => (a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "1" || a["PromotionModel"].VarToStr() == "2" && a["PromotionFun"].VarToStr() == "6")
                && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                && a["ItemId"].VarToStr() == itemObj.Id.VarToStr() && a["Barcode"].VarToStr() == itemObj.BarCode.VarToStr()).OrderByDescending(a => a["OperDate"]).ToList();


            // Timed rows (model "1" with fun "25", model "2" with fun "24") are looked up only
            // when ValuationFlag is not "0". Any timed match replaces the untimed list outright,
            // so a row in its time window wins over a newer untimed row.
            if (itemObj.ValuationFlag != "0")//VSS1481 计重类商品不匹配定时促销（有序，无序）
            {
                List<DataRow> res_Date = BufferList.PromotionTable.AsEnumerable().Where(a => (a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "25"
                 || a["PromotionModel"].VarToStr() == "2" && a["PromotionFun"].VarToStr() == "24") && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                   && a["StartTime"].VarToStr().Replace(":", "").VarToInt() <= DateTime.Now.ToString("HHmm").VarToInt() && (a["EndTime"].VarToStr().Replace(":", "").VarToInt() >= DateTime.Now.ToString("HHmm").VarToInt()
                   && a["ItemId"].VarToStr() == itemObj.Id.VarToStr()) && a["Barcode"].VarToStr() == itemObj.BarCode.VarToStr()).OrderByDescending(a => a["OperDate"]).ToList();
                // When no timed row is in its window, res stays the untimed list built above.
                if (res_Date.Count > 0)
                {//有个定时
                    res = res_Date;
                }
            }


            if (res.Count > 0)
            {
                strId = res.First()["Id"].ToString();

                string promotionDest = res.First()["PromotionDest"].ToString();
                string discount = res.First()["Discount"].ToString();
                string PPrice = res.First()["PromotionPrice"].ToString();

                // limitQty caps the units per sale; an OverAlllimitQty of 0 or less means no
                // overall cap and becomes 1,000,000.
                Double Count = Convert.ToDouble(res.First()["limitQty"].ToString());

                double OverCount = Convert.ToDouble(res.First()["OverAlllimitQty"].ToString()) <= 0 ? 1000000 : Convert.ToDouble(res.First()["OverAlllimitQty"].ToString());//叠加数量
                double Actual = Convert.ToDouble(res.First()["ActualQty"].ToString());//已售数量
                // Units left under the overall cap, never negative. Example: cap 10 with ActualQty
                // 8 leaves 2; ActualQty 12 leaves 0, which makes Ps_Count 0.
                double OverCount2 = OverCount - Actual < 0 ? 0 : OverCount - Actual;
                string VipDiscountFlag = res.First()["VipDiscountFlag"].ToString();
                // The member's day and month unit caps are read from the ThresholdQty and
                // ApportionPrice columns; the caller applies them against VipDao purchase counts.
                VipDayLimitNum = (res.First()["ThresholdQty"]).VarToFloat();
                VipMonthLimitNum = (res.First()["ApportionPrice"]).VarToFloat();
                // A non-zero Integral makes GetItemPricebyPromotion skip all promotion pricing for
                // the line.
                PromotionIntegral = (res.First()["Integral"]).VarToFloat();//返现

                #region  购买会员次数
                if (mainVip != null)
                {
                    string PromotionFlag = res.First()["PromotionFlag"].ToString().Trim();//会员限制次数开关（0无会员限制/1有会员记限制/2卡类别限制）
                    string VipJoinTimesPreDay = res.First()["VipJoinTimesPreDay"].ToString().Trim(); //每会员会员限制次数/天
                    string VipJoinTimesPreMonth = res.First()["VipJoinTimesPreMonth"].ToString().Trim();
                    // Same times-limit rule as GetItemPC: only PromotionFlag "1" rows with a
                    // non-"0" day or month value set the flag.
                    if (PromotionFlag != "1")
                        isLimitPS = false;
                    else if (VipJoinTimesPreDay == "0" && VipJoinTimesPreMonth == "0")
                        isLimitPS = false;
                    else
                        isLimitPS = true;
                }
                else
                {
                    isLimitPS = false;
                }
                #endregion



                // The price is computed as in GetItemPC: the fixed price, or retail times Discount
                // for PromotionDest "1", then the optional member discount floored at
                // MinRetailPrice.
                Ps_Price = Convert.ToDouble(PPrice);

                if (promotionDest == "1")
                {
                    Ps_Price = itemObj.RetailPrice * Convert.ToDouble(discount);
                }

                if (mainVip != null && mainVip.VipClsMode != null && itemObj != null && VipDiscountFlag == "1")
                {
                    if (mainVip.VipClsMode.PreferentialType == "1")
                    {

                        double newPreferentialDiscount = new PromotionDao().getNewDiscount(mainVip, itemObj, openYs);
                        if (VipClsId.Length > 0 && newPreferentialDiscount > 0
                            && itemObj.POSDiscountFlag == "1" && Ps_Price > itemObj.MinRetailPrice)//itemPrice比较时使用折后价
                        {
                            if (itemObj.MinRetailPrice > (Ps_Price * newPreferentialDiscount) && itemObj.MinRetailPrice > 0)
                            {
                                Ps_Price = itemObj.MinRetailPrice;
                            }else{
                                Ps_Price = Ps_Price*newPreferentialDiscount;
                            }
                        }

                    }
                    else
                    {
                        // As in GetItemPC, when Discount and the caller's contract price are both
                        // positive, the result is contract price times Discount, replacing the
                        // value computed above.
                        if (Convert.ToDouble(discount) > 0 && itemSellPrice > 0)
                        {
                            Ps_Price = itemSellPrice * Convert.ToDouble(discount);
                        }
                    }
                }

                // Units granted: the smaller of the absolute line quantity and limitQty, then the
                // smaller of that and the overall remainder. Example: quantity 5, limitQty 3 and
                // remainder 2 give 2.
                Ps_Count = Count > Math.Abs(itemObj.ItemQty) ? Math.Abs(itemObj.ItemQty) : Count;//购买数量小于预售数量取相应购买数量
                Ps_Count = OverCount2 > Ps_Count ? Ps_Count : OverCount2;//购买数量小于叠加数量剩余数量取相应购买数量


            }



            // Empty id when nothing matched, with every ref output left as the caller passed it.
            return strId;
        }


        /// <summary>
        /// 获取品牌
        /// </summary>
        public string GetItemPLbrandPrice(string BranchId, Vip mainVip, Item itemObj, double itemSellPrice, ref double Plprice, ref bool isPlLimit, bool openYs)
        {
            string VipClsId;
            string strId = string.Empty;

            // Early exit unless a PromotionFun "3" or "27" row exists.
            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "3" || a["PromotionFun"].ToString() == "27").ToList();
            if (current.Count == 0)
            {
                return strId;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }


            // Untimed brand rows (model "1", fun "3") match when E_BrandId equals the item's
            // ItemBrandId; newest OperDate first, with the highest Id breaking ties.
            List<DataRow> resLimt = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "3"
                && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                   && a["E_BrandId"].VarToStr() == itemObj.ItemBrandId.VarToStr()).OrderByDescending(a => a["OperDate"]).ThenByDescending(a => a["Id"]).ToList();

            // Timed brand rows (fun "27") use the same HHmm window test as the item promotions and
            // replace the untimed list when any match.
            if (itemObj.ValuationFlag != "0")//VSS1481 计重类商品不匹配定时促销（有序，无序）
            {
                List<DataRow> res_Date = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "27"
                && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                    && a["StartTime"].VarToStr().Replace(":", "").VarToInt() <= DateTime.Now.ToString("HHmm").VarToInt() && a["EndTime"].VarToStr().Replace(":", "").VarToInt() >= DateTime.Now.ToString("HHmm").VarToInt()
                      && a["E_BrandId"].VarToStr() == itemObj.ItemBrandId.VarToStr()).OrderByDescending(a => a["OperDate"]).ThenByDescending(a => a["Id"]).ToList();
                // With no timed match in its window, the untimed brand list stays in use.
                if (res_Date.Count > 0)
                {//有个定时
                    resLimt = res_Date;
                }
            }


            if (resLimt.Count > 0)
            {
                strId = resLimt.First()["Id"].ToString();

                #region  购买会员次数
                if (mainVip != null)
                {
                    string PromotionFlag = resLimt.First()["PromotionFlag"].ToString().Trim();//会员限制次数开关（0无会员限制/1有会员记限制/2卡类别限制）
                    string VipJoinTimesPreDay = resLimt.First()["VipJoinTimesPreDay"].ToString().Trim(); //每会员会员限制次数/天
                    string VipJoinTimesPreMonth = resLimt.First()["VipJoinTimesPreMonth"].ToString().Trim();

                    if (PromotionFlag != "1")
                        isPlLimit = false;
                    else if ((VipJoinTimesPreDay == "0" && VipJoinTimesPreMonth == "0"))
                        isPlLimit = false;
                    else
                        isPlLimit = true;
                }
                else
                {
                    isPlLimit = false;
                }
                #endregion

                PromotionDao dao = new PromotionDao();
                // An item on the sheet's excluded list gets the id back with Plprice unchanged.
                // The caller passes 0 and needs a positive price, so no brand price applies,
                // though the times flag may already be set.
                if (dao.IsInOutsideItems(strId, itemObj.Id.Trim(), itemObj.BarCode.Trim()))
                {
                    return strId;
                }


                // Brand, category and supplier prices are always a rate on the retail price, for
                // example retail 50 × Discount 0.85 = 42.5; they have no fixed-price branch.
                Plprice = (itemObj.RetailPrice * (Convert.ToDouble(resLimt.First()["Discount"].ToString()))); //折扣率折后价

                string VipDiscountFlag = resLimt.First()["VipDiscountFlag"].ToString();

                // Member discount handling matches GetItemPC, with the Discount column parsed
                // again at each use.
                if (mainVip != null && mainVip.VipClsMode != null && itemObj != null && VipDiscountFlag == "1")
                {
                    if (mainVip.VipClsMode.PreferentialType == "1")
                    {

                        double newPreferentialDiscount = new PromotionDao().getNewDiscount(mainVip, itemObj, openYs);
                        if (VipClsId.Length > 0 && newPreferentialDiscount > 0
                            && itemObj.POSDiscountFlag == "1" && Plprice > itemObj.MinRetailPrice)//itemPrice比较时使用折后价
                        {
                            if (itemObj.MinRetailPrice > (Plprice * newPreferentialDiscount) && itemObj.MinRetailPrice > 0)
                            {
                                Plprice = itemObj.MinRetailPrice;
                            }else{
                                Plprice = Plprice*newPreferentialDiscount;
                            }
                        }


                    }
                    else
                    {
                        // Other preferential types switch to contract price times Discount when
                        // both are positive.
                        if (Convert.ToDouble(resLimt.First()["Discount"].ToString()) > 0 && itemSellPrice > 0)
                        {
                            Plprice = itemSellPrice * Convert.ToDouble(resLimt.First()["Discount"].ToString());
                        }
                    }
                }


            }

            return strId;
        }

        /// <summary>
        /// 获取品类
        /// </summary>
        public string GetItemPLcategory(string BranchId, Vip mainVip, Item itemObj, double itemSellPrice, ref double plprice, ref bool isPXLimit, bool openYs)
        {
            string VipClsId;
            string strId = string.Empty;

            // Early exit unless a PromotionFun "4" or "26" row exists.
            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "4" || a["PromotionFun"].ToString() == "26").ToList();
            if (current.Count == 0)
            {
                return strId;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }


            // A row matches when ',' + E_ItemClsId occurs in ',' + ItemClsId, so a row for class
            // "01" also covers item class "0102"; sorting by E_ItemClsId length first makes the
            // most specific class win.
            List<DataRow> resLimt = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "4"
           && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
           && ("," + itemObj.ItemClsId).Contains("," + a["E_ItemClsId"].VarToStr())).OrderByDescending(a => a["E_ItemClsId"].VarToStr().Length).ThenByDescending(a => a["OperDate"]).ToList();//优先选E_ItemClsId长度最长的，如果存在长度一样的选择OperDate最大的

            if (itemObj.ValuationFlag != "0")//VSS1481 计重类商品不匹配定时促销（有序，无序）
            {
                // Timed category rows (fun "26") use the same class match and order, limited to
                // the current HHmm window, and replace the untimed list when any match.
                List<DataRow> res_Date = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "26"
                && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                 && a["StartTime"].VarToStr().Replace(":", "").VarToInt() <= DateTime.Now.ToString("HHmm").VarToInt() && a["EndTime"].VarToStr().Replace(":", "").VarToInt() >= DateTime.Now.ToString("HHmm").VarToInt()
                      && ("," + itemObj.ItemClsId).Contains("," + a["E_ItemClsId"].VarToStr())).OrderByDescending(a => a["E_ItemClsId"].VarToStr().Length).ThenByDescending(a => a["OperDate"]).ToList();//优先选E_ItemClsId长度最长的，如果存在长度一样的选择OperDate最大的
                // With no timed match in its window, the untimed category list stays in use.
                if (res_Date.Count > 0)
                {//有个定时
                    resLimt = res_Date;
                }
            }


            if (resLimt.Count > 0)
            {
                strId = resLimt.First()["Id"].ToString();
                #region  购买会员次数
                if (mainVip != null)
                {
                    string PromotionFlag = resLimt.First()["PromotionFlag"].ToString().Trim();//会员限制次数开关（0无会员限制/1有会员记限制/2卡类别限制）
                    string VipJoinTimesPreDay = resLimt.First()["VipJoinTimesPreDay"].ToString().Trim(); //每会员会员限制次数/天
                    string VipJoinTimesPreMonth = resLimt.First()["VipJoinTimesPreMonth"].ToString().Trim();

                    if (PromotionFlag != "1")
                        isPXLimit = false;
                    else if ((VipJoinTimesPreDay == "0" && VipJoinTimesPreMonth == "0"))
                        isPXLimit = false;
                    else
                        isPXLimit = true;
                }
                else
                {
                    isPXLimit = false;
                }
                #endregion

                PromotionDao dao = new PromotionDao();
                // Excluded items return the id with plprice left at the caller's value, so
                // GetItemPricebyPromotion applies no category price.
                if (dao.IsInOutsideItems(strId, itemObj.Id.Trim(), itemObj.BarCode.Trim()))
                {
                    return strId;
                }

                // A rate on the retail price, followed by the same member-discount handling as the
                // brand lookup.
                plprice = (itemObj.RetailPrice * (Convert.ToDouble(resLimt.First()["Discount"].ToString())));

                string VipDiscountFlag = resLimt.First()["VipDiscountFlag"].ToString();
                if (mainVip != null && mainVip.VipClsMode != null && itemObj != null && VipDiscountFlag == "1")
                {
                    if (mainVip.VipClsMode.PreferentialType == "1")
                    {

                        double newPreferentialDiscount = new PromotionDao().getNewDiscount(mainVip, itemObj, openYs);
                        if (VipClsId.Length > 0 && newPreferentialDiscount > 0
                            && itemObj.POSDiscountFlag == "1" && plprice > itemObj.MinRetailPrice)//itemPrice比较时使用折后价
                        {
                            if (itemObj.MinRetailPrice > (plprice * newPreferentialDiscount) && itemObj.MinRetailPrice > 0)
                            {
                                plprice = itemObj.MinRetailPrice;
                            }else{
                                plprice = plprice*newPreferentialDiscount;
                            }
                        }
                    }
                    else
                    {
                        if (Convert.ToDouble(resLimt.First()["Discount"].ToString()) > 0 && itemSellPrice > 0)
                        {
                            plprice = itemSellPrice * Convert.ToDouble(resLimt.First()["Discount"].ToString());
                        }
                    }
                }


            }
            return strId;
        }

        /// <summary>
        /// 获取供应商
        /// </summary>
        public string GetItemPLsupplier(string BranchId, Vip mainVip, Item itemObj, double itemSellPrice, ref double plprice, ref bool isPXLimit, bool openYs)
        {
            string VipClsId;
            string strId = string.Empty;

            // Early exit unless a PromotionFun "51" or "52" row exists.
            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "51" || a["PromotionFun"].ToString() == "52").ToList();
            if (current.Count == 0)
            {
                return strId;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }


            // Supplier codes must match a comma-delimited code whole, with the newest row and
            // then the highest Id winning.
            List<DataRow> resLimt = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "51"
           && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
           && ("," + itemObj.ItemSupId + ",").Contains("," + a["E_ItemSupId"].VarToStr() + ",")).OrderByDescending(a => a["OperDate"]).ThenByDescending(a => a["Id"]).ToList();

            // Timed supplier rows (fun "52") add the HHmm window test and replace the untimed list
            // when any match.
            if (itemObj.ValuationFlag != "0")//VSS1481 计重类商品不匹配定时促销（有序，无序）
            {
                List<DataRow> res_Date = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "52"
                && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                 && a["StartTime"].VarToStr().Replace(":", "").VarToInt() <= DateTime.Now.ToString("HHmm").VarToInt() && a["EndTime"].VarToStr().Replace(":", "").VarToInt() >= DateTime.Now.ToString("HHmm").VarToInt()
                      && ("," + itemObj.ItemSupId + ",").Contains("," + a["E_ItemSupId"].VarToStr() + ",")).OrderByDescending(a => a["OperDate"]).ThenByDescending(a => a["Id"]).ToList();
                // With no timed match in its window, the untimed supplier list stays in use.
                if (res_Date.Count > 0)
                {//有个定时
                    resLimt = res_Date;
                }
            }


            if (resLimt.Count > 0)
            {
                strId = resLimt.First()["Id"].ToString();
                #region  购买会员次数
                if (mainVip != null)
                {
                    string PromotionFlag = resLimt.First()["PromotionFlag"].ToString().Trim();//会员限制次数开关（0无会员限制/1有会员记限制/2卡类别限制）
                    string VipJoinTimesPreDay = resLimt.First()["VipJoinTimesPreDay"].ToString().Trim(); //每会员会员限制次数/天
                    string VipJoinTimesPreMonth = resLimt.First()["VipJoinTimesPreMonth"].ToString().Trim();

                    if (PromotionFlag != "1")
                        isPXLimit = false;
                    else if ((VipJoinTimesPreDay == "0" && VipJoinTimesPreMonth == "0"))
                        isPXLimit = false;
                    else
                        isPXLimit = true;
                }
                else
                {
                    isPXLimit = false;
                }
                #endregion

                PromotionDao dao = new PromotionDao();
                // Same excluded-item check as the brand and category lookups: the id is returned
                // and no price is written.
                if (dao.IsInOutsideItems(strId, itemObj.Id.Trim(), itemObj.BarCode.Trim()))
                {
                    return strId;
                }

                // A rate on the retail price, then the member discount when the row's
                // VipDiscountFlag is "1".
                plprice = (itemObj.RetailPrice * (Convert.ToDouble(resLimt.First()["Discount"].ToString())));

                string VipDiscountFlag = resLimt.First()["VipDiscountFlag"].ToString();
                if (mainVip != null && mainVip.VipClsMode != null && itemObj != null && VipDiscountFlag == "1")
                {
                    if (mainVip.VipClsMode.PreferentialType == "1")
                    {

                        double newPreferentialDiscount = new PromotionDao().getNewDiscount(mainVip, itemObj, openYs);
                        if (VipClsId.Length > 0 && newPreferentialDiscount > 0
                            && itemObj.POSDiscountFlag == "1" && plprice > itemObj.MinRetailPrice)//itemPrice比较时使用折后价
                        {
                            if (itemObj.MinRetailPrice > (plprice * newPreferentialDiscount) && itemObj.MinRetailPrice > 0)
                            {
                                plprice = itemObj.MinRetailPrice;
                            }else{
                                plprice = plprice*newPreferentialDiscount;
                            }
                        }
                    }
                    else
                    {
                        if (Convert.ToDouble(resLimt.First()["Discount"].ToString()) > 0 && itemSellPrice > 0)
                        {
                            plprice = itemSellPrice * Convert.ToDouble(resLimt.First()["Discount"].ToString());
                        }
                    }
                }


            }
            return strId;
        }

        /// <summary>
        /// 获取多品特价
        /// </summary>
        public DataTable multipleSpecial(string BranchId, Vip mainVip, Item itemObj)
        {
            string VipClsId;

            DataTable dt = new DataTable();

            // With no PromotionFun "21" row, an empty DataTable without columns is returned.
            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "21").ToList();
            if (current.Count == 0)
            {
                return dt;
            }

            DateTime dtNow = DateTime.Now;


            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // All matching rows for this item id and barcode (model "2", fun "21", card-class
            // rule), newest first, rather than a single row.
            List<DataRow> res = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "2" && a["PromotionFun"].VarToStr() == "21"
                   && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
                   && a["ItemId"].VarToStr() == itemObj.Id.VarToStr() && a["Barcode"].VarToStr() == itemObj.BarCode.VarToStr()).OrderByDescending(a => a["OperDate"]).ToList();

            // CopyToDataTable throws on an empty sequence, hence the count check; it builds a new
            // table with new rows rather than returning rows of PromotionTable.
            if (res.Count > 0)
            {
                dt = res.CopyToDataTable();
            }

            // Either the empty, column-less table or the sorted copy.
            return dt;
        }

        /// <summary>
        /// 获得组合优惠促销
        /// </summary>
        public DataTable CombinationFavorable(string BranchId, Vip mainVip)
        {
            string VipClsId;
            DataTable dt = new DataTable();

            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "8").ToList();
            if (current.Count == 0)
            {
                return dt;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // Every model "2" fun "8" row the member's card class allows, with no item filter,
            // newest OperDate first, then highest Id.
            List<DataRow> res = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "2" && a["PromotionFun"].VarToStr() == "8"
              && (a["PromotionFlag"].VarToStr() == "0" ||
                   (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))).OrderByDescending(a => a["OperDate"]).
              ThenByDescending(a => a["Id"]).ToList();


            if (res.Count > 0)
            {
                // The count check keeps CopyToDataTable from throwing on an empty list.
                dt = res.CopyToDataTable();
            }
            return dt;
        }

        /// <summary>
        /// 获得同等级满额促销
        /// </summary>
        public DataTable ClsFullCounDiscount(string BranchId, Vip mainVip)
        {
            string VipClsId;
            DataTable dt = new DataTable();

            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "23").ToList();
            if (current.Count == 0)
            {
                return dt;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // No amount filter here: all allowed model "1" fun "23" rows, largest ShresholdAmt
            // first.
            List<DataRow> res = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "23"
              && (a["PromotionFlag"].VarToStr() == "0" ||
                 (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))).OrderByDescending(a => a["ShresholdAmt"]).ThenByDescending(a => a["OperDate"]).
              ThenByDescending(a => a["Id"]).ToList(); //条件满足时获取门槛金额最大的那个促销

            if (res.Count > 0)
            {
                dt = res.CopyToDataTable();
            }
            return dt;
        }

        /// <summary>
        /// 获得满额优惠促销
        /// </summary>
        public DataTable FullDiscount(string BranchId, Vip mainVip, double money, double _money)
        {
            string VipClsId;
            DataTable dt = new DataTable();

            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "5").ToList();
            if (current.Count == 0)
            {
                return dt;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // PromotionAmtFlag picks which amount is compared with ShresholdAmt: "1" uses money
            // and "0" uses _money. Example: threshold 100 with money 120 qualifies under flag "1"
            // even if _money is 90. The largest qualifying threshold comes first.
            List<DataRow> res = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "1" && a["PromotionFun"].VarToStr() == "5"
            && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
            && ((a["PromotionAmtFlag"].VarToStr() == "1" && a["ShresholdAmt"].VarToFloat() <= money) || (a["PromotionAmtFlag"].VarToStr() == "0" && a["ShresholdAmt"].VarToFloat() <= _money))
            ).OrderByDescending(a => a["ShresholdAmt"]).ThenByDescending(a => a["OperDate"]).ThenByDescending(a => a["Id"]).ToList();//条件满足时获取门槛金额最大的那个促销

            if (res.Count > 0)
            {
                dt = res.CopyToDataTable();
            }
            return dt;
        }

        /// <summary>
        /// 获得指定商品优惠促销
        /// </summary>
        public DataTable DestineItemFavorable(string BranchId, Vip mainVip)
        {
            string VipClsId;
            DataTable dt = new DataTable();

            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "12").ToList();
            if (current.Count == 0)
            {
                return dt;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // Model "3" fun "12" rows allowed for the member, with no amount filter, largest
            // ShresholdAmt first, then newest, then highest Id.
            List<DataRow> res = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "3" && a["PromotionFun"].VarToStr() == "12"
             && (a["PromotionFlag"].VarToStr() == "0" ||
                  (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))).OrderByDescending(a => a["ShresholdAmt"]).ThenByDescending(a => a["OperDate"]).
             ThenByDescending(a => a["Id"]).ToList();//条件满足时获取门槛金额最大的那个促销

            if (res.Count > 0)
            {
                dt = res.CopyToDataTable();
            }
            return dt;
        }

        /// <summary>
        /// 价购优惠促销
        /// </summary>
        public DataTable AllFavorable(string BranchId, Vip mainVip, double money, double _money)
        {
            string VipClsId;
            DataTable dt = new DataTable();

            List<DataRow> current = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionFun"].ToString() == "9").ToList();
            if (current.Count == 0)
            {
                return dt;
            }

            DateTime dtNow = DateTime.Now;

            VipClsId = string.Empty;

            if (mainVip != null && mainVip.VipClsMode != null)
            {
                VipClsId = mainVip.VipClsMode.Id;
            }

            // Same threshold rule as FullDiscount, applied to model "3" fun "9" rows.
            List<DataRow> res = BufferList.PromotionTable.AsEnumerable().Where(a => a["PromotionModel"].VarToStr() == "3" && a["PromotionFun"].VarToStr() == "9"
            && (a["PromotionFlag"].VarToStr() == "0" || (a["PromotionFlag"].VarToStr() == "1" && a["VipClsId"].VarToStr().Contains("," + VipClsId.VarToStr() + ",")) || (a["PromotionFlag"].VarToStr() == "2" && a["VipClsId"].VarToStr() == VipClsId.VarToStr()))
            && ((a["PromotionAmtFlag"].VarToStr() == "1" && a["ShresholdAmt"].VarToFloat() <= money)
                || (a["PromotionAmtFlag"].VarToStr() == "0" && a["ShresholdAmt"].VarToFloat() <= _money)
                )).OrderByDescending(a => a["ShresholdAmt"]).ThenByDescending(a => a["OperDate"]).ThenByDescending(a => a["Id"]).ToList();//条件满足时获取门槛金额最大的那个促销



            if (res.Count > 0)
            {
                // Only reached with at least one row, since CopyToDataTable throws on an empty
                // sequence.
                dt = res.CopyToDataTable(); 
            }

            return dt;
        }


        /// <summary>
        /// Passes straight through to PromotionDao.IsInOutsideItems; the lookups in this class call
        /// the DAO directly instead.
        /// </summary>
        public bool IsInOutsideItems(string sheetId, string itemId, string barcode)
        {
            PromotionDao dao = new PromotionDao();
            return dao.IsInOutsideItems(sheetId, itemId, barcode);
        }
    }
}
