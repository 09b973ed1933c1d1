/*
 * Periodically gathers the organ number, product serial number and dog number from the business
 * layer and uploads them through the boss business object. Start arms a timer that runs
 * TimerCallbackJob at once and then every thirty minutes. The callback pauses the timer, runs
 * CollectData, then re-arms it. CollectData uses CollectOrganNo and CollectDogNo either once per
 * configured shop database (product code "15") or once with no database setting, and sends the
 * resulting records in one SetOrganDogNo call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 经销商-狗号 采集刷新任务
    /// </summary>
    public class OrganAndDogNoCollectDataJob
    {
        /// <summary>
        /// Created lazily by Current; every caller after the first gets the same object and its
        /// timer.
        /// </summary>
        private static OrganAndDogNoCollectDataJob _instance;
        /// <summary>
        /// 任务定时器
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// 工作周期,默认为30分钟
        /// </summary>
        private int _workInterval = 1000 * 60 * 30;

        /// <summary>
        /// Private, so instances come only from Current.
        /// </summary>
        private OrganAndDogNoCollectDataJob()
        {

        }

        public static OrganAndDogNoCollectDataJob Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new OrganAndDogNoCollectDataJob();
                }

                return _instance;
            }
        }

        /// <summary>
        /// 启动采集任务
        /// </summary>
        public void Start()
        {
            // A due time of 0 runs the first collection immediately; the period only applies until
            // the first callback changes the timer.
            _timer = new Timer(new TimerCallback(TimerCallbackJob), null, 0, _workInterval);
        }

        private void TimerCallbackJob(object state)
        {
            // Read once into a local so the null check and both Change calls act on the same timer
            // object.
            var timer = _timer;
            if (timer == null)
            {
                return;
            }
            // Stops further callbacks while collecting, so a run longer than the interval cannot
            // overlap the next one.
            timer.Change(Timeout.Infinite, 0);
            //收集狗号-经销商
            CollectData();
            // Re-arms as a one-shot: 1000*60*30 = 1,800,000 ms until the next run, with period 0,
            // so the wait is counted from the end of this run.
            timer.Change(_workInterval, 0);
        }
        //收集数据
        private void CollectData()
        {
            try
            {
                // These are passed by ref to CollectOrganNo, so the values recorded are whatever
                // that call leaves in them.
                string organNo = null;
                string dogNo = null;
                string productSerialNo = null;
                //收集数据 上传服务器
                //注意:1.多门店，每门店有一个独立数据库，在核销数据时需要按门店选择不同的数据库，所以需要特殊处理    
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    // Records for every shop whose database part was found; sent together in one
                    // upload.
                    var collectDatas = new List<OrganDogNoSyncData>();
                    var dataParts = BusinessFactory.CreateBusinessPart().GetDataPartList();
                    //所有的门店信息->精确到商户
                    var organDogNoDatas=new List<CustInfo>();
                    foreach (var custId in SystemSetConfigHelper.Current.SystemSetPartModel.Keys)
                    {
                        // Pairs a configured shop with a database part by matching BOSSCustId to
                        // the shop's client code; shops with no match are skipped and produce no
                        // record.
                        var dataPart = dataParts.Where(n => n.BOSSCustId == SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.ClientCode).FirstOrDefault();
                        if (dataPart != null)
                        {
                            // The organ and dog lookups are run against this shop's own database
                            // connection string.
                            bool organFound = CollectOrganNo(dataPart.ServerLinkStr, ref productSerialNo, ref organNo);
                            dogNo = CollectDogNo(dataPart.ServerLinkStr);
                            collectDatas.Add(new OrganDogNoSyncData
                            {
                                CustId =Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.ClientCode),
                                BranchId = SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ShopInfoSet.ShopCode,
                                DogId = dogNo,
                                OrganNo = organNo,
                                ProductSerialNo = productSerialNo
                            });
                            // The record above is added whether or not an organ was found; this
                            // list only grows when one was.
                            if (organFound)
                            {
                                organDogNoDatas.Add(new CustInfo
                                {
                                     Contact= SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.Contacter,
                                      ContactPhone= SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.Mobile,
                                      CustName= SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.ClientName,
                                      CustId=Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.ClientCode),
                                      OrganNo= organNo,
                                      ProductId= SystemSetConfigHelper.Current.SystemSetPartModel[custId].Product.Code
                                });
                            }
                        }
                    }

                    // Skips the upload when no shop matched any database part.
                    if (collectDatas.Count > 0)
                    {
                        //更新经销商和商户到服务器
                        BusinessFactory.CreateBusinessBoss().SetOrganDogNo(collectDatas);
                    }


                }
                else
                {
                    //2.单门店其它业务
                    CollectOrganNo(null, ref productSerialNo, ref organNo);
                    // Null database setting, so the lookups use the single default store.
                    dogNo = CollectDogNo(null);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "上传狗号-经销商-param", string.Format("organNo={0},dogId={1}", organNo, dogNo));
                    BusinessFactory.CreateBusinessBoss().SetOrganDogNo(new List<OrganDogNoSyncData> { new OrganDogNoSyncData
                    {
                        // Convert.ToInt32 throws on a non-numeric client code; the outer catch
                        // then logs it and nothing is uploaded this run.
                        CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        BranchId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
                        DogId = dogNo,
                        OrganNo = organNo,
                        ProductSerialNo = productSerialNo
                    }});
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a single shop in the loop, ends the whole run
                // here; the timer is still re-armed afterwards.
                LogWriter.Current.WriteEx(AllowLogType.Error, "收集数据[狗号-经销商编码]异常!", ex);
            }
        }


        //获取机构编码
        private bool CollectOrganNo(string dbConfig, ref string productSerialNo, ref string organNo)
        {
            // Always passes the main configuration's product code, even when dbConfig selects a
            // particular shop's database.
            return BusinessFactory.CreateBusinessBase().GetOrganInfoByProductCode(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, dbConfig, ref productSerialNo, ref organNo);
        }

        /// <summary>
        /// 获取狗号
        /// </summary>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        private string CollectDogNo(string dbConfig)
        {
            string dogNo = null;
            try
            {
                // Any failure is swallowed, so a failed lookup gives a null dog number instead of
                // stopping the collection.
                dogNo = BusinessFactory.CreateBusinessBase().GetDogNoByPB(dbConfig);
            }
            catch (Exception)
            {

            }

            return dogNo;
        }


    }
}
