/*
 * Keeps the RefreshValues settings store in one cached static instance and reloads it when a time
 * key taken from the clock changes, at one-minute or ten-minute granularity. INIInstance checks
 * the key, takes a named mutex, checks again, and swaps in a freshly loaded instance. doLoad reads
 * every setting, with its default, into typed properties: per-owner maintenance flags, per-owner
 * UCS values, Twilio callback hosts and ports, a timed web maintenance window with site patterns,
 * and server-service auto-start members and timings. Setters change the in-memory INIStore entry,
 * and doSave writes the store under the same mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// RefreshValues.ini管理クラス
    /// </summary>
    public class INIRefreshValues
    {
        /// <summary>
        /// General_RefreshIntervalコード
        /// </summary>
        public enum General_RefreshIntervalCode
        {
            /// <summary>
            /// 10分間隔
            /// </summary>
            Interval_10minutes = 10,

            /// <summary>
            /// 1分間隔
            /// </summary>
            Interval_1minute = 1,
        }

        /// <summary>
        /// 自クラスインスタンス
        /// </summary>
        private static INIRefreshValues s_INIRefreshValues;

        /// <summary>
        /// ini項目値群
        /// </summary>
        public static string[] GetINIStrings()
        {
            // A throwaway instance is opened only to read the raw store; it does not touch the
            // cached s_INIRefreshValues.
            INIRefreshValues L_INIRefreshValues = new INIRefreshValues();
            // When the store does not exist yet, doLoad runs against it with the current time, the
            // store is saved under the system code, and a new instance is opened, so the strings
            // returned below come from the saved store.
            if (L_INIRefreshValues.m_INIStore.StoreCDNotFound)
            {
                L_INIRefreshValues.doLoad(UTCDateTime.NowDateTime);
                L_INIRefreshValues.m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
                L_INIRefreshValues = new INIRefreshValues();
            }

            // INIRecordStrings are the raw stored lines, not the typed values that doLoad builds.
            return L_INIRefreshValues.m_INIStore.INIRecordStrings;
        }

        /// <summary>
        /// ini項目値群save
        /// </summary>
        /// <param name="inINIStrings"></param>
        public static void SaveINIStrings(string[] inINIStrings)
        {
            // The given raw lines are written through Save_INIStrings. The cached instance is not
            // replaced here and keeps serving its loaded values until its time key changes and a
            // reload happens.
            INIRefreshValues L_INIRefreshValues = new INIRefreshValues();
            L_INIRefreshValues.m_INIStore.Save_INIStrings(inINIStrings);
        }

        /// <summary>
        /// iniファイル操作でMutex取得
        /// </summary>
        /// <returns></returns>
        private static WaitMutex doGetMutex()
        {
            // The name is built from the type's full name, so every caller of doGetMutex,
            // INIInstance and doSave alike, waits on the same named mutex; each using block
            // releases it when it ends.
            return new WaitMutex(typeof(INIRefreshValues).FullName + ".GetInstance", WaitMutex.MutexRangeCode.Process);
        }

        /// <summary>
        /// INIRefreshValues インスタンス取得
        /// </summary>
        public static INIRefreshValues INIInstance
        {
            get
            {
                // The time is read once so that both refresh checks and the load key use the same
                // moment; a second read inside the lock could fall into the next key.
                UTCDateTime L_Now = UTCDateTime.NowDateTime;

                // On the fast path, a cached instance whose key still matches returns without
                // taking the mutex.
                if (doRefresh(L_Now))
                {
                    using (doGetMutex())
                    {
                        // The check is repeated inside the mutex because another thread may have
                        // reloaded while this one waited; without it, every waiting thread would
                        // reload once more.
                        if (doRefresh(L_Now))
                        {
                            INIRefreshValues L_INIRefreshValues = new INIRefreshValues();
                            // The new instance is fully loaded before it is published, so readers
                            // of s_INIRefreshValues see either the old object or the new one,
                            // never a half-filled one.
                            L_INIRefreshValues.doLoad(L_Now);
                            s_INIRefreshValues = L_INIRefreshValues;
                        }
                    }
                }

                return s_INIRefreshValues;
            }
        }

        /// <summary>
        /// リフレッシュ要求
        /// </summary>
        /// <param name="inNow"></param>
        /// <returns></returns>
        private static bool doRefresh(UTCDateTime inNow)
        {
            // With nothing cached yet, the first call always loads.
            if (s_INIRefreshValues == null)
            {
                return true;
            }

            // Otherwise, the cached instance's own interval decides how coarse the comparison is.
            return s_INIRefreshValues.CheckRefresh(inNow);
        }

        #region INIファイル関係

        /// <summary>
        /// AppName
        /// </summary>
        private const string c_AppName = "BRGINIRefresh";

        /// <summary>
        /// StoreName
        /// </summary>
        private const string c_StoreName = "RefreshValues";

        /// <summary>
        /// INIStore
        /// </summary>
        private INIStore m_INIStore;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private INIRefreshValues()
        {
            // Each instance gets its own INIStore, so a reloaded instance does not share entries
            // with the object it replaces.
            m_INIStore = doINIStoreCreate();
        }

        /// <summary>
        /// CreateINIStore
        /// </summary>
        /// <returns></returns>
        private INIStore doINIStoreCreate()
        {
            // The owner argument is the ID that Code_OwnerCD.GetID derives from BridgeSystemCD,
            // while GetINIStrings and doSave save under BridgeSystemCD itself.
            return new INIStore(c_AppName, Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false, false);
        }

        #endregion

        #region General_RefreshInterval

        /// <summary>
        /// General_RefreshInterval
        /// </summary>
        private const string c_General_RefreshInterval = "General_RefreshInterval";

        /// <summary>
        /// General_RefreshInterval
        /// </summary>
        public General_RefreshIntervalCode General_RefreshInterval
        {
            get;
            private set;
        }

        /// <summary>
        /// General_RefreshInterval
        /// </summary>
        public void SetGeneral_RefreshInterval(General_RefreshIntervalCode inGeneral_RefreshInterval)
        {
            // The property, the store entry and the file are updated together. On an instance
            // whose key was built under the other interval, the key lengths now differ (11 against
            // 12 characters), so its next CheckRefresh returns true.
            General_RefreshInterval = inGeneral_RefreshInterval;
            m_INIStore[c_General_RefreshInterval].SetIntSingleValue((int)General_RefreshInterval);
            doSave();
        }

        #endregion

        #region LoadTime

        /// <summary>
        /// ロード時刻
        /// </summary>
        private string m_LoadYYYYMMDDhhmm;

        /// <summary>
        /// ロード時刻
        /// </summary>
        public string LoadTime
        {
            get
            {
                return m_LoadYYYYMMDDhhmm;
            }
        }

        /// <summary>
        /// リフレッシュ
        /// </summary>
        /// <param name="inNow"></param>
        /// <returns></returns>
        public bool CheckRefresh(UTCDateTime inNow)
        {
            // The key is rebuilt with this instance's interval and compared with the key stored by
            // doLoad; any difference, including a different length, means a reload.
            string L_YYYYMMDDhhmm = doGetLoadYYYYMMDDhhmm(inNow);
            if (m_LoadYYYYMMDDhhmm == L_YYYYMMDDhhmm)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// doGetLoadYYYYMMDDhhmm
        /// </summary>
        /// <param name="inNow"></param>
        /// <returns></returns>
        private string doGetLoadYYYYMMDDhhmm(UTCDateTime inNow)
        {
            // Only Interval_1minute selects the 12-character key; any other value, including an
            // unknown integer read from the store, falls through to the 11-character key.
            if (General_RefreshInterval == General_RefreshIntervalCode.Interval_1minute)
            {
                return inNow.SaveDateTime.Substring(0, 12);
            }

            // If SaveDateTime begins with year, month, day, hour and minute digits, 12 characters
            // change every minute. Eleven characters drop the last minute digit, so 12:30 through
            // 12:39 share one key and a reload comes at most once every ten minutes.
            return inNow.SaveDateTime.Substring(0, 11);
        }

        #endregion

        #region Maintenance_Owner

        /// <summary>
        /// メンテナンス対象 Owner群
        /// </summary>
        private const string c_Maintenance_Owners = "Maintenance_Owners";

        /// <summary>
        /// Maintenance_Owners
        /// </summary>
        public Maintenance_Owner[] Maintenance_Owners { get; set; }

        /// <summary>
        /// 判定
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <param name="inFunc_CheckInMaintenanceOwner"></param>
        /// <returns></returns>
        private bool doCheckInMaintenance_OwnerID(string inOwnerID, Func_CheckInMaintenanceOwner inFunc_CheckInMaintenanceOwner)
        {
            // An empty owner list answers false without searching.
            if (Maintenance_Owners.Length == 0)
            {
                return false;
            }

            // Lookup is by OwnerID; with no matching entry, the owner is not in maintenance on any
            // channel.
            Maintenance_Owner L_Maintenance_Owner = GetMaintenance_OwnerID(inOwnerID);
            if (L_Maintenance_Owner == null)
            {
                return false;
            }
            // The delegate picks which of the six flags counts, so the six public OwnerID checks
            // differ only in the property they return.
            return inFunc_CheckInMaintenanceOwner(L_Maintenance_Owner);
        }

        /// <summary>
        /// WEBサイトでのメンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerID_Web(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate(Maintenance_Owner inMaintenande_Owner)
                {
                    return inMaintenande_Owner.InMaintenance_Web;
                });
        }

        /// <summary>
        /// API呼び出しでのメンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerID_API(string inOwnerID)
        {
            // Channels are independent: an owner can be in maintenance for API calls while its web
            // pages stay open.
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_API;
            });
        }

        /// <summary>
        /// 協力者4CU Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerID_Agent4CU(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_Agent4CU;
            });
        }

        /// <summary>
        /// 漏水センサー4CU Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerID_Condition4CU(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_Condition4CU;
            });
        }

        /// <summary>
        /// トラブル通報4CU Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerID_LB4Agent4CU(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_LB4Agent4CU;
            });
        }

        /// <summary>
        /// Stats Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerID_Stats(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_Stats;
            });
        }

        /// <summary>
        /// デリゲートメンバー Func_CheckInMaintenanceOwner
        /// </summary>
        /// <param name="inMaintenance_Owner"></param>
        /// <returns></returns>
        private delegate bool Func_CheckInMaintenanceOwner(Maintenance_Owner inMaintenance_Owner);

        /// <summary>
        /// 指定OwnerIDのMaintenance_Owner取得
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public Maintenance_Owner GetMaintenance_OwnerID(string inOwnerID)
        {
            // Because this method is public, callers get null both for an empty list and for an
            // unknown ID.
            if (Maintenance_Owners.Length == 0)
            {
                return null;
            }

            // This is a linear search with ordinal string equality; if two entries share an
            // OwnerID, the first in array order wins.
            foreach (Maintenance_Owner L_Maintenance_Owner in Maintenance_Owners)
            {
                if (L_Maintenance_Owner.OwnerID == inOwnerID)
                {
                    return L_Maintenance_Owner;
                }
            }

            return null;
        }

        /// <summary>
        /// 指定OwnerCDのメンテナンス判定
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        private bool doCheckInMaintenance_OwnerCD(string inOwnerCD, Func_CheckInMaintenanceOwner inFunc_CheckInMaintenanceOwner)
        {
            // Mirrors the OwnerID check, but matches on the OwnerCD held by each entry.
            if (Maintenance_Owners.Length == 0)
            {
                return false;
            }

            Maintenance_Owner L_Maintenance_Owner = GetMaintenance_OwnerCD(inOwnerCD);
            if (L_Maintenance_Owner == null)
            {
                return false;
            }
            return inFunc_CheckInMaintenanceOwner(L_Maintenance_Owner);
        }

        /// <summary>
        /// WEBサイトでのメンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerCD_Web(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_Web;
            });
        }

        /// <summary>
        /// API呼び出しでのメンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerCD_API(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_API;
            });
        }

        /// <summary>
        /// 協力者4CU Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerCD_Agent4CU(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_Agent4CU;
            });
        }

        /// <summary>
        ///漏水センサー4CU Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerCD_Condition4CU(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_Condition4CU;
            });
        }

        /// <summary>
        /// トラブル通報4CU Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerCD_LB4Agent4CU(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_LB4Agent4CU;
            });
        }

        /// <summary>
        /// Stats Web画面群での メンテナンス対象Ownerか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public bool CheckInMaintenance_OwnerCD_Stats(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate(Maintenance_Owner inMaintenande_Owner)
            {
                return inMaintenande_Owner.InMaintenance_Stats;
            });
        }


        /// <summary>
        /// 指定OwnerCDのMaintenance_Owner取得
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public Maintenance_Owner GetMaintenance_OwnerCD(string inOwnerCD)
        {
            if (Maintenance_Owners.Length == 0)
            {
                return null;
            }

            foreach (Maintenance_Owner L_Maintenance_Owner in Maintenance_Owners)
            {
                // The OwnerCD comparison is exact and case-sensitive, so the caller must pass the
                // same spelling that was stored.
                if (L_Maintenance_Owner.OwnerCD == inOwnerCD)
                {
                    return L_Maintenance_Owner;
                }
            }

            return null;
        }

        /// <summary>
        /// Maintenance_Owner設定
        /// </summary>
        /// <param name="inMaintenance_Owner"></param>
        public void SetMaintenanceOwner(Maintenance_Owner inMaintenance_Owner)
        {
            // An owner with all six flags off is not kept: its entry is removed by OwnerID and the
            // list is saved, so this method never stores an all-off entry.
            if (inMaintenance_Owner.AllOff)
            {
                doRemoveMaintenanceOwner(inMaintenance_Owner.OwnerID);
                return;
            }

            // An unknown OwnerID is appended as the given object itself. A known one keeps its
            // existing object and has all six flags copied in, which changes the array element
            // because Maintenance_Owner is a reference type.
            Maintenance_Owner L_Maintenance_Owner = GetMaintenance_OwnerID(inMaintenance_Owner.OwnerID);
            if (L_Maintenance_Owner == null)
            {
                List<Maintenance_Owner> L_Maintenance_Owners = new List<Maintenance_Owner>(Maintenance_Owners);
                L_Maintenance_Owners.Add(inMaintenance_Owner);
                Maintenance_Owners = L_Maintenance_Owners.ToArray();
            }
            else
            {
                L_Maintenance_Owner.InMaintenance_Web = inMaintenance_Owner.InMaintenance_Web;
                L_Maintenance_Owner.InMaintenance_API = inMaintenance_Owner.InMaintenance_API;
                L_Maintenance_Owner.InMaintenance_Agent4CU = inMaintenance_Owner.InMaintenance_Agent4CU;
                L_Maintenance_Owner.InMaintenance_Condition4CU = inMaintenance_Owner.InMaintenance_Condition4CU;
                L_Maintenance_Owner.InMaintenance_LB4Agent4CU = inMaintenance_Owner.InMaintenance_LB4Agent4CU;
                L_Maintenance_Owner.InMaintenance_Stats = inMaintenance_Owner.InMaintenance_Stats;
            }

            // Both branches end by rewriting the whole Maintenance_Owners entry and saving the
            // file.
            doSaveMaintenanceOwners();
        }

        /// <summary>
        /// MaintenanceOwnersをファイルに反映
        /// </summary>
        private void doSaveMaintenanceOwners()
        {
            // Each owner becomes one seven-item CSV line, in array order.
            string[] L_CSVStrings = new string[Maintenance_Owners.Length];
            for (int i = 0; i < L_CSVStrings.Length; i++)
            {
                L_CSVStrings[i] = Maintenance_Owners[i].CSVString;
            }

            // The full list is assigned in one step before doSave writes the file.
            m_INIStore[c_Maintenance_Owners].Params = L_CSVStrings;
            doSave();
        }

        /// <summary>
        /// Maintenance_Owner削除
        /// </summary>
        /// <param name="inOwmerID"></param>
        private void doRemoveMaintenanceOwner(string inOwmerID)
        {
            // The list is rebuilt without every entry that carries that OwnerID, so duplicates go
            // together; it is saved even when nothing matched.
            List<Maintenance_Owner> L_Maintenance_Owners = new List<Maintenance_Owner>();

            foreach (Maintenance_Owner L_Maintenance_Owner in Maintenance_Owners)
            {
                if (L_Maintenance_Owner.OwnerID == inOwmerID)
                {
                    continue;
                }
                L_Maintenance_Owners.Add(L_Maintenance_Owner);
            }

            Maintenance_Owners = L_Maintenance_Owners.ToArray();

            doSaveMaintenanceOwners();
        }

        #endregion

        #region UCSOwnerValues

        /// <summary>
        /// UCSOwnerValues
        /// </summary>
        private const string c_UCSOwnerValues = "UCSOwnerValues";

        /// <summary>
        /// UCSOwnerValues
        /// </summary>
        public UCSOwnerValue[] UCSOwnerValues { get; private set; }

        /// <summary>
        /// 指定 OwnerCD の UCSOwnerValueを取得
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public UCSOwnerValue GetUCSOwnerValue(string inOwnerCD)
        {
            // The match is against the OwnerCD that each entry obtained from
            // Code_OwnerCD.Check_All when it was loaded.
            foreach (UCSOwnerValue L_UCSOwnerValue in UCSOwnerValues)
            {
                if (L_UCSOwnerValue.OwnerCD == inOwnerCD)
                {
                    return L_UCSOwnerValue;
                }
            }

            // With no entry, a new UCSOwnerValue is built from the bare code as a one-item CSV
            // line, so both limits take the INISystemValues defaults. The code must still pass
            // Check_All or the constructor throws, and the new object is not added to
            // UCSOwnerValues.
            return new UCSOwnerValue(inOwnerCD);
        }

        #endregion

        #region Twilio_CallBack_FQDN/Port

        /// <summary>
        /// Twilio_CallBack_1st_FQDN
        /// </summary>
        private const string c_Twilio_CallBack_1st_FQDN = "Twilio_CallBack_1st_FQDN";

        /// <summary>
        /// Twilio_CallBack_1st_Port
        /// </summary>
        private const string c_Twilio_CallBack_1st_Port = "Twilio_CallBack_1st_Port";

        /// <summary>
        /// Twilio_CallBack_2nd_FQDN
        /// </summary>
        private const string c_Twilio_CallBack_2nd_FQDN = "Twilio_CallBack_2nd_FQDN";

        /// <summary>
        /// Twilio_CallBack_2nd_Port
        /// </summary>
        private const string c_Twilio_CallBack_2nd_Port = "Twilio_CallBack_2nd_Port";

        /// <summary>
        /// Twilio_CallBack_1st_FQDN
        /// </summary>
        public string Twilio_CallBack_1st_FQDN { get; private set; }

        /// <summary>
        /// Twilio_CallBack_1st_Port
        /// </summary>
        public int Twilio_CallBack_1st_Port { get; private set; }

        /// <summary>
        /// Twilio_CallBack_2nd_FQDN
        /// </summary>
        public string Twilio_CallBack_2nd_FQDN { get; private set; }

        /// <summary>
        /// Twilio_CallBack_2nd_Port
        /// </summary>
        public int Twilio_CallBack_2nd_Port { get; private set; }

        #endregion

        #region WebApp_Maintenance_System

        /// <summary>
        /// Maintenance Switch
        /// </summary>
        private const string c_WebApp_InMaintenance = "WebApp_InMaintenance";

        /// <summary>
        /// Maintenance Switch
        /// </summary>
        private bool m_WebApp_InMaintenance;

        /// <summary>
        /// Web Site メンテナンス開始時刻
        /// </summary>
        private const string c_WebApp_InMaintenance_Start = "WebApp_InMaintenance_Start";

        /// <summary>
        /// Web Site メンテナンス終了時刻
        /// </summary>
        private const string c_WebApp_InMaintenance_End = "WebApp_InMaintenance_End";

        /// <summary>
        /// メンテナンスメッセージ
        /// </summary>
        private const string c_WebApp_MaintenanceMessage = "WebApp_MaintenanceMessage";

        /// <summary>
        /// メンテナンスメッセージ
        /// </summary>
        private string m_WebApp_MaintenanceMessage;

        /// <summary>
        /// 全WEBサイト 検索文字列
        /// </summary>
        private const string c_AllWebSite = "@ALL";

        /// <summary>
        /// メンテナンス対象WEBサイト取得
        /// </summary>
        private const string c_WebApp_MaintenanceSiteNames = "WebApp_MaintenanceSiteNames";

        /// <summary>
        /// WEBアプリメンテナンス中か
        /// </summary>
        public bool WebApp_InMaintenance
        {
            get
            {
                // There are three gates: the switch must be on, and the current time must lie
                // within Start and End, with both ends inclusive.
                if (!m_WebApp_InMaintenance)
                {
                    return false;
                }

                UTCDateTime L_Now = UTCDateTime.NowDateTime;

                // With doLoad's defaults of MinDateTime and MaxDateTime, a switched-on flag with
                // no times set counts as in maintenance at any moment.
                if (WebApp_InMaintenance_Start.DateTime > L_Now.DateTime)
                {
                    return false;
                }

                // A window whose End is earlier than its Start can never report true, because
                // every moment is either before Start or after End.
                if (WebApp_InMaintenance_End.DateTime < L_Now.DateTime)
                {
                    return false;
                }

                return true;
            }
            set
            {
                // Only the in-memory store entry changes here; writing it to the file takes
                // doSave, which SetWebApp_InMaintenance calls.
                m_WebApp_InMaintenance = value;
                m_INIStore[c_WebApp_InMaintenance].SetBoolSingleValue(m_WebApp_InMaintenance);
            }
        }

        /// <summary>
        /// WebApp_Maintenance_Enable(有効無効)
        /// </summary>
        /// <param name="inEnable"></param>
        public void SetWebApp_InMaintenance(bool inEnable)
        {
            // Behaves like the WebApp_InMaintenance setter followed by doSave.
            m_WebApp_InMaintenance = inEnable;
            m_INIStore[c_WebApp_InMaintenance].SetBoolSingleValue(m_WebApp_InMaintenance);
            doSave();
        }

        /// <summary>
        /// WebAppメンテナンス開始時刻
        /// </summary>
        public UTCDateTime WebApp_InMaintenance_Start { get; private set; }

        /// <summary>
        /// WebAppメンテナンス終了時刻
        /// </summary>
        public UTCDateTime WebApp_InMaintenance_End { get; private set; }

        /// <summary>
        /// Web Siteのメンテナンスメッセージ
        /// </summary>
        public string WebApp_MaintenanceMessage
        {
            get
            {
                return m_WebApp_MaintenanceMessage;
            }
            set
            {
                // Like the WebApp_InMaintenance setter, this updates the store entry without
                // calling doSave.
                m_WebApp_MaintenanceMessage = value;
                m_INIStore[c_WebApp_MaintenanceMessage].SetStringSingleValue(m_WebApp_MaintenanceMessage);
            }
        }

        /// <summary>
        /// Web Siteのメンテナンス対象
        /// </summary>
        public string[] WebApp_MaintenanceSiteNames { get; private set; }

        /// <summary>
        /// サイトがメンテナンス対象か
        /// </summary>
        /// <param name="inWebSiteName"></param>
        /// <returns></returns>
        public bool CheckInMaintenance(string inWebSiteName)
        {
            //  メンテナンス対象でない場合はfalse
            if (!WebApp_InMaintenance)
            {
                return false;
            }

            //  設定が無い場合はfalse
            if (WebApp_MaintenanceSiteNames.Length == 0)
            {
                return false;
            }

            //  先頭が全数検索なら、
            if (string.Compare(WebApp_MaintenanceSiteNames[0], c_AllWebSite, true) == 0)
            {
                //  常に該当
                return true;
            }

            //  設定されたメンテナンス対象サイトを検索
            foreach (string L_SiteName in WebApp_MaintenanceSiteNames)
            {
                // CheckMethod.RegularExpression decides each match; the first matching pattern
                // ends the loop with true, and no match gives false.
                if (CheckMethod.RegularExpression(inWebSiteName, L_SiteName, true))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Server_Service_AutoStart

        /// <summary>
        /// 自動開始実行メンバー群
        /// </summary>
        private const string c_Server_Service_AutoStartList = "Server_Service_AutoStartList";

        /// <summary>
        /// 自動開始実行メンバー群
        /// </summary>
        public AutoStartMember[] Server_Service_AutoStart_Members { get; private set; }

        /// <summary>
        /// 開始処理制御 Delay秒数
        /// </summary>
        private const string c_Server_Service_DelaySeconds = "Server_Service_DelaySeconds";

        /// <summary>
        /// 開始処理制御 wait秒数
        /// </summary>
        private const string c_Server_Service_WaitSeconds = "Server_Service_WaitSeconds";

        /// <summary>
        /// 開始処理制御 Interval秒数
        /// </summary>
        private const string c_Server_Service_IntervalSeconds = "Server_Service_IntervalSeconds";

        /// <summary>
        /// 開始処理制御 Delay秒数
        /// </summary>
        public int Server_Service_DelaySeconds { get; private set; }

        /// <summary>
        /// 開始処理制御 wait秒数
        /// </summary>
        public int Server_Service_WaitSeconds { get; private set; }

        /// <summary>
        /// 開始処理制御 Interval秒数
        /// </summary>
        public int Server_Service_IntervalSeconds { get; private set; }

        /// <summary>
        /// Server_Service_AutoStartメンバー Load
        /// </summary>
        /// <param name="inCSVStrings"></param>
        private void doAutoStart(string[] inCSVStrings)
        {
            if (inCSVStrings.Length == 0)
            {
                // With no configured lines, the service list holds one member built from ",True":
                // an empty pattern and a function code parsed from "True".
                Server_Service_AutoStart_Members = new AutoStartMember[1] { new AutoStartMember(",True") };
                return;
            }

            //  設定されたメンバー数文を配列化
            Server_Service_AutoStart_Members = new AutoStartMember[inCSVStrings.Length];
            for (int i = 0; i < inCSVStrings.Length; i++)
            {
                // Any malformed line throws UserException from the AutoStartMember constructor, so
                // the load stops at the first bad entry.
                Server_Service_AutoStart_Members[i] = new AutoStartMember(inCSVStrings[i]);
            }
        }

        #endregion
        #region 保存

        /// <summary>
        /// ファイル保存
        /// </summary>
        private void doSave()
        {
            // Holds the same mutex that INIInstance takes while reloading.
            using (doGetMutex())
            {
                // The store is saved under BridgeSystemCD, the same code GetINIStrings uses when
                // it creates the store.
                m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
            }
        }

        #endregion

        #region Load

        /// <summary>
        /// load
        /// </summary>
        /// <param name="inNow"></param>
        private void doLoad(UTCDateTime inNow)
        {
            // The interval must be read first because doGetLoadYYYYMMDDhhmm on the next line
            // depends on it; a missing value defaults to 10, the ten-minute code.
            General_RefreshInterval = (General_RefreshIntervalCode)m_INIStore[c_General_RefreshInterval].GetIntSingleValue((int)General_RefreshIntervalCode.Interval_10minutes);
            // The key stored here is what CheckRefresh later compares against.
            m_LoadYYYYMMDDhhmm = doGetLoadYYYYMMDDhhmm(inNow);

            List<Maintenance_Owner> L_Maintenance_Owners = new List<Maintenance_Owner>();
            // Each stored line becomes one Maintenance_Owner; a line whose flags bool.Parse cannot
            // read throws and aborts the load.
            foreach (string L_CSVString in m_INIStore[c_Maintenance_Owners].Params)
            {
                L_Maintenance_Owners.Add(new Maintenance_Owner(L_CSVString));
            }
            Maintenance_Owners = L_Maintenance_Owners.ToArray();

            {
                // The surrounding braces only scope this temporary list.
                List<UCSOwnerValue> L_UCSOwnerValues = new List<UCSOwnerValue>();
                foreach (string L_CSVString in m_INIStore[c_UCSOwnerValues].Params)
                {
                    // Each line is validated by the UCSOwnerValue constructor, which throws on a
                    // bad code or on a limit below 2.
                    L_UCSOwnerValues.Add(new UCSOwnerValue(L_CSVString));
                }
                UCSOwnerValues = L_UCSOwnerValues.ToArray();
            }

            Twilio_CallBack_1st_FQDN = m_INIStore[c_Twilio_CallBack_1st_FQDN].GetStringSingleValue(string.Empty);
            // Absent ports read as -1 and absent host names as empty strings.
            Twilio_CallBack_1st_Port = m_INIStore[c_Twilio_CallBack_1st_Port].GetIntSingleValue(-1);
            Twilio_CallBack_2nd_FQDN = m_INIStore[c_Twilio_CallBack_2nd_FQDN].GetStringSingleValue(string.Empty);
            Twilio_CallBack_2nd_Port = m_INIStore[c_Twilio_CallBack_2nd_Port].GetIntSingleValue(-1);

            m_WebApp_InMaintenance = m_INIStore[c_WebApp_InMaintenance].GetBoolSingleValue(false);
            // A missing start or end falls back to the earliest or latest UTCDateTime, leaving the
            // window open on that side.
            WebApp_InMaintenance_Start = m_INIStore[c_WebApp_InMaintenance_Start].GetUTCDateTimeSingleValue(UTCDateTime.MinDateTime);
            WebApp_InMaintenance_End = m_INIStore[c_WebApp_InMaintenance_End].GetUTCDateTimeSingleValue(UTCDateTime.MaxDateTime);
            m_WebApp_MaintenanceMessage = m_INIStore[c_WebApp_MaintenanceMessage].GetStringSingleValue(string.Empty);
            WebApp_MaintenanceSiteNames = m_INIStore[c_WebApp_MaintenanceSiteNames].Params;
            // No configured site names means every site: the list becomes the single @ALL marker,
            // which CheckInMaintenance treats as matching all sites.
            if (WebApp_MaintenanceSiteNames.Length == 0)
            {
                WebApp_MaintenanceSiteNames = new string[1] { c_AllWebSite };
            }

            doAutoStart(m_INIStore[c_Server_Service_AutoStartList].Params);

            // Absent timings default to 200, 240 and 10 seconds for delay, wait and interval
            // respectively.
            Server_Service_DelaySeconds =  m_INIStore[c_Server_Service_DelaySeconds].GetIntSingleValue(200);
            Server_Service_WaitSeconds =  m_INIStore[c_Server_Service_WaitSeconds].GetIntSingleValue(240);
            Server_Service_IntervalSeconds =  m_INIStore[c_Server_Service_IntervalSeconds].GetIntSingleValue(10);
        }

        #endregion
    }
}
