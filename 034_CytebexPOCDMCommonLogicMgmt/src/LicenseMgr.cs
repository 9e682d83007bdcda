/*
 * Decides whether the product may run, using either a commercial license file on disk or a trial
 * whose state is kept as three records in the system configuration table. GetInstance must first
 * be called with "ServiceCaller" or "UICaller". That one-time setup picks the mode from whether
 * the file exists, loads the matching data into static fields and starts a ten-minute expiry
 * timer. Licensed and Warning then read those static fields; the commercial check also binds the
 * file's key to the machine ID from GetHostID and a serial number stored in the database. In trial
 * mode the UI side starts the trial in the database, and a service whose trial check fails polls
 * every 30 seconds until it sees that start.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Text;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using System.Timers;
using System.Data.Objects.DataClasses;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Globalization;
using Cytebex.POC.DM.Framework;
using System.IO;
using Cytebex.POC.Shared.CryptMgnt;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    /// <summary>
    /// All state is static, so every caller of GetInstance shares the same loaded license data,
    /// flags and timers; the private constructor leaves GetInstance as the only way to get an
    /// instance.
    /// </summary>
    public class LicenseMgr : ILicenseMgr
    {
        #region Variable definitions
        /// <summary>
        /// There are separate once-only flags for the two caller kinds, so a process that asks for
        /// the instance as both service and UI runs both setups, each at most once.
        /// </summary>
        private static bool _ServiceInitialized = false;
        private static bool _UIInitialized = false;
        /// <summary>
        /// Filled from the license file by reflection. Null means the file could not be read or
        /// parsed, and then every commercial check fails.
        /// </summary>
        private static CommercialLicenseFileInfo commercialLicenseInfo = null;
        /// <summary>
        /// Mirrors the three trial records from the configuration table. Null when they could not
        /// be read, and then trial validation returns false.
        /// </summary>
        private static TrialLicenseInfo trialLicenseInfo = null;
        /// <summary>
        /// 商业license文件
        /// </summary>
        private  static string LicenseFilePath = @"C:\Program Files\TORRELIX\Data Manager\License.dat";
        /// <summary>
        /// Produces the license key and the date codes that are compared with stored values; both
        /// the commercial and the trial checks use it.
        /// </summary>
        private static CryptMgr cryptMgr = new CryptMgr();

        /// <summary>
        /// 定义license单例对象
        /// </summary>
        private static LicenseMgr _licMgr = null;
        /// <summary>
        /// license过期事件触发定时器
        /// </summary>
        private static System.Timers.Timer licExpiredEventTimer = null;
        /// <summary>
        /// 试用license启动记录轮询事件触发定时器
        /// </summary>
        private static System.Timers.Timer trialLicStartEventTimer = null;
        /// <summary>
        /// 日期格式
        /// </summary>
        private static string dateFormat = "yyyyMMdd";
        /// <summary>
        /// Set by whichever setup ran most recently. Licensed, Warning and the expiry timer use it
        /// to choose between the commercial file and the trial data. Before any setup it is false,
        /// so trial mode is assumed.
        /// </summary>
        private static bool isLicenseFileExist = false;
        #endregion

        #region License过期事件定义
        /// <summary>
        /// license过期事件
        /// </summary>
        public delegate void EventHandler(object sender, EventArgs e);

        /// <summary>
        /// 当license过期时触发该事件
        /// </summary>
        public static event EventHandler ExpiredLicEvent;

        /// <summary>
        /// 当有新试用license启动时触发该事件
        /// </summary>
        public static event EventHandler TrialLicStartedEvent;
        #endregion

        private LicenseMgr()
        {
        }

        /// <summary>
        /// 定义license对象的单例GetInstance方法
        /// </summary>
        /// <param name="caller">调用者</param>
        /// <returns></returns>
        public static LicenseMgr GetInstance(string caller)
        {
            // The instance is created on the first call and reused afterwards.
            if (_licMgr == null)
            {
                _licMgr = new LicenseMgr();
            }
            // Only these two exact strings trigger setup; any other caller gets the shared
            // instance with whatever state earlier calls loaded.
            if (caller == "ServiceCaller")
            {
                ServiceInit(caller);
            }
            else if (caller == "UICaller")
            {
                UIInit(caller);
            }

            return _licMgr;
        }

        /// <summary>
        /// 方法 Licensed
        /// 检查licence是否有效
        /// </summary>
        /// <returns></returns>
        public bool Licensed()
        {
            // The result depends entirely on data loaded during setup. Without it,
            // isLicenseFileExist is false and trialLicenseInfo is null, so false is returned.
            bool isLicValidated = false;

            // The presence of the file alone decides the path. A file that exists but fails to
            // parse still selects the commercial check, which then returns false instead of
            // falling back to the trial.
            if (isLicenseFileExist)
            {
                //检查商业license是否有效
                isLicValidated = ValidateCommercialLicense();
            }
            else
            {
                //检查试用license是否有效
                isLicValidated = ValidateTrialLicense();
            }

            return isLicValidated;
        }

        /// <summary>
        /// 方法 UIInit
        /// 初始化License
        /// </summary>
        private static void UIInit(string caller)
        {
            if (!_UIInitialized)
            {
                // The file check runs only on the first UI setup, because the initialized flag
                // blocks any later call from repeating it.
                isLicenseFileExist = File.Exists(LicenseFilePath);
                if (isLicenseFileExist)
                {
                    //加载商业license文件内容
                    LoadCommercialLicenseFile();
                }
                else
                {
                    //加载试用license信息
                    LoadTrialLicense(caller);
                }
                //启动License轮询定时器
                StartTimer();
                //标识为已初始化状态
                _UIInitialized = true;
            }
        }

        /// <summary>
        /// 方法 ServiceInit
        /// 初始化License
        /// </summary>
        private static void ServiceInit(string caller)
        {
            // Unlike UIInit, the service side never starts a trial itself; it only reads what the
            // UI has stored.
            if (!_ServiceInitialized)
            {
                //检查是否存在商用license文件
                isLicenseFileExist = File.Exists(LicenseFilePath);
                if (isLicenseFileExist)
                {
                    //加载商业license文件内容
                    LoadCommercialLicenseFile();
                }
                else
                {
                    //加载试用license信息
                    LoadTrialLicense(caller);
                    //启动license轮询定时器
                    if (!ValidateTrialLicense())
                    {
                        // When the trial has not started yet, LoadTrialLicense leaves
                        // trialLicenseInfo unset for the service caller and validation fails. The
                        // service then polls the database so it notices when the UI starts the
                        // trial. A started but expired trial also fails here and starts the same
                        // polling.
                        StartTrialLicEventTimer();
                    }
                }
                //启动定时检查license的有效性
                StartTimer();
                //标识为已初始化状态
                _ServiceInitialized = true;
            }
        }

        /// <summary>
        /// 方法 LoadCommercialLicenseFile
        /// 加载商业license文件内容
        /// </summary>
        private static void LoadCommercialLicenseFile()
        {
            // Any failure inside lands in the catch and leaves commercialLicenseInfo null: an
            // unreadable file, a line without '=', a key that matches no property, or a value that
            // cannot be converted.
            try
            {
                //从商业license文件读取license信息
                string[] contents = File.ReadAllLines(LicenseFilePath, Encoding.UTF8);
                // An existing object is reused, so any property not named in the file keeps its
                // earlier value.
                if (commercialLicenseInfo == null)
                {
                    commercialLicenseInfo = new CommercialLicenseFileInfo();
                }
                for (int i = 0; i < contents.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(contents[i]))
                    {
                        // Each non-blank line is split at the first '=' only, so "Key=a=b" gives
                        // the key "Key" and the value "a=b"; the value is used unchanged.
                        string[] tmp = contents[i].Split(new char[] { '=' }, 2);
                        // All whitespace is removed from the key, so "Lic Key" names the same
                        // property as "LicKey". The result must then match a property of
                        // CommercialLicenseFileInfo exactly, including case.
                        string key = Regex.Replace(tmp[0], @"\s+", "");
                        PropertyInfo pi = commercialLicenseInfo.GetType().GetProperty(key);
                        // Convert.ChangeType turns the text into the property's declared type
                        // before it is assigned.
                        pi.SetValue(commercialLicenseInfo,Convert.ChangeType(tmp[1],pi.PropertyType),null);
                    }
                }
            }
            catch (Exception)
            {
                commercialLicenseInfo = null;
            }
        }

        /// <summary>
        /// 方法 LoadTrialLicense
        /// 加载试用license文件内容
        /// </summary>
        private static void LoadTrialLicense(string caller)
        {
            try
            {
                using (DataAccessor da = new DataAccessor())
                {
                    // OverwriteChanges makes the query return current database values, even for
                    // objects the context already tracks.
                    IQueryable<SysConfigValueDO> qry = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
                    // One query fetches all three trial records. Each of the next three lines
                    // throws if its record is missing, and the catch turns that into a null
                    // trialLicenseInfo.
                    List<SysConfigValueDO> values = qry.Where(c => c.Name == "TrialLicenseStarted" || c.Name == "TrialStartDate" || c.Name == "TrialDateCode").ToList<SysConfigValueDO>();
                    string trialLicStarted = values.Where(c => c.Name == "TrialLicenseStarted").FirstOrDefault<SysConfigValueDO>().Value;
                    string trialStartDate = values.Where(c => c.Name == "TrialStartDate").FirstOrDefault<SysConfigValueDO>().Value;
                    string trialDateCode = values.Where(c => c.Name == "TrialDateCode").FirstOrDefault<SysConfigValueDO>().Value;

                    bool isTrialLicenseUsed = false;

                    // The trial counts as unused only when the started flag is exactly "0" and
                    // both the start date and the date code are empty. Any other combination,
                    // including partly filled records, counts as used.
                    if (trialLicStarted == "0" && string.IsNullOrEmpty(trialStartDate) && string.IsNullOrEmpty(trialDateCode))
                    {
                        isTrialLicenseUsed = false;
                    }
                    else
                    {
                        isTrialLicenseUsed = true;
                    }

                    // Only the UI caller may start a trial. For the service caller with an unused
                    // trial no branch matches, and trialLicenseInfo stays as it was, normally
                    // null.
                    if (!isTrialLicenseUsed && caller == "UICaller")
                    {
                        //开启试用license开关
                        bool result = TurnOnTrialLicense(da);
                        // If any of the three records is missing, the trial is not started and
                        // trialLicenseInfo is cleared, so validation fails.
                        if (!result)
                        {
                            trialLicenseInfo = null;
                            return;
                        }

                        if (trialLicenseInfo == null)
                        {
                            trialLicenseInfo = new TrialLicenseInfo();
                        }
                        foreach (var v in values)
                        {
                            if (v.Name == "TrialLicenseStarted")
                            {
                                // Any value other than "1" counts as not started.
                                trialLicenseInfo.TrialLicenseStarted = v.Value == "1" ? true : false;
                            }
                            else if (v.Name == "TrialStartDate")
                            {
                                trialLicenseInfo.TrialStartDate = v.Value;
                            }
                            else if (v.Name == "TrialDateCode")
                            {
                                trialLicenseInfo.TrialDateCode = v.Value;
                            }
                        }
                    }
                    else if (isTrialLicenseUsed && caller == "UICaller")
                    {
                        if (trialLicenseInfo == null)
                        {
                            trialLicenseInfo = new TrialLicenseInfo();
                        }

                        foreach (var v in values)
                        {
                            if (v.Name == "TrialLicenseStarted")
                            {
                                trialLicenseInfo.TrialLicenseStarted = v.Value == "1" ? true : false;
                            }
                            else if (v.Name == "TrialStartDate")
                            {
                                trialLicenseInfo.TrialStartDate = v.Value;
                            }
                            else if (v.Name == "TrialDateCode")
                            {
                                trialLicenseInfo.TrialDateCode = v.Value;
                            }
                        }
                    }
                    else if (isTrialLicenseUsed && caller == "ServiceCaller")
                    {
                        // Copies the stored trial state for the service; ValidateTrialLicense
                        // later checks the flag, the start date and the date code.
                        if (trialLicenseInfo == null)
                        {
                            trialLicenseInfo = new TrialLicenseInfo();
                        }

                        foreach (var v in values)
                        {
                            if (v.Name == "TrialLicenseStarted")
                            {
                                trialLicenseInfo.TrialLicenseStarted = v.Value == "1" ? true : false;
                            }
                            else if (v.Name == "TrialStartDate")
                            {
                                trialLicenseInfo.TrialStartDate = v.Value;
                            }
                            else if (v.Name == "TrialDateCode")
                            {
                                trialLicenseInfo.TrialDateCode = v.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Also reached when database access fails. Trial validation then returns false
                // until the data is loaded again.
                trialLicenseInfo = null;
            }
        }

        /// <summary>
        /// 方法 ValidateCommercialLicense
        /// 校验商业license的有效性
        /// </summary>
        /// <returns></returns>
        private bool ValidateCommercialLicense()
        {
            //判断Product license数据是否正常
            if (commercialLicenseInfo == null) { return false; }
            //获取该机器的HostID
            string hostId = GetHostID();
            string productSerialNoContent = string.Empty;
            // A missing ProductSerialsNum record leaves the serial empty, and the key is then
            // built from the host ID and an empty string.
            using (DataAccessor da = new DataAccessor())
            {
                IQueryable<SysConfigValueDO> qry = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
                var productSerialNo = qry.Where(c => c.Name == "ProductSerialsNum").FirstOrDefault<SysConfigValueDO>();
                if (productSerialNo != null)
                {
                    productSerialNoContent = productSerialNo.Value;
                } 
            }
            //检查licence key是否合法
            string licKey = cryptMgr.CreateLicenseKey(hostId, productSerialNoContent);
            // The file's key must equal what CryptMgr computes from this machine's host ID and the
            // stored product serial, which ties the license to both.
            if (licKey != commercialLicenseInfo.LicKey) { return false; }
            //检查date code是否合法
            string dateCode = cryptMgr.CreateDateCode(commercialLicenseInfo.ExpirationDate);
            // The date code recomputed from the file's expiration date must equal the stored
            // DateCode, so those two fields have to agree.
            if (dateCode != commercialLicenseInfo.DateCode) { return false; }
            //检查是否有效期内
            DateTime currentDate = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day);
            DateTime expirationDate;
            // A date that is not in yyyyMMdd form leaves expirationDate at DateTime.MinValue,
            // which is before today, so the license is rejected.
            DateTime.TryParseExact(commercialLicenseInfo.ExpirationDate, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out expirationDate);
            // The expiration day itself is still valid: equal dates pass, and only the day after
            // fails.
            if (expirationDate < currentDate) { return false; }

            return true;
        }

        /// <summary>
        /// 方法 ValidateTrialLicense
        /// 校验试用license的有效性
        /// </summary>
        /// <returns></returns>
        private static bool ValidateTrialLicense()
        {
            //判断Trial license数据是否正常
            if (trialLicenseInfo == null) { return false; }
            //检查试用license是否已激活
            if (!trialLicenseInfo.TrialLicenseStarted) { return false; }
            //检查date code是否合法
            string dateCode = cryptMgr.CreateDateCode(trialLicenseInfo.TrialStartDate);
            // The same pairing rule as the commercial check, applied to the trial start date and
            // its stored code.
            if (dateCode != trialLicenseInfo.TrialDateCode) { return false; }
            //检查试用license是否在有效期内
            DateTime currentDate = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day);
            DateTime trialStartDate;
            // An unparseable start date gives MinValue, so the end date below lies far in the past
            // and the trial is rejected.
            DateTime.TryParseExact(trialLicenseInfo.TrialStartDate, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out trialStartDate);
            // The trial lasts through the start day plus 15 days. Started on day D, it is valid on
            // D+15 and rejected from D+16, since only an end date before today fails.
            DateTime trialEndDate = trialStartDate.AddDays(15);
            if (trialEndDate < currentDate) { return false; }

            return true;
        }

        /// <summary>
        /// 方法 TurnOnTrialLicense
        /// 开启试用license开关
        /// </summary>
        /// <returns></returns>
        private static bool TurnOnTrialLicense(DataAccessor da)
        {
            List<BaseDO> boList = new List<BaseDO>();

            IQueryable<SysConfigValueDO> qry = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
            SysConfigValueDO trialLicenseStartedDO = qry.Where(c => c.Name == "TrialLicenseStarted").FirstOrDefault<SysConfigValueDO>();
            // Each record must already exist, because values are only updated and never inserted.
            // A missing record returns false before SaveChanges, so nothing is written.
            if (trialLicenseStartedDO == null) { return false; }
            trialLicenseStartedDO.Value = "1";
            trialLicenseStartedDO.SetState(DOState.Modified);
            boList.Add(trialLicenseStartedDO);

            IQueryable<SysConfigValueDO> qry1 = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
            SysConfigValueDO trialStartDateDO = qry1.Where(c => c.Name == "TrialStartDate").FirstOrDefault<SysConfigValueDO>();
            if (trialStartDateDO == null) { return false; }
            // The start date is stamped with today's local date in yyyyMMdd form. The date code
            // below is computed from the same formatted text, so ValidateTrialLicense can
            // recompute it and compare.
            trialStartDateDO.Value = DateTime.Now.ToString(dateFormat);
            trialStartDateDO.SetState(DOState.Modified);
            boList.Add(trialStartDateDO);

            IQueryable<SysConfigValueDO> qry2 = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
            SysConfigValueDO trialDateCodeDO = qry2.Where(c => c.Name == "TrialDateCode").FirstOrDefault<SysConfigValueDO>();
            if (trialDateCodeDO == null) { return false; }
            trialDateCodeDO.Value = cryptMgr.CreateDateCode(DateTime.Now.ToString(dateFormat));
            trialDateCodeDO.SetState(DOState.Modified);
            boList.Add(trialDateCodeDO);

            // All three modified records are saved in one call, after every lookup has succeeded.
            da.SaveChanges(boList);

            return true;
        }

        #region 方法 Warning
        /// <summary>
        /// 方法 Warning
        /// 检查license是否快要过期
        /// 商业license过期前两个月提醒
        /// 试用license过期前15天提醒
        /// </summary>
        /// <param name="remainingDays"></param>
        /// <returns>返回值含义：0-没有过期。1-商业license，2-试用license</returns>
        public int Warning(out int? remainingDays)
        {
            // remainingDays stays null and 0 is returned when the license is far from expiry.
            remainingDays = null;
            int retVal = 0;
            if (isLicenseFileExist)
            {
                // Only the date parts are kept, so the subtraction below counts whole days between
                // two midnights.
                DateTime currentDate = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day);
                DateTime expirationDate;
                DateTime.TryParseExact(commercialLicenseInfo.ExpirationDate, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out expirationDate);
                TimeSpan span = expirationDate - currentDate;
                // TotalDays is a whole number here. It turns negative once the date has passed,
                // and an unparseable date yields a very large negative count.
                int daysLeft = Convert.ToInt32(span.TotalDays);

                // Example: an expiry 45 days from today gives 45, so 1 is returned with
                // remainingDays 45; at 90 days, 0 is returned. An expired license also returns 1,
                // with a zero or negative count.
                if (daysLeft <= 60)
                {
                    retVal = 1;
                    remainingDays = daysLeft;
                }
            }
            else
            {
                // In trial mode only the stored start date is used here; the started flag and date
                // code are not consulted.
                DateTime currentDate = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day);
                DateTime trialStartDate;
                DateTime.TryParseExact(trialLicenseInfo.TrialStartDate, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out trialStartDate);
                DateTime testPeriodEndDate = trialStartDate.AddDays(15);
                int daysLeft = Convert.ToInt32((testPeriodEndDate - currentDate).TotalDays);

                // Example: a trial started 10 days ago ends 5 days from today, so 2 is returned
                // with remainingDays 5. Within a normal 15-day trial this branch is always taken.
                if (daysLeft <= 15)
                {
                    retVal = 2;
                    remainingDays = daysLeft;
                }
            }

            return retVal;
        }
        #endregion 方法 Warning

        /// <summary>
        /// 方法 StartTimer
        /// 开始定时检查license的有效性
        /// </summary>
        private static void StartTimer()
        {
            // Each call creates a new timer and stores it in the shared field, and StopTimer stops
            // whichever timer was stored last.
            licExpiredEventTimer = new System.Timers.Timer();
            licExpiredEventTimer.Elapsed += new ElapsedEventHandler(OnTimedExpiredLicEvent);
            // 600000 ms is ten minutes between expiry checks.
            licExpiredEventTimer.Interval = 600000;
            licExpiredEventTimer.Enabled = true;
            licExpiredEventTimer.Start();
        }

        /// <summary>
        /// 方法 StopTimer
        /// 停止定时检查license的有效性
        /// </summary>
        private static void StopTimer()
        {
            // Called from the elapsed handler once expiry has been reported, so the expiry event
            // fires at most once per timer.
            licExpiredEventTimer.Stop();
        }

        /// <summary>
        /// 方法 OnTimedExpiredLicEvent
        /// Timer事件处理
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void OnTimedExpiredLicEvent(object source, ElapsedEventArgs e)
        {
            // System.Timers.Timer with no synchronizing object raises Elapsed on a thread-pool
            // thread, so ExpiredLicEvent subscribers run on that thread.
            if (isLicenseFileExist)
            {
                // Only the expiration date is checked here; the key and date code are checked by
                // Licensed.
                if (commercialLicenseInfo == null) { return; }
                DateTime currentDate = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day);
                DateTime expirationDate;
                DateTime.TryParseExact(commercialLicenseInfo.ExpirationDate, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out expirationDate);
                //当license过期时触发该事件
                if (expirationDate < currentDate)
                {
                    //停止系统timer
                    StopTimer();
                    if (ExpiredLicEvent != null)
                    {
                        ExpiredLicEvent(new object(), new EventArgs());
                    }                    
                }
            }
            else
            {
                if (trialLicenseInfo == null) { return; }
                DateTime currentDate = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day);
                DateTime trialStartDate;
                DateTime.TryParseExact(trialLicenseInfo.TrialStartDate, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out trialStartDate);
                //试用license只能用15天
                DateTime trialEndDate = trialStartDate.AddDays(15);
                // The same inclusive rule as ValidateTrialLicense: the trial expires only once its
                // end date is before today.
                if (trialEndDate < currentDate)
                {
                    using (DataAccessor da = new DataAccessor())
                    {
                        IQueryable<SysConfigValueDO> qry = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
                        SysConfigValueDO trialLicStarted = qry.Where(c => c.Name == "TrialLicenseStarted").FirstOrDefault<SysConfigValueDO>();
                        // Expiry is written back to the database if the record is found. The
                        // in-memory flag is cleared in either case, so later Licensed calls fail
                        // at once without reloading.
                        if (trialLicStarted != null)
                        {
                            trialLicStarted.Value = "0";
                            trialLicStarted.SetState(DOState.Deleted);
                            da.SaveChanges(trialLicStarted);
                        }
                        trialLicenseInfo.TrialLicenseStarted = false;
                    }//auto-Dispose
                    //停止系统timer
                    StopTimer();
                    // The event is raised with a fresh object as sender, not with the LicenseMgr
                    // instance.
                    if (ExpiredLicEvent != null)
                    {
                        ExpiredLicEvent(new object(), new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// 方法 StartTrialLicEventTimer
        /// 开始定时检查用户是否第一次启动试用license
        /// </summary>
        private static void StartTrialLicEventTimer()
        {
            trialLicStartEventTimer = new System.Timers.Timer();
            trialLicStartEventTimer.Elapsed += new ElapsedEventHandler(OnTimedTrialLicEvent);
            // 30000 ms: the database is polled every 30 seconds until the trial start is seen.
            trialLicStartEventTimer.Interval = 30000;
            trialLicStartEventTimer.Enabled = true;
            trialLicStartEventTimer.Start();
        }

        /// <summary>
        /// 方法 StopTrialLicEventTimer
        /// 停止定时检查是否有新试用license的启动
        /// </summary>
        private static void StopTrialLicEventTimer()
        {
            trialLicStartEventTimer.Stop();
        }

        /// <summary>
        /// 方法 OnTimedTrialLicEvent
        /// Timer事件处理
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void OnTimedTrialLicEvent(object source, ElapsedEventArgs e)
        {
            // Handlers of TrialLicStartedEvent run before ReloadTrialLicenseInfo, so during the
            // event the in-memory trial data is still the state loaded at setup; the polling timer
            // is stopped last.
            using (DataAccessor da = new DataAccessor())
            {
                IQueryable<SysConfigValueDO> qry = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
                // Nothing happens unless a handler is subscribed to TrialLicStartedEvent. Without
                // one, a started flag is ignored, nothing is reloaded and polling continues.
                SysConfigValueDO trialLicStarted = qry.Where(c => c.Name == "TrialLicenseStarted").FirstOrDefault<SysConfigValueDO>();
                //判断TrialLicenseStarted是否已发生实际值得改变
                if (trialLicStarted != null && trialLicStarted.Value == "1" && TrialLicStartedEvent != null)
                {
                    //TrialLicenseStarted已发生实际值得改变,触发TrialLicStarted事件
                    TrialLicStartedEvent(new object(), new EventArgs());
                    //Reload trial license info
                    ReloadTrialLicenseInfo();
                    //停止轮询定时器
                    StopTrialLicEventTimer();
                }
            }//auto-Dispose
        }

        /// <summary>
        /// 方法 ReloadTrialLicenseInfo
        /// 加载试用license文件内容
        /// </summary>
        private static void ReloadTrialLicenseInfo()
        {
            using (DataAccessor da = new DataAccessor())
            {
                IQueryable<SysConfigValueDO> qry = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
                // A record missing from this result leaves the matching property unchanged instead
                // of clearing it, and nothing here catches exceptions.
                List<SysConfigValueDO> values = qry.Where(c => c.Name == "TrialLicenseStarted" || c.Name == "TrialStartDate" || c.Name == "TrialDateCode").ToList<SysConfigValueDO>();

                if (trialLicenseInfo == null)
                {
                    trialLicenseInfo = new TrialLicenseInfo();
                }

                foreach (var v in values)
                {
                    if (v.Name == "TrialLicenseStarted")
                    {
                        trialLicenseInfo.TrialLicenseStarted = v.Value == "1" ? true : false;
                    }
                    else if (v.Name == "TrialStartDate")
                    {
                        trialLicenseInfo.TrialStartDate = v.Value;
                    }
                    else if (v.Name == "TrialDateCode")
                    {
                        trialLicenseInfo.TrialDateCode = v.Value;
                    }
                }
            }//auto-Dispose
        }

        /// <summary>
        /// Get the BIOS unique HostID that will be used to create the license key.
        /// </summary>
        /// <returns></returns>
        public string GetHostID()
        {
            string id = String.Empty;
            // Every Win32_BIOS instance is visited, and the last non-null serial wins. The board
            // maker's placeholder text is compared case-insensitively and cleared, so it is never
            // used as the ID.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
            foreach (ManagementObject queryObj in searcher.Get())
            {
                object value = queryObj["SerialNumber"];
                if (value != null)
                {
                    id = value.ToString();
                    if (!string.IsNullOrEmpty(id) && id.ToUpper() == "To be filled by O.E.M.".ToUpper())
                    {
                        id = string.Empty;
                    }
                }
            }

            if (string.IsNullOrEmpty(id))
            {
                // Falls back to the volume serial number of drive C:, read through WMI's
                // Win32_LogicalDisk class.
                string drive = "C"; //Default
                ManagementObject dsk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + drive + @":""");
                dsk.Get();
                object value = dsk["VolumeSerialNumber"];
                if (value != null)
                {
                    // The serial then gets a dash after its fourth character, so "1A2B3C4D"
                    // becomes "1A2B-3C4D".
                    id = value.ToString();
                } 

                // format volume serial with dash
                id = id.Insert(4, "-");
            }
            
            // The result feeds CreateLicenseKey in ValidateCommercialLicense, so changing how it
            // is built changes the key expected on every machine.
            return id;
        }
    }
}
