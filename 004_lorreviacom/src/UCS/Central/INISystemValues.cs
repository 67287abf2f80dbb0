/*
 * Loads system-wide dynamic parameters from an INIStore and exposes them as typed, read-only
 * properties with fallback defaults, plus lookup and rule helpers built on those values. The
 * private constructor only opens the store; doLoad then calls one doLoad* reader per area, and
 * each reader pulls keywords through the store indexer with a default for every value. A shared,
 * fully loaded instance is offered through INIInstance, guarded by a process-wide WaitMutex, and
 * can be reread with Reload or Refresh. Four definition lists and one owner-ID list are parsed
 * lazily under lock(this), and doLoad clears those caches so they are rebuilt from fresh strings.
 * The static GetINIStrings and SaveINIStrings work on throwaway instances and leave the shared one
 * untouched.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 動的パラメータ値にアクセスは、本クラスを利用すると便利です。
    /// </summary>
    public class INISystemValues
    {
        /// <summary>
        /// Process-wide shared instance handed out by INIInstance. It stays null until the first
        /// INIInstance access, and it is assigned only after doLoad has finished on the new object,
        /// so a non-null value always refers to a loaded instance. Nothing in this class assigns
        /// the field again; Reload or Refresh called on it change that object in place.
        /// </summary>
        private static INISystemValues s_INISystemValues;

        /// <summary>
        /// 動的パラメータの取得
        /// </summary>
        /// <returns>動的パラメータ文字列</returns>
        /// <remarks>
        /// 本メソッドは、動的パラメータ値が存在しない場合、動的パラメータをコレクターブローカへ保存します。
        /// そのあと動的パラメータ値を読み込めば、そのデータは取得できる仕組みになっています。 
        /// </remarks>
        public static string[] GetINIStrings()
        {
            // A throwaway instance is enough here because only its store is used; the shared
            // instance from INIInstance is neither read nor changed. The constructor opens the
            // store but loads no properties.
            INISystemValues LtINISystemValues = new INISystemValues();
            // StoreCDNotFound on the freshly opened store is the only case that takes the seeding
            // path. When the store already exists, its record strings are returned without loading
            // anything.
            if (LtINISystemValues.m_INIStore.StoreCDNotFound)
            {
                // doLoad runs every doLoad* reader against this store, requesting each keyword
                // with its fallback default. Save under UCSEnvironments.SystemCD is reached only
                // after all of those reads have been made.
                LtINISystemValues.doLoad();
                LtINISystemValues.m_INIStore.Save(UCSEnvironments.SystemCD);
                // The store is reopened through a new instance so that INIRecordStrings below
                // comes from the store as saved, not from the object that reported
                // StoreCDNotFound. This second instance is never loaded, so its properties stay at
                // their type defaults.
                LtINISystemValues = new INISystemValues();
            }
            // Returned as the store provides them; no parsing or default handling from this class
            // is applied to the strings.
            return LtINISystemValues.m_INIStore.INIRecordStrings;

        }

        /// <summary>
        /// 動的パラメータの保存
        /// </summary>
        /// <param name="inINIStrings">動的パラメータ文字列</param>
        public static void SaveINIStrings(string[] inINIStrings)
        {
            // The strings are written through a throwaway store. The shared instance keeps its
            // already-loaded values until Reload or Refresh is called on it, so callers that need
            // the new values must trigger one of those.
            INISystemValues LtINISystemValues = new INISystemValues();
            LtINISystemValues.m_INIStore.Save_INIStrings(inINIStrings);
        }

        /// <summary>
        /// システム動的パラメータのインスタンスを取得します。
        /// </summary>
        public static INISystemValues INIInstance
        {
            get
            {

                // Fast path: once the shared instance exists, no mutex is taken. The field is set
                // only after loading finishes, so a non-null value here is ready to use.
                if (s_INISystemValues == null)
                {
                    // The WaitMutex is created with a fixed name and MutexRangeCode.Process, so
                    // concurrent first callers queue here and only one of them builds the
                    // instance. The using block disposes the mutex even when doLoad throws.
                    using (WaitMutex LtWaitMutex = new WaitMutex("lorrevia.com.UCS.Central.INISystemValues.GetInstance", WaitMutex.MutexRangeCode.Process))
                    {
                        // Checked again after the wait because another caller may have created and
                        // published the instance while this one was blocked. Without this second
                        // check the store would be opened and loaded twice.
                        if (s_INISystemValues == null)
                        {
                            // The instance is built and fully loaded in a local variable, and it
                            // is published to the static field only afterwards, so other threads
                            // never see one whose properties are still unset. If doLoad throws,
                            // the field stays null and the next access tries again.
                            INISystemValues LtINISystemValues = new INISystemValues();
                            LtINISystemValues.doLoad();
                            s_INISystemValues = LtINISystemValues;
                        }
                    }
                }

                return s_INISystemValues;
            }
        }

        /// <summary>
        /// システム動的パラメータのインスタンスを取得します。
        /// </summary>
        /// <returns>システム動的パラメータのインスタンス</returns>
        public static INISystemValues GetInstance()
        {
            // Returns the same shared object as INIInstance, including the lazy creation under the
            // mutex.
            return INIInstance;
        }

        #region 構築及び読込処理

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        INISystemValues()
        {
            // Only opens the store. Every property keeps its type default (null, 0 or false), and
            // the raw list arrays stay null until doLoad runs. Reading a lazy list such as
            // INIOwnerAttributes on an unloaded instance therefore throws NullReferenceException.
            m_INIStore = doINIStoreCreate();
        }

        /// <summary>
        /// INIStoreの内容へアクセスします。
        /// </summary>
        INIStore doINIStoreCreate()
        {
            // The store is addressed by three parts: the fixed application name c_AppName, an ID
            // obtained from Code_OwnerCD.GetID for UCSEnvironments.SystemCD, and the fixed store
            // name c_StoreName. The two trailing flags are passed as false. The constructor and
            // Reload both go through here, so they always open the same store.
            return new INIStore(c_AppName, Code_OwnerCD.GetID(UCSEnvironments.SystemCD), c_StoreName, false, false);
        }

        /// <summary>
        /// システム動的パラメータを再読込を行います。
        /// </summary>
        public void Reload()
        {
            // The store object is replaced before doLoad, so the values come from a newly opened
            // store rather than from whatever the previous store object held.
            m_INIStore = doINIStoreCreate();
            doLoad();

        }

        /// <summary>
        /// システム動的パラメータを再取得を行います。
        /// </summary>
        public void Refresh()
        {
            // The values are read again only when m_INIStore.Refresh reports true. On false, every
            // property and every lazy cache is left exactly as it was.
            if (!m_INIStore.Refresh())
            {
                return;
            }
            // Reuses the existing store object, unlike Reload, which opens a new one before
            // loading.
            doLoad();
        }

        /// <summary>
        /// システム動的パラメータを読込を行います。
        /// </summary>
        void doLoad()
        {
            // doLoadOwner runs first because it replaces the raw strings behind the lazy lists.
            // The caches are cleared afterwards so that their next read is rebuilt from the new
            // strings rather than kept from the old ones.
            doLoadOwner();
            // This is the same lock object the lazy getters use, so the clearing cannot interleave
            // with a getter that is in the middle of building its array.
            lock (this)
            {
                m_INIOwnerAttributes = null;
                m_INISharedDBGroups = null;
                m_INISalesNodeTypeGroups = null;
                m_INIWebGateRoutes = null;
                // This cache is derived from SkipExceptedMessageOwnerCDs, which doLoadOwner has
                // just reassigned, so it is cleared together with the four definition-list caches.
                m_SkipExceptedMessageOwnerIDs = null;
            }
            // The remaining readers each set a separate group of properties, and none of them
            // reads a value set by another, so their relative order does not matter. Dependencies
            // exist only inside a single reader, such as doLoadAPI deriving bytes from megabytes
            // or doLoadTwilio defaulting the second callback URI to the first.
            doLoadNode();
            doLoadUser();
            doLoadAPI();
            doLoadOwnerMail();
            doLoadNodeMail();
            doLoadCenterUserMail();
            doLoadUserMail();
            doLoadAppOwnerMail();
            doLoadWebMessage();
            doLoadSMTP();
            doLoadNotificationMessage();
            doLoadDaily();
            doLoadTwilio();
            doLoadManualPhone();
            doLoadStatistics();
            doLoadDBClean();
            doLoadMultiOwner();
            doLoadWebHook();
            doLoadSlack();
            doLoadTeams();
            doLoadCounter();
        }

        /// <summary>
        /// INIStoreのアプリケーション名
        /// </summary>
        private const string c_AppName = "UCSINIStore";

        /// <summary>
        /// INIStoreのストア名
        /// </summary>
        private const string c_StoreName = "SYSTEMVALUES";

        /// <summary>
        /// 動的パラメータを取得するためのINIStoreへのアクセサ
        /// </summary>
        private INIStore m_INIStore;
        #endregion

        #region 所有者

        /// <summary>
        /// Store keyword for the owner attribute list. The entry is read as a multi-valued entry
        /// through Params, with one string per attribute.
        /// </summary>
        private const string c_OwnerAttributes = "OwnerAttributes";

        /// <summary>
        /// Raw owner attribute strings from the last doLoad. When the store has none, doLoadOwner
        /// puts a single built-in entry here, so the array is never empty after loading.
        /// </summary>
        private string[] m_INIOwnerAttributeStrings;
        /// <summary>
        /// Parsed form of m_INIOwnerAttributeStrings, built on first use by INIOwnerAttributes. A
        /// null value means the array has not been built yet or has been cleared by doLoad.
        /// </summary>
        private INIOwnerAttribute[] m_INIOwnerAttributes;

        /// <summary>
        /// 所有者属性定義情報一覧を取得します。
        /// </summary>
        public INIOwnerAttribute[] INIOwnerAttributes
        {
            get
            {
                // The unlocked check comes first, so reads after the first build take no lock at
                // all.
                if (m_INIOwnerAttributes == null)
                {
                    lock (this)
                    {
                        // Rechecked under the lock because another thread may have built the array
                        // while this one was waiting.
                        if (m_INIOwnerAttributes == null)
                        {

                            // The array holds one parsed object per raw string and is filled in a
                            // local variable before it is published.
                            INIOwnerAttribute[] LtINIOwnerAttributes = new INIOwnerAttribute[m_INIOwnerAttributeStrings.Length];
                            for (int i = 0; i < m_INIOwnerAttributeStrings.Length; i++)
                            {
                                // Each string is parsed by the INIOwnerAttribute constructor. If
                                // that throws, the field stays null and the next access retries
                                // the whole build.
                                LtINIOwnerAttributes[i] = new INIOwnerAttribute(m_INIOwnerAttributeStrings[i]);
                            }
                            // Assigned only after every element has been parsed, so readers never
                            // receive a partly filled array.
                            m_INIOwnerAttributes = LtINIOwnerAttributes;
                        }
                    }
                }
                // Returns the cached array itself rather than a copy, so every caller shares the
                // same array instance.
                return m_INIOwnerAttributes;
            }
        }

        /// <summary>
        /// 所有者属性のエビデンスをチェックします
        /// </summary>
        /// <param name="inOwnerAttributeCD">所有者属性コード</param>
        /// <returns>判定結果</returns>
        public bool CheckOwnerAttributeCD(string inOwnerAttributeCD)
        {
            INIOwnerAttribute LtINIOwnerAttribute;
            // Runs the full check and discards the matched attribute, keeping only the yes-or-no
            // answer.
            return CheckOwnerAttributeCD(inOwnerAttributeCD, out LtINIOwnerAttribute);
        }

        /// <summary>
        /// 所有者属性のエビデンスをチェックし、ヒットした所有者属性を返します。
        /// </summary>
        /// <param name="inOwnerAttributeCD">所有者属性コード</param>
        /// <param name="outINIOwnerAttribute">ヒットした所有者属性</param>
        /// <returns>チェック結果</returns>
        public bool CheckOwnerAttributeCD(string inOwnerAttributeCD, out INIOwnerAttribute outINIOwnerAttribute)
        {

            string LtText;
            // Code_OwnerAttributeCD.Check validates the input and yields LtText, and the search
            // below compares against LtText rather than against the raw argument. Any result other
            // than OK means no match, without the list being read at all.
            if (Code_OwnerAttributeCD.Check(inOwnerAttributeCD, out LtText) != Code_OwnerAttributeCD.CheckResultCode.OK)
            {
                outINIOwnerAttribute = null;
                return false;
            }

            // Reading the property triggers the lazy build on first use, which throws if a stored
            // entry fails to parse.
            foreach (INIOwnerAttribute LtAttribute in INIOwnerAttributes)
            {
                // Plain string equality, so the match is ordinal and case-sensitive against the
                // text from Check. If codes are duplicated, the earliest entry in store order
                // wins.
                if (LtAttribute.OwnerAttributeCD == LtText)
                {
                    outINIOwnerAttribute = LtAttribute;
                    return true;
                }
            }
            // No entry carried the code. The out value is null exactly as on a failed check, so
            // callers cannot tell the two cases apart from the result.
            outINIOwnerAttribute = null;
            return false;
        }

        /// <summary>
        /// 所有者属性定義情報を取得
        /// </summary>
        /// <param name="inOwnerAttributeCD">所有者属性コード</param>
        /// <returns>所有者属性定義情報</returns>
        public INIOwnerAttribute GetINIOwnerAttribute(string inOwnerAttributeCD)
        {
            INIOwnerAttribute LtINIOwnerAttribute;
            // Reuses the checking overload, so an invalid code and an unknown code both raise the
            // same UserException.
            if (!CheckOwnerAttributeCD(inOwnerAttributeCD, out LtINIOwnerAttribute))
            {
                // The message carries the argument as it was passed, not the text produced by
                // Check.
                throw new UserException("OwnerAttribute Not Found:" + inOwnerAttributeCD);
            }
            return LtINIOwnerAttribute;
        }

        #endregion

        #region 共有DBグループ

        /// <summary>
        /// Store keyword for the shared DB group list. It is read through Params in the same way as
        /// the owner attributes.
        /// </summary>
        private const string c_SharedDBGroups = "SharedDBGroups";

        /// <summary>
        /// Raw group strings from the last doLoad. A single built-in entry is substituted when the
        /// store holds none.
        /// </summary>
        private string[] m_INISharedDBGroupStrings;
        /// <summary>
        /// Lazily parsed groups. doLoad resets this field to null so the list is rebuilt from new
        /// strings.
        /// </summary>
        private INISharedDBGroup[] m_INISharedDBGroups;

        /// <summary>
        /// 共有DBグループ定義情報一覧を取得します。
        /// </summary>
        public INISharedDBGroup[] INISharedDBGroups
        {
            get
            {
                // Same double-checked pattern as INIOwnerAttributes: an unlocked test, then
                // lock(this), then a second test.
                if (m_INISharedDBGroups == null)
                {
                    lock (this)
                    {
                        if (m_INISharedDBGroups == null)
                        {

                            INISharedDBGroup[] LtINISharedDBGroups = new INISharedDBGroup[m_INISharedDBGroupStrings.Length];
                            for (int i = 0; i < m_INISharedDBGroupStrings.Length; i++)
                            {
                                // Parsing belongs to the INISharedDBGroup constructor. A throw
                                // there leaves the cache null, so the build is retried on the next
                                // read.
                                LtINISharedDBGroups[i] = new INISharedDBGroup(m_INISharedDBGroupStrings[i]);
                            }
                            m_INISharedDBGroups = LtINISharedDBGroups;
                        }
                    }
                }
                return m_INISharedDBGroups;
            }
        }

        /// <summary>
        /// 共有DBグループのエビデンスをチェックします
        /// </summary>
        /// <param name="inSharedDBGroupCD">共有DBグループコード</param>
        /// <returns>判定結果</returns>
        public bool CheckSharedDBGroupCD(string inSharedDBGroupCD)
        {
            INISharedDBGroup LtINISharedDBGroup;
            return CheckSharedDBGroupCD(inSharedDBGroupCD, out LtINISharedDBGroup);
        }

        /// <summary>
        /// 共有DBグループのエビデンスをチェックし、ヒットした共有DBグループを返します。
        /// </summary>
        /// <param name="inSharedDBGroupCD">共有DBグループコード</param>
        /// <param name="outINISharedDBGroup">ヒットした共有DBグループ</param>
        /// <returns>チェック結果</returns>
        public bool CheckSharedDBGroupCD(string inSharedDBGroupCD, out INISharedDBGroup outINISharedDBGroup)
        {

            string LtText;
            // Validation and normalisation come from Code_SharedDBGroupCD.Check. Only its OK
            // result leads to the list search, and the search then compares against LtText.
            if (Code_SharedDBGroupCD.Check(inSharedDBGroupCD, out LtText) != Code_SharedDBGroupCD.CheckResultCode.OK)
            {
                outINISharedDBGroup = null;
                return false;
            }

            foreach (INISharedDBGroup LtSharedDBGroup in INISharedDBGroups)
            {
                // Ordinal, case-sensitive comparison. The first matching group in list order is
                // the one returned.
                if (LtSharedDBGroup.SharedDBGroupCD == LtText)
                {
                    outINISharedDBGroup = LtSharedDBGroup;
                    return true;
                }
            }
            outINISharedDBGroup = null;
            return false;
        }

        /// <summary>
        /// 共有DBグループ定義情報を取得
        /// </summary>
        /// <param name="inSharedDBGroupCD">共有DBグループコード</param>
        /// <returns>共有DBグループ定義情報</returns>
        public INISharedDBGroup GetINISharedDBGroup(string inSharedDBGroupCD)
        {
            INISharedDBGroup LtINISharedDBGroup;
            // A failed check and an unknown group both end in the UserException below.
            if (!CheckSharedDBGroupCD(inSharedDBGroupCD, out LtINISharedDBGroup))
            {
                throw new UserException("SharedDBGroup Not Found:" + inSharedDBGroupCD);
            }
            return LtINISharedDBGroup;
        }

        #endregion

        #region 販売ノードタイプグループ

        /// <summary>
        /// Store keyword for the sales node type group list. It is read through Params.
        /// </summary>
        private const string c_SalesNodeTypeGroups = "SalesNodeTypeGroups";

        private string[] m_INISalesNodeTypeGroupStrings;
        private INISalesNodeTypeGroup[] m_INISalesNodeTypeGroups;

        /// <summary>
        /// 販売ノードタイプグループ一覧を取得します。
        /// </summary>
        public INISalesNodeTypeGroup[] INISalesNodeTypeGroups
        {
            get
            {
                // Same unlocked test, lock and retest as the other lazy lists.
                if (m_INISalesNodeTypeGroups == null)
                {
                    lock (this)
                    {
                        if (m_INISalesNodeTypeGroups == null)
                        {

                            INISalesNodeTypeGroup[] LtINISalesNodeTypeGroups = new INISalesNodeTypeGroup[m_INISalesNodeTypeGroupStrings.Length];
                            for (int i = 0; i < m_INISalesNodeTypeGroupStrings.Length; i++)
                            {
                                // Each raw string is handed to the INISalesNodeTypeGroup
                                // constructor. The loop stops at the first exception and leaves
                                // the cache unset for the next attempt.
                                LtINISalesNodeTypeGroups[i] = new INISalesNodeTypeGroup(m_INISalesNodeTypeGroupStrings[i]);
                            }
                            m_INISalesNodeTypeGroups = LtINISalesNodeTypeGroups;
                        }
                    }
                }
                return m_INISalesNodeTypeGroups;
            }
        }

        /// <summary>
        /// 販売ノードタイプグループのエビデンスをチェックします
        /// </summary>
        /// <param name="inSalesNodeTypeGroupCD">販売ノードタイプグループコード</param>
        /// <returns>判定結果</returns>
        public bool CheckSalesNodeTypeGroupCD(string inSalesNodeTypeGroupCD)
        {
            INISalesNodeTypeGroup LtINISalesNodeTypeGroup;
            return CheckSalesNodeTypeGroupCD(inSalesNodeTypeGroupCD, out LtINISalesNodeTypeGroup);
        }

        /// <summary>
        /// 販売ノードタイプグループのエビデンスをチェックし、ヒットした販売ノードタイプグループを返します。
        /// </summary>
        /// <param name="inSalesNodeTypeGroupCD">販売ノードタイプグループコード</param>
        /// <param name="outINISalesNodeTypeGroup">ヒットした販売ノードタイプグループ</param>
        /// <returns>チェック結果</returns>
        public bool CheckSalesNodeTypeGroupCD(string inSalesNodeTypeGroupCD, out INISalesNodeTypeGroup outINISalesNodeTypeGroup)
        {

            string LtText;
            // Code_SalesNodeTypeGroupCD.Check gates the search, and rejected input returns false
            // with a null result.
            if (Code_SalesNodeTypeGroupCD.Check(inSalesNodeTypeGroupCD, out LtText) != Code_SalesNodeTypeGroupCD.CheckResultCode.OK)
            {
                outINISalesNodeTypeGroup = null;
                return false;
            }

            foreach (INISalesNodeTypeGroup LtSalesNodeTypeGroup in INISalesNodeTypeGroups)
            {
                // Exact ordinal comparison against the checked text. The first match in list order
                // wins.
                if (LtSalesNodeTypeGroup.SalesNodeTypeGroupCD == LtText)
                {
                    outINISalesNodeTypeGroup = LtSalesNodeTypeGroup;
                    return true;
                }
            }
            outINISalesNodeTypeGroup = null;
            return false;
        }

        /// <summary>
        /// 販売ノードタイプグループ定義情報を取得
        /// </summary>
        /// <param name="inSalesNodeTypeGroupCD">販売ノードタイプグループコード</param>
        /// <returns>販売ノードタイプグループ定義情報</returns>
        public INISalesNodeTypeGroup GetINISalesNodeTypeGroup(string inSalesNodeTypeGroupCD)
        {
            INISalesNodeTypeGroup LtINISalesNodeTypeGroup;
            // Unknown and invalid codes share the single exception path below.
            if (!CheckSalesNodeTypeGroupCD(inSalesNodeTypeGroupCD, out LtINISalesNodeTypeGroup))
            {
                throw new UserException("SalesNodeTypeGroup Not Found:" + inSalesNodeTypeGroupCD);
            }
            return LtINISalesNodeTypeGroup;

        }

        #endregion

        #region [概要]エリア

        /// <summary>
        /// 電子メールのFROMアドレスのキーワード
        /// </summary>
        private const string c_Mail_FromAddress = "Mail_FromAddress";

        /// <summary>
        /// 電子メールのreply-to使用有無のキーワード
        /// </summary>
        private const string c_Mail_UseReplyTos = "Mail_UseReplyTos";

        /// <summary>
        /// 電子メールの題名プリフィックスのキーワード
        /// </summary>
        private const string c_Mail_SubjectPrefix = "Mail_SubjectPrefix";

        /// <summary>
        /// 電子メールのFROMアドレスを保持
        /// </summary>
        public string Mail_FromAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// 自センタからの電子メールにreply-toアドレスを使用者かを指定
        /// </summary>
        public bool Mail_UseReplyTos
        {
            get;
            private set;
        }

        /// <summary>
        /// 電子メールのプリフィックスを取得
        /// </summary>
        public string Mail_SubjectPrefix
        {
            get;
            private set;
        }
        #endregion

        #region 手続き

        /// <summary>
        /// 所有者手続きのステータス保有時間を保持
        /// </summary>
        private const string c_CreateOwner_StatusHoldingTimeMinutes = "CreateOwner_StatusHoldingTimeMinutes";

        /// <summary>
        /// ノードのアクティブ保有時間を保持
        /// </summary>
        private const string c_CreateOwner_NodeActiveHoldingTimeMonths = "CreateOwner_NodeActiveHoldingTimeMonths";

        /// <summary>
        /// 統計情報の時差を保持
        /// </summary>
        private const string c_CreateOwner_StatisticsTimeZoneMinutes = "CreateOwner_StatisticsTimeZoneMinutes";

        /// <summary>
        /// コンソールメッセージ保有時間を保持
        /// </summary>
        private const string c_CreateOwner_ConsoleMessageHoldingTimeDays = "CreateOwner_ConsoleMessageHoldingTimeDays";

        /// <summary>
        /// コンソールメッセージ未読時の保有時間を保持
        /// </summary>
        private const string c_CreateOwner_ConsoleMessageUnreadHoldingTimeDays = "CreateOwner_ConsoleMessageUnreadHoldingTimeDays";

        /// <summary>
        /// システムメッセージバージョンを保持
        /// </summary>
        private const string c_CreateOwner_SystemMessageVersion = "CreateOwner_SystemMessageVersion";

        /// <summary>
        /// 所有者手続きのステータス保有時間を保持
        /// </summary>
        public int CreateOwner_StatusHoldingTimeMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// ノードのアクティブ保有時間を保持
        /// </summary>
        public int CreateOwner_NodeActiveHoldingTimeMonths
        {
            get;
            private set;
        }

        /// <summary>
        /// 統計情報の時差を保持
        /// </summary>
        public int CreateOwner_StatisticsTimeZoneMinutes
        {
            get;
            private set;
        }


        /// <summary>
        /// コンソールメッセージ保有時間を保持
        /// </summary>
        public int CreateOwner_ConsoleMessageHoldingTimeDays
        {
            get;
            private set;
        }

        /// <summary>
        /// コンソールメッセージ未読時の保有時間を保持
        /// </summary>
        public int CreateOwner_ConsoleMessageUnreadHoldingTimeDays
        {
            get;
            private set;
        }

        /// <summary>
        /// システムメッセージバージョンを保持
        /// </summary>
        public SystemMessageVersionCode CreateOwner_SystemMessageVersion
        {
            get;
            private set;
        }

        #endregion

        #region 解約

        /// <summary>
        /// 解約完了後どれだけの時間が経過後依頼を拒絶するかの時間を保持
        /// </summary>
        private const string c_RemoveOwner_RejectBufferHour = "RemoveOwner_RejectBufferHour";

        /// <summary>
        /// 日本時間の終了時間に加算することで、日本時刻で何時までの依頼を拒絶するかを保持
        /// </summary>
        public int RemoveOwner_RejectBufferHour
        {
            get;
            private set;
        }

        /// <summary>
        /// 指定した終了時間から拒絶時間を取得
        /// </summary>
        /// <returns>拒絶時間</returns>
        public UTCDateTime GetRejectTime(UTCDateTime inEndTime)
        {
            // Adds RemoveOwner_RejectBufferHour hours to the DateTime inside inEndTime and wraps
            // the result in a new UTCDateTime, leaving the argument unchanged. With the default of
            // 24, an end time of 10:00 gives 10:00 on the following day. A negative setting would
            // move the result earlier than the end time.
            return new UTCDateTime(inEndTime.DateTime.AddHours(this.RemoveOwner_RejectBufferHour));
        }

        #endregion

        #region WebGate経路定義

        /// <summary>
        /// Store keyword for the WebGate route list. It is read through Params.
        /// </summary>
        private const string c_WebGateRoutes = "WebGateRoutes";

        /// <summary>
        /// Raw route strings from the last doLoad. A built-in route is substituted when the store
        /// has none.
        /// </summary>
        private string[] m_INIWebGateRouteStrings;
        private INIWebGateRoute[] m_INIWebGateRoutes;

        /// <summary>
        /// WebGate経路定義情報一覧を取得します。
        /// </summary>
        public INIWebGateRoute[] INIWebGateRoutes
        {
            get
            {
                // Same lazy build as the other definition lists: it is created on first use and
                // cleared by doLoad.
                if (m_INIWebGateRoutes == null)
                {
                    lock (this)
                    {
                        if (m_INIWebGateRoutes == null)
                        {

                            INIWebGateRoute[] LtINIWebGateRoutes = new INIWebGateRoute[m_INIWebGateRouteStrings.Length];
                            for (int i = 0; i < m_INIWebGateRouteStrings.Length; i++)
                            {
                                // Each route string is parsed by the INIWebGateRoute constructor.
                                // A failure leaves the cache null.
                                LtINIWebGateRoutes[i] = new INIWebGateRoute(m_INIWebGateRouteStrings[i]);
                            }
                            m_INIWebGateRoutes = LtINIWebGateRoutes;
                        }
                    }
                }
                return m_INIWebGateRoutes;
            }
        }

        /// <summary>
        /// WebGate経路のエビデンスをチェックします
        /// </summary>
        /// <param name="inWebGateRouteCD">WebGate経路コード</param>
        /// <returns>判定結果</returns>
        public bool CheckWebGateRouteCD(string inWebGateRouteCD)
        {
            INIWebGateRoute LtINIWebGateRoute;
            return CheckWebGateRouteCD(inWebGateRouteCD, out LtINIWebGateRoute);
        }

        /// <summary>
        /// WebGate経路のエビデンスをチェックし、ヒットしたWebGate経路を返します。
        /// </summary>
        /// <param name="inWebGateRouteCD">WebGate経路コード</param>
        /// <param name="outINIWebGateRoute">ヒットしたWebGate経路</param>
        /// <returns>チェック結果</returns>
        public bool CheckWebGateRouteCD(string inWebGateRouteCD, out INIWebGateRoute outINIWebGateRoute)
        {

            string LtText;
            // Code_WebGateRouteCD.Check must return OK before the list is searched, and the search
            // then uses LtText.
            if (Code_WebGateRouteCD.Check(inWebGateRouteCD, out LtText) != Code_WebGateRouteCD.CheckResultCode.OK)
            {
                outINIWebGateRoute = null;
                return false;
            }

            foreach (INIWebGateRoute LtRoute in INIWebGateRoutes)
            {
                // Ordinal, case-sensitive comparison against the checked text. The first route in
                // list order wins.
                if (LtRoute.WebGateRouteCD == LtText)
                {
                    outINIWebGateRoute = LtRoute;
                    return true;
                }
            }
            outINIWebGateRoute = null;
            return false;
        }

        /// <summary>
        /// WebGate経路定義情報を取得
        /// </summary>
        /// <param name="inWebGateRouteCD">WebGate経路コード</param>
        /// <returns>WebGate経路定義情報</returns>
        public INIWebGateRoute GetINIWebGateRoute(string inWebGateRouteCD)
        {
            INIWebGateRoute LtINIWebGateRoute;
            // Both a rejected code and an unknown route lead to the UserException below.
            if (!CheckWebGateRouteCD(inWebGateRouteCD, out LtINIWebGateRoute))
            {
                throw new UserException("WebGateRoute Not Found:" + inWebGateRouteCD);
            }
            return LtINIWebGateRoute;
        }

        #endregion

        #region 監視データ保有

        /// <summary>
        /// Store keyword read by doLoadOwner with a default of 240 hours, which is ten days.
        /// </summary>
        private const string c_MonitorDataExpireHours = "MonitorDataExpireHours";
        /// <summary>
        /// 監視データ取得が失敗した場合に保有するとき(時間)
        /// </summary>
        public int MonitorDataExpireHours
        {
            get;
            private set;
        }

        #endregion

        #region 通信ミス除外オーナ

        /// <summary>
        /// Store keyword for the excluded owner codes. It is read as a multi-valued entry with one
        /// code per value and no default.
        /// </summary>
        private const string c_SkipExceptedMessageOwnerCDs = "SkipExceptedMessageOwnerCDs";

        /// <summary>
        /// Owner IDs converted lazily from SkipExceptedMessageOwnerCDs. The field is null until
        /// first use and is reset by doLoad.
        /// </summary>
        private string[] m_SkipExceptedMessageOwnerIDs;

        /// <summary>
        /// 通信ミス除外オーナCD
        /// </summary>
        public string[] SkipExceptedMessageOwnerCDs
        {
            get;
            private set;
        }

        /// <summary>
        /// 除外オーナ判定
        /// </summary>
        /// <param name="inOwnerID">判定するオーナID</param>
        /// <returns>判定結果</returns>
        public bool Check_SkipExceptedMessageOwner(string inOwnerID)
        {
            // Compares against IDs, not codes, so the argument must already be an owner ID.
            // Reading SkipExceptedMessageOwnerIDs may build the list first and throw if a
            // configured code is invalid. An empty configuration makes every call return false.
            foreach (string LtOwnerID in this.SkipExceptedMessageOwnerIDs)
            {
                // Ordinal, case-sensitive equality, and the first hit returns true.
                if (inOwnerID == LtOwnerID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 除外オーナID一覧
        /// </summary>
        public string[] SkipExceptedMessageOwnerIDs
        {
            get
            {
                if (m_SkipExceptedMessageOwnerIDs == null)
                {
                    lock (this)
                    {
                        if (m_SkipExceptedMessageOwnerIDs == null)
                        {

                            // One ID slot per configured code, so the array length always matches
                            // SkipExceptedMessageOwnerCDs.
                            string[] LtIDs = new string[SkipExceptedMessageOwnerCDs.Length];
                            for (int i = 0; i < SkipExceptedMessageOwnerCDs.Length; i++)
                            {
                                string LtText;
                                // Code_OwnerCD.Check_All validates each code and yields the text
                                // used for the ID lookup. The first invalid code aborts the whole
                                // build.
                                if (Code_OwnerCD.Check_All(SkipExceptedMessageOwnerCDs[i], out LtText) != Code_OwnerCD.CheckResultCode.OK)
                                {
                                    // The error surfaces on the first use of the list, not during
                                    // doLoad. The cache stays null, so every later access rebuilds
                                    // and throws again for as long as the same codes are loaded.
                                    throw new UserException("Invalid INIStore/SkipExceptedMessageOwnerCDs:" + LtText);
                                }
                                // Code_OwnerCD.GetID turns the checked text into the ID that
                                // Check_SkipExceptedMessageOwner compares against.
                                LtIDs[i] = Code_OwnerCD.GetID(LtText);
                            }
                            m_SkipExceptedMessageOwnerIDs = LtIDs;
                        }
                    }
                }
                return m_SkipExceptedMessageOwnerIDs;
            }
        }
        #endregion

        #region ノード定義
        /// <summary>
        /// Store keywords for node count limits. doLoadOwner reads them with defaults of 100 and
        /// 500.
        /// </summary>
        private const string c_MaximumNodeCount_Agent = "MaximumNodeCount_Agent";
        private const string c_MaximumNodeCount_NetworkDevice = "MaximumNodeCount_NetworkDevice";

        /// <summary>
        /// Agent装置数
        /// </summary>
        public int MaximumNodeCount_Agent { get; private set; }
        /// <summary>
        /// NetworkDevice装置数
        /// </summary>
        public int MaximumNodeCount_NetworkDevice { get; private set; }
        #endregion

        #region 所有者定義読込

        /// <summary>
        /// 所有者関連の定義を読み込みを行います。
        /// </summary>
        private void doLoadOwner()
        {
            // For each of the four definition lists, an empty Params array means the store holds
            // no entries. A single built-in default string is then substituted, so the lazy
            // parsers always have at least one entry to build.
            if (m_INIStore[c_OwnerAttributes].Params.Length == 0)
            {
                m_INIOwnerAttributeStrings = new string[1];
                // A single built-in owner attribute string with thirteen comma-separated fields.
                // Its meaning is left entirely to the INIOwnerAttribute parser.
                m_INIOwnerAttributeStrings[0] = "Default,Default,Default,false,false,false,false,true,false,false,false,false,false";
            }
            else
            {
                // The store's array is kept as returned, so its order becomes the search order
                // used by CheckOwnerAttributeCD.
                m_INIOwnerAttributeStrings = m_INIStore[c_OwnerAttributes].Params;
            }

            if (m_INIStore[c_SharedDBGroups].Params.Length == 0)
            {
                m_INISharedDBGroupStrings = new string[1];
                // Built-in shared DB group string. It ends with a comma, which leaves an empty
                // last field for the INISharedDBGroup parser.
                m_INISharedDBGroupStrings[0] = "Default,500,500,";
            }
            else
            {
                m_INISharedDBGroupStrings = m_INIStore[c_SharedDBGroups].Params;
            }

            if (m_INIStore[c_SalesNodeTypeGroups].Params.Length == 0)
            {
                m_INISalesNodeTypeGroupStrings = new string[1];
                // Built-in sales node type group: a name followed by one field holding nine codes
                // separated by semicolons. Because they are not separated by commas, the codes
                // stay inside a single comma field.
                m_INISalesNodeTypeGroupStrings[0] = "Default,100;110;120;130;200;220;230;300;400";
            }
            else
            {
                m_INISalesNodeTypeGroupStrings = m_INIStore[c_SalesNodeTypeGroups].Params;
            }

            // Scalar settings follow one shape: GetStringSingleValue, GetBoolSingleValue or
            // GetIntSingleValue, each given the default this class relies on when the keyword is
            // absent.
            Mail_FromAddress = m_INIStore[c_Mail_FromAddress].GetStringSingleValue("info@monitor.example");
            Mail_UseReplyTos = m_INIStore[c_Mail_UseReplyTos].GetBoolSingleValue(false);
            // The subject prefix defaults to an empty string. It is read directly, without
            // INIResource.ReplaceResourceString, unlike the mail subjects read with
            // doGetStringSingleValue.
            Mail_SubjectPrefix = m_INIStore[c_Mail_SubjectPrefix].GetStringSingleValue(String.Empty);

            CreateOwner_StatusHoldingTimeMinutes = m_INIStore[c_CreateOwner_StatusHoldingTimeMinutes].GetIntSingleValue(60);
            CreateOwner_NodeActiveHoldingTimeMonths = m_INIStore[c_CreateOwner_NodeActiveHoldingTimeMonths].GetIntSingleValue(7);
            // Defaults for the owner procedure timings: 60 minutes of status holding, 7 months of
            // active node holding, a 540-minute statistics offset (nine hours), and 60 days for
            // both read and unread console messages.
            CreateOwner_StatisticsTimeZoneMinutes = m_INIStore[c_CreateOwner_StatisticsTimeZoneMinutes].GetIntSingleValue(540);
            CreateOwner_ConsoleMessageHoldingTimeDays = m_INIStore[c_CreateOwner_ConsoleMessageHoldingTimeDays].GetIntSingleValue(60);
            CreateOwner_ConsoleMessageUnreadHoldingTimeDays = m_INIStore[c_CreateOwner_ConsoleMessageUnreadHoldingTimeDays].GetIntSingleValue(60);
            // The stored integer is cast straight to SystemMessageVersionCode without a range
            // check, so any number in the store becomes the property value. The default is 200.
            CreateOwner_SystemMessageVersion = (SystemMessageVersionCode)m_INIStore[c_CreateOwner_SystemMessageVersion].GetIntSingleValue(200);

            // The number of hours that GetRejectTime adds to an end time, 24 by default.
            RemoveOwner_RejectBufferHour = m_INIStore[c_RemoveOwner_RejectBufferHour].GetIntSingleValue(24);

            if (m_INIStore[c_WebGateRoutes].Params.Length == 0)
            {
                m_INIWebGateRouteStrings = new string[1];
                // The built-in route is assembled from Code_WebGateRouteCD.Default_WebGateRouteCD
                // followed by fixed host and port fields, so its code always follows whatever that
                // constant holds.
                m_INIWebGateRouteStrings[0] = Code_WebGateRouteCD.Default_WebGateRouteCD + ",portal.monitor.example,443,portal.monitor.example,443";
            }
            else
            {
                m_INIWebGateRouteStrings = m_INIStore[c_WebGateRoutes].Params;
            }

            // Monitor data expiry defaults to 240 hours.
            MonitorDataExpireHours = m_INIStore[c_MonitorDataExpireHours].GetIntSingleValue(240);
            // Taken as given. An empty array is valid and leaves the owner-ID list empty.
            // Validation of these codes is deferred to the first read of
            // SkipExceptedMessageOwnerIDs.
            SkipExceptedMessageOwnerCDs = m_INIStore[c_SkipExceptedMessageOwnerCDs].Params;

            // Node count limits default to 100 agents and 500 network devices.
            MaximumNodeCount_Agent = m_INIStore[c_MaximumNodeCount_Agent].GetIntSingleValue(100);
            MaximumNodeCount_NetworkDevice = m_INIStore[c_MaximumNodeCount_NetworkDevice].GetIntSingleValue(500);
        }
        #endregion


        #region ノード販売タイプ

        private const string c_Node_Allows_MultiInstance = "Node_Allows_MultiInstance";
        private const string c_Node_Allows_StatisticsLimitDays = "Node_Allows_StatisticsLimitDays";
        private const string c_Node_Allows_EndpointWatchNumber = "Node_Allows_EndpointWatchNumber";

        private const string c_Node_Display_Windows = "Node_Display_Windows";
        private const string c_Node_Display_WindowsOnAzureRole = "Node_Display_WindowsOnAzureRole";
        private const string c_Node_Display_WindowsOnAzureVM = "Node_Display_WindowsOnAzureVM";
        private const string c_Node_Display_WindowsOnAmazon = "Node_Display_WindowsOnAmazon";
        private const string c_Node_Display_WindowsOnHitachiCloud = "Node_Display_WindowsOnHitachiCloud";
        private const string c_Node_Display_Linux = "Node_Display_Linux";
        private const string c_Node_Display_LinuxOnAzureVM = "Node_Display_LinuxOnAzureVM";
        private const string c_Node_Display_LinuxOnAmazon = "Node_Display_LinuxOnAmazon";
        private const string c_Node_Display_LinuxOnHitachiCloud = "Node_Display_LinuxOnHitachiCloud";
        private const string c_Node_Display_SingleInstance = "Node_Display_SingleInstance";
        private const string c_Node_Display_MultiInstance = "Node_Display_MultiInstance";
        private const string c_Node_Display_SQLAzure = "Node_Display_SQLAzure";
        private const string c_Node_Display_NetworkDevice = "Node_Display_NetworkDevice";


        private const string c_Node_Default_UseHeartBeatWatch = "Node_Default_UseHeartBeatWatch";
        private const string c_Node_Default_HeartBeatWatchTimeout = "Node_Default_HeartBeatWatchTimeout";
        private const string c_Node_HeartBeatWatchMinimumMinutes = "Node_HeartBeatWatchMinimumMinutes";

        private const string c_Node_Default_UseHeartBeatRepeat = "Node_Default_UseHeartBeatRepeat";
        private const string c_Node_Default_HeartBeatRepeatTimeout = "Node_Default_HeartBeatRepeatTimeout";
        private const string c_Node_Default_PutMessage = "Node_Default_PutMessage";
        private const string c_Node_Default_UseMail = "Node_Default_UseMail";
        private const string c_Node_Default_UsePhone = "Node_Default_UsePhone";

        private const string c_Node_Additional_Title1 = "Node_Additional_Title1";
        private const string c_Node_Additional_Description10 = "Node_Additional_Description10";
        private const string c_Node_Additional_Description11 = "Node_Additional_Description11";
        private const string c_Node_Additional_Description12A = "Node_Additional_Description12A";
        private const string c_Node_Additional_Description12B = "Node_Additional_Description12B";

        private const string c_Node_Additional_Title2 = "Node_Additional_Title2";
        private const string c_Node_Additional_Description20 = "Node_Additional_Description20";
        private const string c_Node_Additional_Description21 = "Node_Additional_Description21";
        private const string c_Node_Additional_Description22 = "Node_Additional_Description22";
        private const string c_Node_Additional_Description23 = "Node_Additional_Description23";


        private const string c_Node_Tag_MaximumCount = "Node_Tag_MaximumCount";
        private const string c_Node_Use_APIWatch = "Node_Use_APIWatch";


        /// <summary>
        /// 複数インスタンスを許可する侵略ノード販売タイプ
        /// </summary>
        public AllowSalesNodeTypeCode[] Node_Allows_MultiInstance
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードの統計保有日数
        /// </summary>
        public int[] Node_Allows_StatisticsLimitDays
        {
            get;
            private set;
        }

        /// <summary>
        /// 統計保有日数が存在するかチェック
        /// </summary>
        /// <param name="inLimitDays">統計保有日数</param>
        /// <returns>判定結果、存在する場合TRUE</returns>
        public bool Check_Node_Allows_StatisticsLimitDays(int inLimitDays)
        {
            // Linear membership test over the loaded list. With the default list, 40 returns true
            // and 30 returns false, and an empty list rejects every value.
            foreach (int LimitDays in this.Node_Allows_StatisticsLimitDays)
            {
                if (LimitDays == inLimitDays)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 侵略ノードの応答監視エンドポイント数
        /// </summary>
        public int[] Node_Allows_EndpointWatchNumber
        {
            get;
            private set;
        }


        /// <summary>
        /// 応答監視エンドポイント数が存在するかチェック
        /// </summary>
        /// <param name="inEndpointWatchNumber">応答監視エンドポイント数</param>
        /// <returns>判定結果、存在する場合TRUE</returns>
        public bool Check_Node_Allows_EndpointWatchNumber(int inEndpointWatchNumber)
        {
            // The same membership test over Node_Allows_EndpointWatchNumber. With the default
            // list, 5 is accepted and 3 is not.
            foreach (int LtEndpointWatchNumber in this.Node_Allows_EndpointWatchNumber)
            {
                if (LtEndpointWatchNumber == inEndpointWatchNumber)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 侵略ノードのアンドパターン
        /// </summary>
        public string Node_Display_Windows
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのアンドパターン
        /// </summary>
        public string Node_Display_WindowsOnAzureRole
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのアンドパターン
        /// </summary>
        public string Node_Display_WindowsOnAzureVM
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのアンドパターン
        /// </summary>
        public string Node_Display_WindowsOnAmazon
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのアンドパターン
        /// </summary>
        public string Node_Display_WindowsOnHitachiCloud
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのLinuxパターン
        /// </summary>
        public string Node_Display_Linux
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのLinuxパターン
        /// </summary>
        public string Node_Display_LinuxOnAzureVM
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのLinuxパターン
        /// </summary>
        public string Node_Display_LinuxOnAmazon
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのLinuxパターン
        /// </summary>
        public string Node_Display_LinuxOnHitachiCloud
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのSingleInstanceパターン
        /// </summary>
        public string Node_Display_SingleInstance
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのMultiInstanceパターン
        /// </summary>
        public string Node_Display_MultiInstance
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのSqlAzureパターン
        /// </summary>
        public string Node_Display_SQLAzure
        {
            get;
            private set;
        }

        /// <summary>
        /// 侵略ノードのNetworkDeviceパターン
        /// </summary>
        public string Node_Display_NetworkDevice
        {
            get;
            private set;
        }

        /// <summary>
        /// ハートビート監視を初期指定
        /// </summary>
        public bool Node_Default_UseHeartBeatWatch
        {
            get;
            private set;
        }

        /// <summary>
        /// ハートビート監視を初期指定
        /// </summary>
        public int Node_Default_HeartBeatWatchTimeout
        {
            get;
            private set;
        }

        /// <summary>
        /// ハートビート監視を最小値
        /// </summary>
        public int Node_HeartBeatWatchMinimumMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// 障害の継続通知を初期指定
        /// </summary>
        public bool Node_Default_UseHeartBeatRepeat
        {
            get;
            private set;
        }

        /// <summary>
        /// 障害の継続通知時間を初期値
        /// </summary>
        public int Node_Default_HeartBeatRepeatTimeout
        {
            get;
            private set;
        }

        /// <summary>
        /// 全てのノードにメッセージを配信
        /// </summary>
        public bool Node_Default_PutMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// 通知に対して、電子メールを送信
        /// </summary>
        public bool Node_Default_UseMail
        {
            get;
            private set;
        }

        /// <summary>
        /// 通知に対して、電話にて通知
        /// </summary>
        public bool Node_Default_UsePhone
        {
            get;
            private set;
        }



        /// <summary>
        /// 監視を追加オプションのタイトル1
        /// </summary>
        public string Node_Additional_Title1
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（ノード登録でAgent監視の課金）を取得
        /// </summary>
        public string Node_Additional_Description10
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（ノード登録で課金が発生する説明）
        /// </summary>
        public string Node_Additional_Description11
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（Agentインストールによる課金情報）
        /// </summary>
        public string Node_Additional_Description12A
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（オーナインストールによる課金情報）
        /// </summary>
        public string Node_Additional_Description12B
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションのタイトル2
        /// </summary>
        public string Node_Additional_Title2
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（監視の追加情報を設定する説明）
        /// </summary>
        public string Node_Additional_Description20
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（統計保有が価格に影響する説明）
        /// </summary>
        public string Node_Additional_Description21
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（応答監視が課金になることを説明）
        /// </summary>
        public string Node_Additional_Description22
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視を追加オプションの説明（API監視が課金になることを説明）
        /// </summary>
        public string Node_Additional_Description23
        {
            get;
            private set;
        }

        /// <summary>
        /// セントラルノードのタグ上限
        /// </summary>
        public int Node_Tag_MaximumCount
        {
            get;
            private set;
        }

        /// <summary>
        /// APIWatch初期値
        /// </summary>
        public bool Node_UseAPI_Watch
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads the node-related settings: allowed value lists parsed from comma-separated
        /// strings, a display name per sales node type, defaults for new node monitoring, and the
        /// texts for the additional-option screens.
        /// </summary>
        private void doLoadNode()
        {
            int[] LtIntegers;

            // The default list holds nine codes. Each parsed integer is cast to
            // AllowSalesNodeTypeCode without checking that it names a defined member of the enum.
            LtIntegers = doGetInts(c_Node_Allows_MultiInstance, "100,110,120,130,190,200,220,230,290");
            Node_Allows_MultiInstance = new AllowSalesNodeTypeCode[LtIntegers.Length];
            for (int i = 0; i < LtIntegers.Length; i++)
            {
                // The array keeps the configured order, and AllowMultiInstance only tests
                // membership, so the order has no effect.
                Node_Allows_MultiInstance[i] = (AllowSalesNodeTypeCode)LtIntegers[i];
            }

            // Statistics holding days default to 10, 40, 100 and 400.
            // Check_Node_Allows_StatisticsLimitDays accepts exactly the values loaded here.
            Node_Allows_StatisticsLimitDays = doGetInts(c_Node_Allows_StatisticsLimitDays, "10,40,100,400");
            // Allowed endpoint counts default to 1, 5 and 10.
            Node_Allows_EndpointWatchNumber = doGetInts(c_Node_Allows_EndpointWatchNumber, "1,5,10");

            // Display names returned by EditNodeType. Each one has a store override and a literal
            // default, and none goes through INIResource.ReplaceResourceString.
            Node_Display_Windows = m_INIStore[c_Node_Display_Windows].GetStringSingleValue("Windows(On-Premises)");
            Node_Display_WindowsOnAzureRole = m_INIStore[c_Node_Display_WindowsOnAzureRole].GetStringSingleValue("Windows(Microsoft Azure Cloud Services)");
            Node_Display_WindowsOnAzureVM = m_INIStore[c_Node_Display_WindowsOnAzureVM].GetStringSingleValue("Windows(Microsoft Azure Virtual Machines)");
            Node_Display_WindowsOnAmazon = m_INIStore[c_Node_Display_WindowsOnAmazon].GetStringSingleValue("Windows(Amazon EC2)");
            Node_Display_WindowsOnHitachiCloud = m_INIStore[c_Node_Display_WindowsOnHitachiCloud].GetStringSingleValue("Windows(Hitachi Cloud)");
            Node_Display_Linux = m_INIStore[c_Node_Display_Linux].GetStringSingleValue("Linux(On-Premises)");
            Node_Display_LinuxOnAzureVM = m_INIStore[c_Node_Display_LinuxOnAzureVM].GetStringSingleValue("Linux(Microsoft Azure Virtual Machines)");
            Node_Display_LinuxOnAmazon = m_INIStore[c_Node_Display_LinuxOnAmazon].GetStringSingleValue("Linux(Amazon EC2)");
            Node_Display_LinuxOnHitachiCloud = m_INIStore[c_Node_Display_LinuxOnHitachiCloud].GetStringSingleValue("Linux(Hitachi Cloud)");
            // The single-instance display text defaults to an empty string. Neither this property
            // nor Node_Display_MultiInstance is consulted by EditNodeType.
            Node_Display_SingleInstance = m_INIStore[c_Node_Display_SingleInstance].GetStringSingleValue(String.Empty);
            Node_Display_MultiInstance = m_INIStore[c_Node_Display_MultiInstance].GetStringSingleValue("Scaling");
            Node_Display_SQLAzure = m_INIStore[c_Node_Display_SQLAzure].GetStringSingleValue("Databases Host");
            Node_Display_NetworkDevice = m_INIStore[c_Node_Display_NetworkDevice].GetStringSingleValue("Network Device");

            Node_Default_UseHeartBeatWatch = m_INIStore[c_Node_Default_UseHeartBeatWatch].GetBoolSingleValue(true);
            // The heartbeat timeout default and its minimum are both 15, so with an unconfigured
            // store the default equals the minimum.
            Node_Default_HeartBeatWatchTimeout = m_INIStore[c_Node_Default_HeartBeatWatchTimeout].GetIntSingleValue(15);
            Node_HeartBeatWatchMinimumMinutes = m_INIStore[c_Node_HeartBeatWatchMinimumMinutes].GetIntSingleValue(15);

            Node_Default_UseHeartBeatRepeat = m_INIStore[c_Node_Default_UseHeartBeatRepeat].GetBoolSingleValue(true);
            // The repeat notification timeout defaults to 60. Heartbeat repeat, message delivery,
            // mail and phone all default to on.
            Node_Default_HeartBeatRepeatTimeout = m_INIStore[c_Node_Default_HeartBeatRepeatTimeout].GetIntSingleValue(60);
            Node_Default_PutMessage = m_INIStore[c_Node_Default_PutMessage].GetBoolSingleValue(true);
            Node_Default_UseMail = m_INIStore[c_Node_Default_UseMail].GetBoolSingleValue(true);
            Node_Default_UsePhone = m_INIStore[c_Node_Default_UsePhone].GetBoolSingleValue(true);

            // Titles use GetStringSingleValue directly, so a configured title is used exactly as
            // stored.
            Node_Additional_Title1 = m_INIStore[c_Node_Additional_Title1].GetStringSingleValue("ノード基本情報");
            Node_Additional_Description10 = m_INIStore[c_Node_Additional_Description10].GetStringSingleValue("ノード基本情報は、利用者サーバの基本情報を登録するものです");
            // Here INIResource.ReplaceResourceString is applied to the literal default before the
            // lookup, not to the value read from the store. A stored override is therefore
            // returned as written, whereas doGetStringSingleValue would apply the replacement to
            // either source.
            Node_Additional_Description11 = m_INIStore[c_Node_Additional_Description11].GetStringSingleValue(INIResource.ReplaceResourceString("〇 本情報の登録により、App Bridge Monitor Agent、App Bridge Kicker Agentが利用可能となります"));
            Node_Additional_Description12A = m_INIStore[c_Node_Additional_Description12A].GetStringSingleValue(INIResource.ReplaceResourceString("〇 App Bridge Monitor Agentをインストールしない限り、本情報を登録しても、Agent監視の課金は発生しません"));
            Node_Additional_Description12B = m_INIStore[c_Node_Additional_Description12B].GetStringSingleValue(INIResource.ReplaceResourceString("〇 App Bridge Kicker Agentをインストールしない限り、本情報を登録しても、オーナノード課金は発生しません"));

            Node_Additional_Title2 = m_INIStore[c_Node_Additional_Title2].GetStringSingleValue("ノード契約情報");
            // Same pattern as the first description block: only the built-in default passes
            // through INIResource.ReplaceResourceString.
            Node_Additional_Description20 = m_INIStore[c_Node_Additional_Description20].GetStringSingleValue(INIResource.ReplaceResourceString("ノード契約情報は、App Bridge Monitorの利用者サーバ監視設定であり、課金に影響するものです"));
            Node_Additional_Description21 = m_INIStore[c_Node_Additional_Description21].GetStringSingleValue(INIResource.ReplaceResourceString("〇 統計保有日数は、Agent監視、応答監視の統計情報保有する日数であり、各監視の単価に影響します"));
            Node_Additional_Description22 = m_INIStore[c_Node_Additional_Description22].GetStringSingleValue(INIResource.ReplaceResourceString("〇 応答監視は、申請ベースの課金であり、エンドポイント上限数を登録した時点から課金が発生します"));
            Node_Additional_Description23 = m_INIStore[c_Node_Additional_Description23].GetStringSingleValue(INIResource.ReplaceResourceString("〇 API監視は、申請ベースの課金であり、API監視を有効とした時点から課金が発生します"));

            // The tag limit defaults to 32, and API watching defaults to true.
            Node_Tag_MaximumCount = m_INIStore[c_Node_Tag_MaximumCount].GetIntSingleValue(32);
            Node_UseAPI_Watch = m_INIStore[c_Node_Use_APIWatch].GetBoolSingleValue(true);
        }

        /// <summary>
        /// 数値型の数列を取得
        /// </summary>
        /// <param name="inKeyword">取得するキーワード</param>
        /// <param name="inDefault">初期値</param>
        /// <returns>数値型の数列</returns>
        private int[] doGetInts(string inKeyword, string inDefault)
        {
            // The stored string, or inDefault when the keyword has none, is split by the CSV
            // helper in Plain style. For the default "1,5,10", this gives three items.
            CSV LtCSV = new CSV(m_INIStore[inKeyword].GetStringSingleValue(inDefault), CSV.StringStyle.Plain);
            // The result length equals the item count CSV reports, so an empty value yields an
            // array of that same count.
            int[] LtIntegers = new int[LtCSV.Items.Length];
            for (int i = 0; i < LtCSV.Items.Length; i++)
            {
                // Int32.Parse throws FormatException for a non-numeric item and OverflowException
                // for one outside the Int32 range, and either exception aborts doLoad. Leading and
                // trailing whitespace is accepted by the default parse style.
                LtIntegers[i] = Int32.Parse(LtCSV[i]);
            }
            return LtIntegers;
        }

        /// <summary>
        /// 侵略ノードタイプ編集
        /// </summary>
        /// <param name="inAllowSalesNodeType">侵略ノード販売タイプ</param>
        /// <returns>編集結果、アンド表示用侵略ノード販売タイプ名</returns>
        public string EditNodeType(AllowSalesNodeTypeCode inAllowSalesNodeType)
        {
            // Maps each of the ten listed sales node types to its display property, testing them
            // one by one in this order.
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Windows)
            {
                return this.Node_Display_Windows;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole)
            {
                return this.Node_Display_WindowsOnAzureRole;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM)
            {
                return this.Node_Display_WindowsOnAzureVM;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon)
            {
                return this.Node_Display_WindowsOnAmazon;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnHitachiCloud)
            {
                return this.Node_Display_WindowsOnHitachiCloud;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Linux)
            {
                return this.Node_Display_Linux;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM)
            {
                return this.Node_Display_LinuxOnAzureVM;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon)
            {
                return this.Node_Display_LinuxOnAmazon;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnHitachiCloud)
            {
                return this.Node_Display_LinuxOnHitachiCloud;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.SQLAzure)
            {
                return this.Node_Display_SQLAzure;
            }
            // Any type not matched above, not only NetworkDevice, falls through to the network
            // device display name.
            return this.Node_Display_NetworkDevice;
        }

        /// <summary>
        /// マルチインスタンスを許可
        /// </summary>
        /// <param name="inAllowSalesNodeType">侵略ノード販売タイプ</param>
        /// <param name="inMultiInstance">マルチインスタンス許可フラグ</param>
        /// <returns>許可結果</returns>
        public bool AllowMultiInstance(AllowSalesNodeTypeCode inAllowSalesNodeType, bool inMultiInstance)
        {
            // When multi-instance is requested, the type is allowed only if its code appears in
            // Node_Allows_MultiInstance. An empty list refuses every type.
            if (inMultiInstance==true)
            {
                foreach (AllowSalesNodeTypeCode LtAllowsInstanceCode in this.Node_Allows_MultiInstance)
                {
                    if (inAllowSalesNodeType == LtAllowsInstanceCode)
                    {
                        return true;
                    }
                }
                return false;
            }

            // A single-instance request is allowed for every type except WindowsOnAzureRole. This
            // rule is fixed in code, and the store cannot change it.
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Agentかどうか
        /// </summary>
        /// <param name="inAllowSalesNodeType">侵略ノード販売タイプ</param>
        /// <returns>判定結果</returns>
        public bool IsAgent(AllowSalesNodeTypeCode inAllowSalesNodeType)
        {
            // The nine Windows and Linux sales node types count as agents. SQLAzure, NetworkDevice
            // and any other value return false.
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Windows)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnHitachiCloud)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Linux)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon)
            {
                return true;
            }
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnHitachiCloud)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// API監視の利用可能判定
        /// </summary>
        /// <param name="inAllowSalesNodeType">侵略ノード販売タイプ</param>
        /// <param name="inMultiInstance">マルチインスタンス許可フラグ</param>
        /// <returns>判定結果</returns>
        public bool AllowAPIWatch(AllowSalesNodeTypeCode inAllowSalesNodeType, bool inMultiInstance)
        {
            // Only WindowsOnAmazon and LinuxOnAmazon can have API watching, and only when they are
            // not multi-instance. Every other type returns false whatever the flag says, and
            // Node_UseAPI_Watch is not consulted here.
            switch (inAllowSalesNodeType)
            {
                case AllowSalesNodeTypeCode.WindowsOnAmazon:
                case AllowSalesNodeTypeCode.LinuxOnAmazon:
                    if (inMultiInstance == true)
                    {
                        return false;
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 応答監視の利用区分
        /// </summary>
        public enum ResponseWatchTypeCode
        {
            /// <summary>
            /// Default
            /// </summary>
            Must = 100,

            /// <summary>
            /// 選択セット可能
            /// </summary>
            Allow = 200,

            /// <summary>
            /// 選択禁止
            /// </summary>
            NotAllow = 201,
        }

        /// <summary>
        /// 販売タイプ別の応答監視判定
        /// </summary>
        /// <param name="inAllowSalesNodeType">侵略ノード販売タイプ</param>
        /// <param name="inMultiInstance">マルチインスタンス許可フラグ</param>
        /// <returns>判定結果</returns>
        public ResponseWatchTypeCode AllowResponseWatch(AllowSalesNodeTypeCode inAllowSalesNodeType, bool inMultiInstance)
        {
            // The nine Windows and Linux types return Allow whatever inMultiInstance says; the
            // flag is not used anywhere in this method.
            switch (inAllowSalesNodeType)
            {
                case AllowSalesNodeTypeCode.Windows:
                case AllowSalesNodeTypeCode.WindowsOnAzureRole:
                case AllowSalesNodeTypeCode.WindowsOnAzureVM:
                case AllowSalesNodeTypeCode.WindowsOnAmazon:
                case AllowSalesNodeTypeCode.WindowsOnHitachiCloud:
                case AllowSalesNodeTypeCode.Linux:
                case AllowSalesNodeTypeCode.LinuxOnAzureVM:
                case AllowSalesNodeTypeCode.LinuxOnAmazon:
                case AllowSalesNodeTypeCode.LinuxOnHitachiCloud:
                    return ResponseWatchTypeCode.Allow;
                default:
                    // Among the remaining types, only NetworkDevice gets Must. SQLAzure and any
                    // other value get NotAllow.
                    if (inAllowSalesNodeType == AllowSalesNodeTypeCode.NetworkDevice)
                    {
                        return ResponseWatchTypeCode.Must;
                    }
                    return ResponseWatchTypeCode.NotAllow;
            }
        }
        #endregion

        #region ユーザ

        private const string c_User_Default_AllowAPI = "User_Default_AllowAPI";
        private const string c_User_Default_ReceiveCenterNotification = "User_Default_ReceiveCenterNotification";
        private const string c_User_Default_Remarks = "User_Default_Remarks";

        /// <summary>
        /// APIアクセスの画面初設定
        /// </summary>
        public bool User_Default_AllowAPI
        {
            get;
            private set;
        }

        /// <summary>
        /// 受信するセンタお知らせ一覧の画面初設定
        /// </summary>
        public bool User_Default_ReceiveCenterNotification
        {
            get;
            private set;
        }

        /// <summary>
        /// 備考の画面初設定
        /// </summary>
        public string User_Default_Remarks
        {
            get;
            private set;
        }

        private void doLoadUser()
        {
            // Defaults for the new-user screen: API access off, centre notifications on, and empty
            // remarks.
            User_Default_AllowAPI = m_INIStore[c_User_Default_AllowAPI].GetBoolSingleValue(false);
            User_Default_ReceiveCenterNotification = m_INIStore[c_User_Default_ReceiveCenterNotification].GetBoolSingleValue(true);
            User_Default_Remarks = m_INIStore[c_User_Default_Remarks].GetStringSingleValue(String.Empty);
        }
        #endregion

        #region API定義(SpaceUsage)

        private const string c_WebGate_CacheRefreshIntervalSeconds = "WebGate_CacheRefreshIntervalSeconds";
        private const string c_WebGate2_ContentMaximumSizeMB = "WebGate2_ContentMaximumSizeMB";

        private const string c_API_ExtensionTypeMaximumBytes = "API_ExtensionTypeMaximumBytes";
        private const string c_API_ExtensionTransactionIDMaximumBytes = "API_ExtensionTransactionIDMaximumBytes";
        private const string c_API_ExtensionKeyMaximumBytes = "API_ExtensionKeyMaximumBytes";
        private const string c_API_ExtensionValueMaximumBytes = "API_ExtensionValueMaximumBytes";
        private const string c_API_ExtensionDataMaximumBytes = "API_ExtensionDataMaximumBytes";

        private const string c_API_DBSpaceCommandTimeoutSeconds = "API_DBSpaceCommandTimeoutSeconds";
        private const string c_API_MessageDefaultCreateTimeMinutes = "API_MessageDefaultCreateTimeMinutes";
        private const string c_API_ResourceBorderDays = "API_ResourceBorderDays";

        /// <summary>
        /// コントローラをキャッシュしていた時間を保持
        /// </summary>
        public int WebGate_CacheRefreshIntervalSeconds
        {
            get;
            private set;
        }

        /// <summary>
        /// WebGateのコンテンツタイプ最大サイズを保持
        /// </summary>
        public int WebGate2_ContentMaximumSizeMB
        {
            get;
            private set;
        }

        /// <summary>
        /// WebGateのコンテンツタイプ最大サイズを保持
        /// </summary>
        public long WebGate2_ContentMaximumSizeBytes
        {
            get;
            private set;
        }


        /// <summary>
        /// 発光番号拡張スペースを保持
        /// </summary>
        public int API_ExtensionTypeMaximumBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// 発光番号拡張スペースを保持
        /// </summary>
        public int API_ExtensionTransactionIDMaximumBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// 発光番号拡張スペースを保持
        /// </summary>
        public int API_ExtensionKeyMaximumBytes
        {
            get;
            private set;
        }


        /// <summary>
        /// 発光番号拡張スペースを保持
        /// </summary>
        public int API_ExtensionValueMaximumBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// 発光番号拡張スペースを保持
        /// </summary>
        public int API_ExtensionDataMaximumBytes
        {
            get;
            private set;
        }


        /// <summary>
        /// データーベース空きスペース問い合わせのコマンドタイムアウトを保持
        /// </summary>
        public int API_DBSpaceCommandTimeoutSeconds
        {
            get;
            private set;
        }

        /// <summary>
        /// メッセージ作成時間の初期値(分)を保持
        /// </summary>
        public int API_MessageDefaultCreateTimeMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// オーナ上限の警告を出す場合のしきき値を保持
        /// </summary>
        public int API_ResourceBorderDays
        {
            get;
            private set;
        }

        #endregion

        #region UCSRestAPI

        private const string c_UCSRestAPI_Enable_FullController = "UCSRestAPI_Enable_FullController";
        private const string c_UCSRestAPI_Enable_Other = "UCSRestAPI_Enable_Other";
        private const string c_UCSRestAPI_URI = "UCSRestAPI_URI";

        /// <summary>
        /// UCSRestAPIのフルコントローラ有効
        /// </summary>
        public bool UCSRestAPI_Enable_FullController
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestAPIのアクセスポイント有効
        /// </summary>
        public bool UCSRestAPI_Enable_Other
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestAPIのURI
        /// </summary>
        public string UCSRestAPI_URI
        {
            get;
            private set;
        }

        #endregion

        #region UCSRestHookAPI

        private const string c_UCSRestHookAPI_Enable_FullController = "UCSRestHookAPI_Enable_FullController";
        private const string c_UCSRestHookAPI_Enable_Other = "UCSRestHookAPI_Enable_Other";
        private const string c_UCSRestHookAPI_URI = "UCSRestHookAPI_URI";

        /// <summary>
        /// UCSRestHookAPIのフルコントローラ有効
        /// </summary>
        public bool UCSRestHookAPI_Enable_FullController
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestHookAPIのアクセスポイント有効
        /// </summary>
        public bool UCSRestHookAPI_Enable_Other
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestHookAPIのURI
        /// </summary>
        public string UCSRestHookAPI_URI
        {
            get;
            private set;
        }

        #endregion

        #region UCSRestExAPI

        private const string c_UCSRestExAPI_Enable_FullController = "UCSRestExAPI_Enable_FullController";
        private const string c_UCSRestExAPI_Enable_Other = "UCSRestExAPI_Enable_Other";
        private const string c_UCSRestExAPI_URI = "UCSRestExAPI_URI";

        /// <summary>
        /// UCSRestExAPIのフルコントローラ有効
        /// </summary>
        public bool UCSRestExAPI_Enable_FullController
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestExAPIのアクセスポイント有効
        /// </summary>
        public bool UCSRestExAPI_Enable_Other
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestExAPIのURI
        /// </summary>
        public string UCSRestExAPI_URI
        {
            get;
            private set;
        }

        #endregion

        #region UCSRestRegAPI

        private const string c_UCSRestRegAPI_Enable_FullController = "UCSRestRegAPI_Enable_FullController";
        private const string c_UCSRestRegAPI_Enable_Other = "UCSRestRegAPI_Enable_Other";
        private const string c_UCSRestRegAPI_URI = "UCSRestRegAPI_URI";

        /// <summary>
        /// UCSRestRegAPIのフルコントローラ有効
        /// </summary>
        public bool UCSRestRegAPI_Enable_FullController
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestRegAPIのアクセスポイント有効
        /// </summary>
        public bool UCSRestRegAPI_Enable_Other
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestRegAPIのURI
        /// </summary>
        public string UCSRestRegAPI_URI
        {
            get;
            private set;
        }
        #endregion

        #region UCSRestLoginAPI

        private const string c_UCSRestLoginAPI_Enable_FullController = "UCSRestLoginAPI_Enable_FullController";
        private const string c_UCSRestLoginAPI_Enable_Other = "UCSRestLoginAPI_Enable_Other";
        private const string c_UCSRestLoginAPI_URI = "UCSRestLoginAPI_URI";

        /// <summary>
        /// UCSRestLoginAPIのフルコントローラ有効
        /// </summary>
        public bool UCSRestLoginAPI_Enable_FullController
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestLoginAPIのアクセスポイント有効
        /// </summary>
        public bool UCSRestLoginAPI_Enable_Other
        {
            get;
            private set;
        }

        /// <summary>
        /// UCSRestLoginAPIのURI
        /// </summary>
        public string UCSRestLoginAPI_URI
        {
            get;
            private set;
        }
        #endregion

        #region PSRestAPI

        private const string c_DTSRestAPI_Enable_FullController = "DTSRestAPI_Enable_FullController";
        private const string c_DTSRestAPI_Enable_Other = "DTSRestAPI_Enable_Other";
        private const string c_DTSRestAPI_URI = "DTSRestAPI_URI";

        /// <summary>
        /// PSRestAPIのフルコントローラ有効
        /// </summary>
        public bool DTSRestAPI_Enable_FullController
        {
            get;
            private set;
        }

        /// <summary>
        /// PSRestAPIのアクセスポイント有効
        /// </summary>
        public bool DTSRestAPI_Enable_Other
        {
            get;
            private set;
        }

        /// <summary>
        /// PSRestAPIのURI
        /// </summary>
        public string DTSRestAPI_URI
        {
            get;
            private set;
        }
        #endregion

        #region LB4RestAPI

        private const string c_LB4RestAPI_Enable_FullController = "LB4RestAPI_Enable_FullController";
        private const string c_LB4RestAPI_Enable_Other = "LB4RestAPI_Enable_Other";
        private const string c_LB4RestAPI_URI = "LB4RestAPI_URI";

        /// <summary>
        /// LB4RestAPIのフルコントローラ有効
        /// </summary>
        public bool LB4RestAPI_Enable_FullController
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4RestAPIのアクセスポイント有効
        /// </summary>
        public bool LB4RestAPI_Enable_Other
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4RestAPIのURI
        /// </summary>
        public string LB4RestAPI_URI
        {
            get;
            private set;
        }
        #endregion

        #region WebGate2

        private const string c_WebGate2_URI = "WebGate2_URI";

        /// <summary>
        /// WebGate2のURI
        /// </summary>
        public string WebGate2_URI
        {
            get;
            private set;
        }

        #endregion


        #region API定義

        private void doLoadAPI()
        {
            // The WebGate cache refresh interval defaults to 300 seconds, which is five minutes.
            WebGate_CacheRefreshIntervalSeconds = m_INIStore[c_WebGate_CacheRefreshIntervalSeconds].GetIntSingleValue(300);
            WebGate2_ContentMaximumSizeMB = m_INIStore[c_WebGate2_ContentMaximumSizeMB].GetIntSingleValue(20);
            // The megabyte setting is copied into the long property first, so the multiplication
            // on the next line runs in 64-bit arithmetic. Multiplying the int directly would wrap
            // for settings of 2048 MB and above, because 2048 × 1024 × 1024 exceeds
            // Int32.MaxValue.
            WebGate2_ContentMaximumSizeBytes = this.WebGate2_ContentMaximumSizeMB;
            // Example: the default of 20 MB gives 20 × 1024 × 1024 = 20,971,520 bytes. Zero stays
            // zero, and a negative setting stays negative.
            WebGate2_ContentMaximumSizeBytes = WebGate2_ContentMaximumSizeBytes * 1024 * 1024;

            // Extension size limits in bytes: 50 each for type, transaction ID and key, 100 for
            // value, and 32768 for data.
            API_ExtensionTypeMaximumBytes = m_INIStore[c_API_ExtensionTypeMaximumBytes].GetIntSingleValue(50);
            API_ExtensionTransactionIDMaximumBytes = m_INIStore[c_API_ExtensionTransactionIDMaximumBytes].GetIntSingleValue(50);
            API_ExtensionKeyMaximumBytes = m_INIStore[c_API_ExtensionKeyMaximumBytes].GetIntSingleValue(50);
            API_ExtensionValueMaximumBytes = m_INIStore[c_API_ExtensionValueMaximumBytes].GetIntSingleValue(100);
            API_ExtensionDataMaximumBytes = m_INIStore[c_API_ExtensionDataMaximumBytes].GetIntSingleValue(32768);


            // Defaults: a 60-second DB space command timeout, a 120-minute default message
            // creation time, and a 100-day resource warning border.
            API_DBSpaceCommandTimeoutSeconds = m_INIStore[c_API_DBSpaceCommandTimeoutSeconds].GetIntSingleValue(60);
            API_MessageDefaultCreateTimeMinutes = m_INIStore[c_API_MessageDefaultCreateTimeMinutes].GetIntSingleValue(120);
            API_ResourceBorderDays = m_INIStore[c_API_ResourceBorderDays].GetIntSingleValue(100);

            // Each REST API group has the same three settings: two switches that default to true
            // and a URI that defaults to an empty string.
            UCSRestAPI_Enable_FullController = m_INIStore[c_UCSRestAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestAPI_Enable_Other = m_INIStore[c_UCSRestAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestAPI_URI = m_INIStore[c_UCSRestAPI_URI].GetStringSingleValue(String.Empty);

            UCSRestHookAPI_Enable_FullController = m_INIStore[c_UCSRestHookAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestHookAPI_Enable_Other = m_INIStore[c_UCSRestHookAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestHookAPI_URI = m_INIStore[c_UCSRestHookAPI_URI].GetStringSingleValue(String.Empty);

            UCSRestExAPI_Enable_FullController = m_INIStore[c_UCSRestExAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestExAPI_Enable_Other = m_INIStore[c_UCSRestExAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestExAPI_URI = m_INIStore[c_UCSRestExAPI_URI].GetStringSingleValue(String.Empty);

            UCSRestRegAPI_Enable_FullController = m_INIStore[c_UCSRestRegAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestRegAPI_Enable_Other = m_INIStore[c_UCSRestRegAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestRegAPI_URI = m_INIStore[c_UCSRestRegAPI_URI].GetStringSingleValue(String.Empty);

            UCSRestLoginAPI_Enable_FullController = m_INIStore[c_UCSRestLoginAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestLoginAPI_Enable_Other = m_INIStore[c_UCSRestLoginAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestLoginAPI_URI = m_INIStore[c_UCSRestLoginAPI_URI].GetStringSingleValue(String.Empty);

            DTSRestAPI_Enable_FullController = m_INIStore[c_DTSRestAPI_Enable_FullController].GetBoolSingleValue(true);
            DTSRestAPI_Enable_Other = m_INIStore[c_DTSRestAPI_Enable_Other].GetBoolSingleValue(true);
            DTSRestAPI_URI = m_INIStore[c_DTSRestAPI_URI].GetStringSingleValue(String.Empty);

            LB4RestAPI_Enable_FullController = m_INIStore[c_LB4RestAPI_Enable_FullController].GetBoolSingleValue(true);
            LB4RestAPI_Enable_Other = m_INIStore[c_LB4RestAPI_Enable_Other].GetBoolSingleValue(true);
            LB4RestAPI_URI = m_INIStore[c_LB4RestAPI_URI].GetStringSingleValue(String.Empty);

            // WebGate2_URI also defaults to empty, and the form of the URI is not checked here.
            WebGate2_URI = m_INIStore[c_WebGate2_URI].GetStringSingleValue(String.Empty);
        }
        #endregion

        #region メール通知(オーナ登録/解約)
        private const string c_Use_Owner_Entry_Mail = "Use_Owner_Entry_Mail";
        private const string c_Owner_Entry_Mail_To = "Owner_Entry_Mail_To";
        private const string c_Owner_Entry_Mail_CC = "Owner_Entry_Mail_CC";
        private const string c_Owner_Entry_Mail_BCC = "Owner_Entry_Mail_BCC";
        private const string c_Owner_Entry_Mail_Subject = "Owner_Entry_Mail_Subject";
        private const string c_Owner_Entry_Mail_Body = "Owner_Entry_Mail_Body";
        private const string c_Owner_Entry_Mail_Subject_Trial = "Owner_Entry_Mail_Subject_Trial";
        private const string c_Owner_Entry_Mail_Body_Trial = "Owner_Entry_Mail_Body_Trial";
        private const string c_TrialOwner_Comment = "TrialOwner_Comment";

        private const string c_Use_Owner_Remove_Mail = "Use_Owner_Remove_Mail";
        private const string c_Owner_Remove_Mail_To = "Owner_Remove_Mail_To";
        private const string c_Owner_Remove_Mail_CC = "Owner_Remove_Mail_CC";
        private const string c_Owner_Remove_Mail_BCC = "Owner_Remove_Mail_BCC";
        private const string c_Owner_Remove_Mail_Subject = "Owner_Remove_Mail_Subject";
        private const string c_Owner_Remove_Mail_Body = "Owner_Remove_Mail_Body";

        /// <summary>
        /// 新規所有者登録受付メールの使用フラグ
        /// </summary>
        public bool Use_Owner_Entry_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// 新規所有者登録受付のメールTO
        /// </summary>
        public string Owner_Entry_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// 新規所有者登録受付のメールCC
        /// </summary>
        public string Owner_Entry_Mail_CC
        {
            get;
            private set;
        }

        /// <summary>
        /// 新規所有者登録受付のメールBCC
        /// </summary>
        public string Owner_Entry_Mail_BCC
        {
            get;
            private set;
        }

        /// <summary>
        /// 新規所有者登録受付のメール題名
        /// </summary>
        public string Owner_Entry_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// 新規所有者登録受付のメール本文
        /// </summary>
        public string Owner_Entry_Mail_Body
        {
            get;
            private set;
        }

        /// <summary>
        /// 新規所有者登録受付のメール題名（トライアル）
        /// </summary>
        public string Owner_Entry_Mail_Subject_Trial
        {
            get;
            private set;
        }

        /// <summary>
        /// 新規所有者登録受付のメール本文（トライアル）
        /// </summary>
        public string Owner_Entry_Mail_Body_Trial
        {
            get;
            private set;
        }

        /// <summary>
        /// トライアルオーナ補足情報
        /// </summary>
        public string TrialOwner_Comment
        {
            get;
            private set;
        }

        /// <summary>
        /// 所有者解約受付メールの使用フラグ
        /// </summary>
        public bool Use_Owner_Remove_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// 所有者解約受付のメールTO
        /// </summary>
        public string Owner_Remove_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// 所有者解約受付のメールCC
        /// </summary>
        public string Owner_Remove_Mail_CC
        {
            get;
            private set;
        }

        /// <summary>
        /// 所有者解約受付のメールBCC
        /// </summary>
        public string Owner_Remove_Mail_BCC
        {
            get;
            private set;
        }

        /// <summary>
        /// 所有者解約受付のメール題名
        /// </summary>
        public string Owner_Remove_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// 所有者解約受付のメール本文
        /// </summary>
        public string Owner_Remove_Mail_Body
        {
            get;
            private set;
        }

        private void doLoadOwnerMail()
        {
            // Owner entry mail is enabled by default, with empty TO, CC and BCC settings that are
            // read without resource replacement.
            this.Use_Owner_Entry_Mail = m_INIStore[c_Use_Owner_Entry_Mail].GetBoolSingleValue(true);
            this.Owner_Entry_Mail_To = m_INIStore[c_Owner_Entry_Mail_To].GetStringSingleValue(String.Empty);
            this.Owner_Entry_Mail_CC = m_INIStore[c_Owner_Entry_Mail_CC].GetStringSingleValue(String.Empty);
            this.Owner_Entry_Mail_BCC = m_INIStore[c_Owner_Entry_Mail_BCC].GetStringSingleValue(String.Empty);
            // Subjects and bodies go through doGetStringSingleValue or doGetStringMultiLineValue,
            // so INIResource.ReplaceResourceString applies to stored values and defaults alike.
            // The TO, CC and BCC fields above are not passed through it.
            this.Owner_Entry_Mail_Subject = doGetStringSingleValue(c_Owner_Entry_Mail_Subject, "App Bridge利用手続き完了通知");
            // Bodies are read as multi-line values, with defaults taken from TextResource.
            this.Owner_Entry_Mail_Body = doGetStringMultiLineValue(c_Owner_Entry_Mail_Body, TextResource.Default_OwnerEntryMail_Body);

            this.Owner_Entry_Mail_Subject_Trial = doGetStringSingleValue(c_Owner_Entry_Mail_Subject_Trial, "App Bridgeトライアル手続き完了通知");
            this.Owner_Entry_Mail_Body_Trial = doGetStringMultiLineValue(c_Owner_Entry_Mail_Body_Trial, TextResource.Default_OwnerEntryMail_Body_Trial);
            // The trial comment default carries %StartDate% and %TrialDays% tokens. Apart from the
            // INIResource.ReplaceResourceString call, this class does not substitute them.
            this.TrialOwner_Comment = doGetStringSingleValue(c_TrialOwner_Comment, "トライアル期間は %StartDate% から %TrialDays% 日間です。");

            // Owner removal mail mirrors the entry mail: on by default, with empty recipients.
            this.Use_Owner_Remove_Mail = m_INIStore[c_Use_Owner_Remove_Mail].GetBoolSingleValue(true);
            this.Owner_Remove_Mail_To = m_INIStore[c_Owner_Remove_Mail_To].GetStringSingleValue(String.Empty);
            this.Owner_Remove_Mail_CC = m_INIStore[c_Owner_Remove_Mail_CC].GetStringSingleValue(String.Empty);
            this.Owner_Remove_Mail_BCC = m_INIStore[c_Owner_Remove_Mail_BCC].GetStringSingleValue(String.Empty);
            this.Owner_Remove_Mail_Subject = doGetStringSingleValue(c_Owner_Remove_Mail_Subject, "App Bridge解約手続き完了通知");
            this.Owner_Remove_Mail_Body = doGetStringMultiLineValue(c_Owner_Remove_Mail_Body, TextResource.Default_OwnerRemoveMail_Body);
        }
        #endregion

        #region メール通知(ノード登録/解約)

        private const string c_Use_Node_Entry_Mail = "Use_Node_Entry_Mail";
        private const string c_Node_Entry_Mail_To = "Node_Entry_Mail_To";
        private const string c_Node_Entry_Mail_Subject = "Node_Entry_Mail_Subject";
        private const string c_Node_Entry_Mail_Body = "Node_Entry_Mail_Body";

        /// <summary>
        /// ノード登録受付メールの使用フラグ
        /// </summary>
        public bool Use_Node_Entry_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// ノード登録受付のメールTO
        /// </summary>
        public string Node_Entry_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// ノード登録受付のメール題名
        /// </summary>
        public string Node_Entry_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// ノード登録受付のメール本文
        /// </summary>
        public string Node_Entry_Mail_Body
        {
            get;
            private set;
        }


        private void doLoadNodeMail()
        {
            // Node entry mail has only a TO setting, with no CC or BCC, and it is enabled by
            // default.
            this.Use_Node_Entry_Mail = m_INIStore[c_Use_Node_Entry_Mail].GetBoolSingleValue(true);
            this.Node_Entry_Mail_To = m_INIStore[c_Node_Entry_Mail_To].GetStringSingleValue(String.Empty);
            this.Node_Entry_Mail_Subject = doGetStringSingleValue(c_Node_Entry_Mail_Subject, "App Bridge利用手続き完了通知（ノード登録完了）");
            this.Node_Entry_Mail_Body = doGetStringMultiLineValue(c_Node_Entry_Mail_Body, TextResource.Default_NodeMail_Body);
        }
        #endregion

        #region メール通知(センタユーザ登録完了通知、パスワードリセット)

        private const string c_Use_CenterUser_Entry_Mail = "Use_CenterUser_Entry_Mail";
        private const string c_CenterUser_Entry_Mail_To = "CenterUser_Entry_Mail_To";
        private const string c_CenterUser_Entry_Mail_Subject = "CenterUser_Entry_Mail_Subject";
        private const string c_CenterUser_Entry_Mail_Body = "CenterUser_Entry_Mail_Body";

        private const string c_Use_CenterUser_PasswordReset_Mail = "Use_CenterUser_PasswordReset_Mail";
        private const string c_CenterUser_PasswordReset_Mail_To = "CenterUser_PasswordReset_Mail_To";
        private const string c_CenterUser_PasswordReset_Mail_Subject = "CenterUser_PasswordReset_Mail_Subject";
        private const string c_CenterUser_PasswordReset_Mail_Body = "CenterUser_PasswordReset_Mail_Body";

        /// <summary>
        /// センタユーザ登録通知メールの使用フラグ
        /// </summary>
        public bool Use_CenterUser_Entry_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// センタユーザ登録通知のメールTO
        /// </summary>
        public string CenterUser_Entry_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// センタユーザ登録通知のメール題名
        /// </summary>
        public string CenterUser_Entry_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// センタユーザ登録通知のメール本文
        /// </summary>
        public string CenterUser_Entry_Mail_Body
        {
            get;
            private set;
        }

        /// <summary>
        /// センタユーザのパスワードリセットメールの使用フラグ
        /// </summary>
        public bool Use_CenterUser_PasswordReset_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// センタユーザのパスワードリセットのメールTO
        /// </summary>
        public string CenterUser_PasswordReset_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// センタユーザのパスワードリセットのメール題名
        /// </summary>
        public string CenterUser_PasswordReset_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// センタユーザのパスワードリセットのメール本文
        /// </summary>
        public string CenterUser_PasswordReset_Mail_Body
        {
            get;
            private set;
        }

        private void doLoadCenterUserMail()
        {
            // Unlike the owner, node, user and application-owner mails, both centre-user mails are
            // disabled by default.
            this.Use_CenterUser_Entry_Mail = m_INIStore[c_Use_CenterUser_Entry_Mail].GetBoolSingleValue(false);
            this.CenterUser_Entry_Mail_To = m_INIStore[c_CenterUser_Entry_Mail_To].GetStringSingleValue(String.Empty);
            this.CenterUser_Entry_Mail_Subject = doGetStringSingleValue(c_CenterUser_Entry_Mail_Subject, "App Bridge センタユーザ登録通知");
            this.CenterUser_Entry_Mail_Body = doGetStringMultiLineValue(c_CenterUser_Entry_Mail_Body, TextResource.Default_CenterUserEntryMail_Body);

            // The password reset mail follows the same shape: a switch, a TO field, and a subject
            // and body that pass through resource replacement.
            this.Use_CenterUser_PasswordReset_Mail = m_INIStore[c_Use_CenterUser_PasswordReset_Mail].GetBoolSingleValue(false);
            this.CenterUser_PasswordReset_Mail_To = m_INIStore[c_CenterUser_PasswordReset_Mail_To].GetStringSingleValue(String.Empty);
            this.CenterUser_PasswordReset_Mail_Subject = doGetStringSingleValue(c_CenterUser_PasswordReset_Mail_Subject, "App Bridge パスワードリセット通知");
            this.CenterUser_PasswordReset_Mail_Body = doGetStringMultiLineValue(c_CenterUser_PasswordReset_Mail_Body, TextResource.Default_CenterUserPasswordResetMail_Body);
        }
        #endregion

        #region メール通知(ユーザ登録完了通知、パスワードリセット)

        private const string c_Use_User_Entry_Mail = "Use_User_Entry_Mail";
        private const string c_User_Entry_Mail_To = "User_Entry_Mail_To";
        private const string c_User_Entry_Mail_Subject = "User_Entry_Mail_Subject";
        private const string c_User_Entry_Mail_Body = "User_Entry_Mail_Body";

        private const string c_Use_User_PasswordReset_Mail = "Use_User_PasswordReset_Mail";
        private const string c_User_PasswordReset_Mail_To = "User_PasswordReset_Mail_To";
        private const string c_User_PasswordReset_Mail_Subject = "User_PasswordReset_Mail_Subject";
        private const string c_User_PasswordReset_Mail_Body = "User_PasswordReset_Mail_Body";

        /// <summary>
        /// ユーザ登録通知メールの使用フラグ
        /// </summary>
        public bool Use_User_Entry_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ登録通知のメールTO
        /// </summary>
        public string User_Entry_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ登録通知のメール題名
        /// </summary>
        public string User_Entry_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ登録通知のメール本文
        /// </summary>
        public string User_Entry_Mail_Body
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザのパスワードリセットメールの使用フラグ
        /// </summary>
        public bool Use_User_PasswordReset_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザのパスワードリセットのメールTO
        /// </summary>
        public string User_PasswordReset_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザのパスワードリセットのメール題名
        /// </summary>
        public string User_PasswordReset_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザのパスワードリセットのメール本文
        /// </summary>
        public string User_PasswordReset_Mail_Body
        {
            get;
            private set;
        }

        private void doLoadUserMail()
        {
            // User entry and password reset mails default to enabled, the reverse of the
            // centre-user defaults.
            this.Use_User_Entry_Mail = m_INIStore[c_Use_User_Entry_Mail].GetBoolSingleValue(true);
            this.User_Entry_Mail_To = m_INIStore[c_User_Entry_Mail_To].GetStringSingleValue(String.Empty);
            this.User_Entry_Mail_Subject = doGetStringSingleValue(c_User_Entry_Mail_Subject, "App Bridge ユーザ登録通知");
            this.User_Entry_Mail_Body = doGetStringMultiLineValue(c_User_Entry_Mail_Body, TextResource.Default_UserEntryMail_Body);

            this.Use_User_PasswordReset_Mail = m_INIStore[c_Use_User_PasswordReset_Mail].GetBoolSingleValue(true);
            this.User_PasswordReset_Mail_To = m_INIStore[c_User_PasswordReset_Mail_To].GetStringSingleValue(String.Empty);
            this.User_PasswordReset_Mail_Subject = doGetStringSingleValue(c_User_PasswordReset_Mail_Subject, "App Bridge パスワードリセット通知");
            this.User_PasswordReset_Mail_Body = doGetStringMultiLineValue(c_User_PasswordReset_Mail_Body, TextResource.Default_UserPasswordResetMail_Body);
        }
        #endregion

        #region メール通知(アプリケーションオーナ指定/ノード移動指示/解除依頼)

        private const string c_Use_AppOwner_Entry_Mail = "Use_AppOwner_Entry_Mail";
        private const string c_AppOwner_Entry_Mail_To = "AppOwner_Entry_Mail_To";
        private const string c_AppOwner_Entry_Mail_CC = "AppOwner_Entry_Mail_CC";
        private const string c_AppOwner_Entry_Mail_BCC = "AppOwner_Entry_Mail_BCC";
        private const string c_AppOwner_Entry_Mail_Subject = "AppOwner_Entry_Mail_Subject";
        private const string c_AppOwner_Entry_Mail_Body = "AppOwner_Entry_Mail_Body";

        private const string c_Use_AppOwner_MoveTo_Mail = "Use_AppOwner_MoveTo_Mail";
        private const string c_AppOwner_MoveTo_Mail_To = "AppOwner_MoveTo_Mail_To";
        private const string c_AppOwner_MoveTo_Mail_CC = "AppOwner_MoveTo_Mail_CC";
        private const string c_AppOwner_MoveTo_Mail_BCC = "AppOwner_MoveTo_Mail_BCC";
        private const string c_AppOwner_MoveTo_Mail_Subject = "AppOwner_MoveTo_Mail_Subject";
        private const string c_AppOwner_MoveTo_Mail_Body = "AppOwner_MoveTo_Mail_Body";

        private const string c_Use_AppOwner_Remove_Mail = "Use_AppOwner_Remove_Mail";
        private const string c_AppOwner_Remove_Mail_To = "AppOwner_Remove_Mail_To";
        private const string c_AppOwner_Remove_Mail_CC = "AppOwner_Remove_Mail_CC";
        private const string c_AppOwner_Remove_Mail_BCC = "AppOwner_Remove_Mail_BCC";
        private const string c_AppOwner_Remove_Mail_Subject = "AppOwner_Remove_Mail_Subject";
        private const string c_AppOwner_Remove_Mail_Body = "AppOwner_Remove_Mail_Body";

        /// <summary>
        /// アプリケーションオーナ登録メールの使用フラグ
        /// </summary>
        public bool Use_AppOwner_Entry_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ登録のメールTO
        /// </summary>
        public string AppOwner_Entry_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ登録のメールCC
        /// </summary>
        public string AppOwner_Entry_Mail_CC
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ登録のメールBCC
        /// </summary>
        public string AppOwner_Entry_Mail_BCC
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ登録のメール題名
        /// </summary>
        public string AppOwner_Entry_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ登録のメール本文
        /// </summary>
        public string AppOwner_Entry_Mail_Body
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ移動のメールの使用フラグ
        /// </summary>
        public bool Use_AppOwner_MoveTo_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ移動のメールTO
        /// </summary>
        public string AppOwner_MoveTo_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ移動のメールCC
        /// </summary>
        public string AppOwner_MoveTo_Mail_CC
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ移動のメールBCC
        /// </summary>
        public string AppOwner_MoveTo_Mail_BCC
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ移動のメール題名
        /// </summary>
        public string AppOwner_MoveTo_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ移動のメール本文
        /// </summary>
        public string AppOwner_MoveTo_Mail_Body
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ削除のメールの使用フラグ
        /// </summary>
        public bool Use_AppOwner_Remove_Mail
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ削除のメールTO
        /// </summary>
        public string AppOwner_Remove_Mail_To
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ削除のメールCC
        /// </summary>
        public string AppOwner_Remove_Mail_CC
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ削除のメールBCC
        /// </summary>
        public string AppOwner_Remove_Mail_BCC
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ削除のメール題名
        /// </summary>
        public string AppOwner_Remove_Mail_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションオーナ削除のメール本文
        /// </summary>
        public string AppOwner_Remove_Mail_Body
        {
            get;
            private set;
        }

        private void doLoadAppOwnerMail()
        {
            // Three mail sets, for entry, move and removal, each enabled by default with empty TO,
            // CC and BCC fields.
            this.Use_AppOwner_Entry_Mail = m_INIStore[c_Use_AppOwner_Entry_Mail].GetBoolSingleValue(true);
            this.AppOwner_Entry_Mail_To = m_INIStore[c_AppOwner_Entry_Mail_To].GetStringSingleValue(String.Empty);
            this.AppOwner_Entry_Mail_CC = m_INIStore[c_AppOwner_Entry_Mail_CC].GetStringSingleValue(String.Empty);
            this.AppOwner_Entry_Mail_BCC = m_INIStore[c_AppOwner_Entry_Mail_BCC].GetStringSingleValue(String.Empty);
            this.AppOwner_Entry_Mail_Subject = doGetStringSingleValue(c_AppOwner_Entry_Mail_Subject, "App Bridgeアプリケーションオーナ登録完了通知");
            this.AppOwner_Entry_Mail_Body = doGetStringMultiLineValue(c_AppOwner_Entry_Mail_Body, TextResource.Default_AppOwnerEntryMail_Body);

            this.Use_AppOwner_MoveTo_Mail = m_INIStore[c_Use_AppOwner_MoveTo_Mail].GetBoolSingleValue(true);
            this.AppOwner_MoveTo_Mail_To = m_INIStore[c_AppOwner_MoveTo_Mail_To].GetStringSingleValue(String.Empty);
            this.AppOwner_MoveTo_Mail_CC = m_INIStore[c_AppOwner_MoveTo_Mail_CC].GetStringSingleValue(String.Empty);
            this.AppOwner_MoveTo_Mail_BCC = m_INIStore[c_AppOwner_MoveTo_Mail_BCC].GetStringSingleValue(String.Empty);
            this.AppOwner_MoveTo_Mail_Subject = doGetStringSingleValue(c_AppOwner_MoveTo_Mail_Subject, "App Bridgeアプリケーションオーナ異動完了通知");
            this.AppOwner_MoveTo_Mail_Body = doGetStringMultiLineValue(c_AppOwner_MoveTo_Mail_Body, TextResource.Default_AppOwnerMoveToMail_Body);

            this.Use_AppOwner_Remove_Mail = m_INIStore[c_Use_AppOwner_Remove_Mail].GetBoolSingleValue(true);
            this.AppOwner_Remove_Mail_To = m_INIStore[c_AppOwner_Remove_Mail_To].GetStringSingleValue(String.Empty);
            this.AppOwner_Remove_Mail_CC = m_INIStore[c_AppOwner_Remove_Mail_CC].GetStringSingleValue(String.Empty);
            this.AppOwner_Remove_Mail_BCC = m_INIStore[c_AppOwner_Remove_Mail_BCC].GetStringSingleValue(String.Empty);
            this.AppOwner_Remove_Mail_Subject = doGetStringSingleValue(c_AppOwner_Remove_Mail_Subject, "App Bridgeアプリケーションオーナ解約完了通知");
            this.AppOwner_Remove_Mail_Body = doGetStringMultiLineValue(c_AppOwner_Remove_Mail_Body, TextResource.Default_AppOwnerRemoveMail_Body);
        }
        #endregion

        #region メッセージ(ノード、ユーザ、電話番号)

        private const string c_Message_Node_Entry = "Message_Node_Entry";
        private const string c_Message_Node_Update = "Message_Node_Update";
        private const string c_Message_Node_Remove = "Message_Node_Remove";

        private const string c_Message_NodeCost_Update = "Message_NodeCost_Update";
        private const string c_Message_NodeCost_Notes = "Message_NodeCost_Notes";

        private const string c_Message_User_Entry = "Message_User_Entry";
        private const string c_Message_User_Update = "Message_User_Update";
        private const string c_Message_User_Remove = "Message_User_Remove";
        private const string c_Message_User_PasswordReset = "Message_User_PasswordReset";

        private const string c_Message_User_PhoneNumber_Entry = "Message_User_PhoneNumber_Entry";
        private const string c_Message_User_PhoneNumber_Remove = "Message_User_PhoneNumber_Remove";
        private const string c_Message_User_PhoneNumberAction_SetReady = "Message_User_PhoneNumberAction_SetReady";
        private const string c_Message_User_PhoneNumberAction_SetReject = "Message_User_PhoneNumberAction_SetReject";
        private const string c_Message_User_PhoneNumberAction_SendEmail = "Message_User_PhoneNumberAction_SendEmail";
        private const string c_Message_User_PhoneNumberAction_CallPhone = "Message_User_PhoneNumberAction_CallPhone";

        /// <summary>
        /// ノードの画面表示を取得します
        /// </summary>
        public string Message_Node_Entry
        {
            get;
            private set;
        }

        /// <summary>
        /// ノードの更新のメッセージを取得します
        /// </summary>
        public string Message_Node_Update
        {
            get;
            private set;
        }

        /// <summary>
        /// ノードの削除のメッセージを取得します
        /// </summary>
        public string Message_Node_Remove
        {
            get;
            private set;
        }

        /// <summary>
        /// ノードの料金更新のメッセージを取得します
        /// </summary>
        public string Message_NodeCost_Update
        {
            get;
            private set;
        }

        /// <summary>
        /// ノードの料金更新の備考を取得します
        /// </summary>
        public string Message_NodeCost_Notes
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザの登録のメッセージを取得します
        /// </summary>
        public string Message_User_Entry
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザの更新のメッセージを取得します
        /// </summary>
        public string Message_User_Update
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザの削除のメッセージを取得します
        /// </summary>
        public string Message_User_Remove
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザのパスワードリセットのメッセージを取得します
        /// </summary>
        public string Message_User_PasswordReset
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ電話番号の登録のメッセージを取得します。
        /// </summary>
        public string Message_User_PhoneNumber_Entry
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ電話番号の登録解除のメッセージを取得します
        /// </summary>
        public string Message_User_PhoneNumber_Remove
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ電話番号の受理完了へ変更のメッセージを取得します
        /// </summary>
        public string Message_User_PhoneNumberAction_SetReady
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ電話番号の受理拒否へ変更のメッセージを取得します
        /// </summary>
        public string Message_User_PhoneNumberAction_SetReject
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ電話番号のメール再送のメッセージを取得します
        /// </summary>
        public string Message_User_PhoneNumberAction_SendEmail
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザ電話番号の架電のメッセージを取得します
        /// </summary>
        public string Message_User_PhoneNumberAction_CallPhone
        {
            get;
            private set;
        }


        private void doLoadWebMessage()
        {

            // Node messages are read as multi-line values with TextResource defaults, while the
            // user and phone messages below are single-line with literal defaults. All of them
            // pass through INIResource.ReplaceResourceString.
            this.Message_Node_Entry = doGetStringMultiLineValue(c_Message_Node_Entry, TextResource.Default_Message_Node_Entry);
            this.Message_Node_Update = doGetStringMultiLineValue(c_Message_Node_Update, TextResource.Default_Message_Node_Update);
            this.Message_Node_Remove = doGetStringMultiLineValue(c_Message_Node_Remove, TextResource.Default_Message_Node_Remove);

            this.Message_NodeCost_Update = doGetStringMultiLineValue(c_Message_NodeCost_Update, TextResource.Default_Message_NodeCost_Update);
            this.Message_NodeCost_Notes = doGetStringMultiLineValue(c_Message_NodeCost_Notes, TextResource.Default_Message_NodeCost_Notes);

            // The user screen messages are single-line texts, so a stored value is read with
            // GetStringSingleValue.
            this.Message_User_Entry = doGetStringSingleValue(c_Message_User_Entry, "登録が完了しました。ユーザには登録完了メールが送信されています");
            this.Message_User_Update = doGetStringSingleValue(c_Message_User_Update, "変更が完了しました");
            this.Message_User_Remove = doGetStringSingleValue(c_Message_User_Remove, "削除が完了しました");
            this.Message_User_PasswordReset = doGetStringSingleValue(c_Message_User_PasswordReset, "パスワードリセットが完了しました。ユーザにはパスワードリセットメールが送信されています");
            this.Message_User_PhoneNumber_Entry = doGetStringSingleValue(c_Message_User_PhoneNumber_Entry, "電話番号登録が完了しました");

            this.Message_User_PhoneNumber_Remove = doGetStringSingleValue(c_Message_User_PhoneNumber_Remove, "電話番号の削除が完了しました");
            this.Message_User_PhoneNumberAction_SetReady = doGetStringSingleValue(c_Message_User_PhoneNumberAction_SetReady, "電話番号ステータスを登録完了へ変更しました");
            this.Message_User_PhoneNumberAction_SetReject = doGetStringSingleValue(c_Message_User_PhoneNumberAction_SetReject, "電話番号ステータスを登録拒否へ変更しました");
            this.Message_User_PhoneNumberAction_SendEmail = doGetStringSingleValue(c_Message_User_PhoneNumberAction_SendEmail, "電話番号確認の電子メールを送信しました");
            // The default contains percent-delimited tokens, including %PhoneIncidentID%. They
            // reach the property after INIResource.ReplaceResourceString and are not expanded any
            // further here.
            this.Message_User_PhoneNumberAction_CallPhone = doGetStringSingleValue(c_Message_User_PhoneNumberAction_CallPhone, "電話番号確認の電話を発信しました。発信状況は監視照会の%lt;a%nbsp;href=%quot;/UCSWebPublish/PhoneIncident.aspx?piid=%PhoneIncidentID%%quot;%nbsp;Target=%quot;AppBridgePhoneIncident%quot;%gt;電話発信状況照会%lt;/a%gt;を参照下さい");

        }
        #endregion

        #region SMTP

        private const string c_SMTP_Subject_UseOriginalEditor = "SMTP_Subject_UseOriginalEditor";
        private const string c_SMTP_Subject_HeaderBytes_Maximum_1st = "SMTP_Subject_HeaderBytes_Maximum_1st";
        private const string c_SMTP_Subject_HeaderBytes_Maximum_2nd = "SMTP_Subject_HeaderBytes_Maximum_2nd";
        private const string c_SMTP_Body_Encoding = "SMTP_Body_Encoding";
        private const string c_SMTP_Backward_Body_Encoding = "SMTP_Backward_Body_Encoding";
        private const string c_SMTP_Backward_OwnerCDs = "SMTP_Backward_OwnerCDs";

        /// <summary>
        /// UseOriginalEditor
        /// </summary>
        public bool SMTP_Subject_UseOriginalEditor
        {
            get;
            private set;
        }
        /// <summary>
        /// HeaderBytes_Maximum_1st
        /// </summary>
        public int SMTP_Subject_HeaderBytes_Maximum_1st
        {
            get;
            private set;
        }
        /// <summary>
        /// HeaderBytes_Maximum_2nd
        /// </summary>
        public int SMTP_Subject_HeaderBytes_Maximum_2nd
        {
            get;
            private set;
        }
        /// <summary>
        /// MailEncoding
        /// </summary>
        public MailEncoding SMTP_Body_Encoding
        {
            get;
            private set;
        }
        /// <summary>
        /// MailEncoding
        /// </summary>
        public MailEncoding SMTP_Backward_Body_Encoding
        {
            get;
            private set;
        }

        /// <summary>
        /// OwnerCDs
        /// </summary>
        public string[] SMTP_Backward_OwnerCDs
        {
            get;
            private set;
        }


        /// <summary>
        /// 逆O1コードを送信するオーナが存在するかチェック
        /// </summary>
        /// <param name="inOwnerCD">判定するオーナコード</param>
        /// <returns>判定結果、存在する場合はTRUE</returns>
        public bool CheckBackwardOwnerCD(string inOwnerCD)
        {
            // An empty SMTP_Backward_OwnerCDs makes every call return false.
            foreach (string LtOwnerCD in SMTP_Backward_OwnerCDs)
            {
                // String.Compare with ignoreCase true makes the match culture-sensitive and
                // case-insensitive, so "ab01" matches "AB01". The excluded-owner check elsewhere
                // in this class compares case-sensitively instead.
                if (String.Compare(LtOwnerCD, inOwnerCD,true)==0)
                {
                    return true;
                }
            }
            return false;
        }

        private void doLoadSMTP()
        {
            SMTP_Subject_UseOriginalEditor = m_INIStore[c_SMTP_Subject_UseOriginalEditor].GetBoolSingleValue(true);
            // The header byte limits default to the SMTPMessage constants, so this class holds no
            // literal numbers for them.
            SMTP_Subject_HeaderBytes_Maximum_1st = m_INIStore[c_SMTP_Subject_HeaderBytes_Maximum_1st].GetIntSingleValue(SMTPMessage.Default_Subject_HeaderBytes_Maximum_1st);
            SMTP_Subject_HeaderBytes_Maximum_2nd = m_INIStore[c_SMTP_Subject_HeaderBytes_Maximum_2nd].GetIntSingleValue(SMTPMessage.Default_Subject_HeaderBytes_Maximum_2nd);
            // Encodings are stored as integers and cast to MailEncoding without validation. The
            // defaults are MailEncoding.ISO_2022_JP and MailEncoding.ISO_2022_JP_Reverse.
            SMTP_Body_Encoding = (MailEncoding)m_INIStore[c_SMTP_Body_Encoding].GetIntSingleValue((int)MailEncoding.ISO_2022_JP);
            SMTP_Backward_Body_Encoding = (MailEncoding)m_INIStore[c_SMTP_Backward_Body_Encoding].GetIntSingleValue((int)MailEncoding.ISO_2022_JP_Reverse);
            // Owner codes are taken from Params as written, without the Code_OwnerCD validation
            // that SkipExceptedMessageOwnerIDs applies.
            SMTP_Backward_OwnerCDs = m_INIStore[c_SMTP_Backward_OwnerCDs].Params;
        }
        #endregion

        #region スキップ要求の定義

        private const string c_SkipMessage_MaximumCountPerMinutes = "SkipMessage_MaximumCountPerMinutes";
        private const string c_SkipMessage_BufferMinutes = "SkipMessage_BufferMinutes";
        private const string c_SkipMessage_Notification = "SkipMessage_Notification";

        /// <summary>
        /// スキップ判定に何分何回の間隔数を保持
        /// </summary>
        public int SkipMessage_MaximumCountPerMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// スキップ判定可能な何分前までの時間の時間数を保持
        /// </summary>
        public int SkipMessage_BufferMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// スキップ発生時の通知機能を保持
        /// </summary>
        public bool SkipMessage_Notification
        {
            get;
            private set;
        }

        #endregion
        #region 通知処理に関する文言の定義

        private void doLoadNotificationMessage()
        {
            // Skip detection defaults: a count setting of 5, a 30-minute buffer, and notification
            // switched on.
            SkipMessage_MaximumCountPerMinutes = m_INIStore[c_SkipMessage_MaximumCountPerMinutes].GetIntSingleValue(5);
            SkipMessage_BufferMinutes = m_INIStore[c_SkipMessage_BufferMinutes].GetIntSingleValue(30);
            SkipMessage_Notification = m_INIStore[c_SkipMessage_Notification].GetBoolSingleValue(true);
        }
        #endregion

        #region 日次処理の定義
        private const string c_Daily_DeleteBufferDays = "Daily_DeleteBufferDays";
        private const string c_Daily_DeleteCommandTimeout = "Daily_DeleteCommandTimeout";

        /// <summary>
        /// 削除する遅延日数を保持
        /// </summary>
        public int Daily_DeleteBufferDays
        {
            get;
            private set;
        }

        /// <summary>
        /// 削除するコマンドのタイムアウトを保持
        /// </summary>
        public int Daily_DeleteCommandTimeout
        {
            get;
            private set;
        }

        private const string c_Daily_CommonDBCapacityWarningLimit = "Daily_CommonDBCapacityWarningLimit";
        private const string c_Daily_OwnerDBCapacityWarningLimit = "Daily_OwnerDBCapacityWarningLimit";
        private const string c_Daily_SharedDBCapacityWarningLimit = "Daily_SharedDBCapacityWarningLimit";
        private const string c_Daily_CommonDBCapacityWarningPercentage = "Daily_CommonDBCapacityWarningPercentage";
        private const string c_Daily_OwnerDBCapacityWarningPercentage = "Daily_OwnerDBCapacityWarningPercentage";
        private const string c_Daily_SharedDBCapacityWarningPercentage = "Daily_SharedDBCapacityWarningPercentage";

        private const string c_Daily_DBOwnerCountWarningLimit = "Daily_DBOwnerCountWarningLimit";

        /// <summary>
        /// 共通DB容量警告閾値(MB)を保持
        /// </summary>
        public int Daily_CommonDBCapacityWarningLimit
        {
            get;
            private set;
        }

        /// <summary>
        /// 共通DB容量警告閾値(バイト)を取得
        /// </summary>
        public long Daily_CommonDBCapacityWarningLimitBytes
        {
            get
            {
                // Converted through FileControl.GetFileSize with SizeUnit.MB on every read, so the
                // result always follows the current megabyte setting, including its default of -1.
                return FileControl.GetFileSize(this.Daily_CommonDBCapacityWarningLimit, FileControl.SizeUnit.MB);
            }
        }

        /// <summary>
        /// オーナDB容量警告閾値(MB)を保持
        /// </summary>
        public int Daily_OwnerDBCapacityWarningLimit
        {
            get;
            private set;
        }

        /// <summary>
        /// オーナDB容量警告閾値(バイト)を取得
        /// </summary>
        public long Daily_OwnerDBCapacityWarningLimitBytes
        {
            get
            {
                // The same conversion as for the common DB, applied to the owner DB limit.
                return FileControl.GetFileSize(this.Daily_OwnerDBCapacityWarningLimit, FileControl.SizeUnit.MB);
            }
        }

        /// <summary>
        /// 共有DB容量警告閾値(MB)を保持
        /// </summary>
        public int Daily_SharedDBCapacityWarningLimit
        {
            get;
            private set;
        }

        /// <summary>
        /// 共有DB容量警告閾値(バイト)を取得
        /// </summary>
        public long Daily_SharedDBCapacityWarningLimitBytes
        {
            get
            {
                // The same conversion again, for the shared DB limit.
                return FileControl.GetFileSize(this.Daily_SharedDBCapacityWarningLimit, FileControl.SizeUnit.MB);
            }
        }


        /// <summary>
        /// 共通DB容量限界閾値
        /// </summary>
        public int Daily_CommonDBCapacityWarningPercentage
        {
            get;
            private set;
        }

        /// <summary>
        /// オーナDB容量限界閾値
        /// </summary>
        public int Daily_OwnerDBCapacityWarningPercentage
        {
            get;
            private set;
        }

        /// <summary>
        /// 共有DB容量限界閾値
        /// </summary>
        public int Daily_SharedDBCapacityWarningPercentage
        {
            get;
            private set;
        }


        /// <summary>
        /// 共通DB囲まれているオーナ数閾値
        /// </summary>
        public int Daily_DBOwnerCountWarningLimit
        {
            get;
            private set;
        }

        private const string c_Daily_NodeDeleteBufferMonth = "Daily_NodeDeleteBufferMonth";
        private const string c_Daily_MonthlyPaymentDeleteBufferMonth = "Daily_MonthlyPaymentDeleteBufferMonth";

        private const string c_Daily_UseMail_Start = "Daily_UseMail_Start";
        private const string c_Daily_UseMail_End = "Daily_UseMail_End";

        private const string c_Daily_MailBody_Start = "Daily_MailBody_Start";
        private const string c_Daily_MailBody_End = "Daily_MailBody_End";
        private const string c_Daily_MailSubject_Start = "Daily_MailSubject_Start";
        private const string c_Daily_MailSubject_End = "Daily_MailSubject_End";
        private const string c_Daily_MailAddr = "Daily_MailAddr";

        /// <summary>
        /// ノードの削除の遅延月を保持
        /// </summary>
        public int Daily_NodeDeleteBufferMonth
        {
            get;
            private set;
        }

        /// <summary>
        /// 月次決済の削除の遅延月を保持
        /// </summary>
        public int Daily_MonthlyPaymentDeleteBufferMonth
        {
            get;
            private set;
        }

        /// <summary>
        /// 日次DBクリーン処理開始のメールの使用フラグを保持
        /// </summary>
        public bool Daily_UseMail_Start
        {
            get;
            private set;
        }

        /// <summary>
        /// 日次DBクリーン処理終了のメールの使用フラグを保持
        /// </summary>
        public bool Daily_UseMail_End
        {
            get;
            private set;
        }

        /// <summary>
        /// 日次DBクリーン処理開始のメール本文を保持
        /// </summary>
        public string Daily_MailBody_Start
        {
            get;
            private set;
        }

        /// <summary>
        /// 日次DBクリーン処理終了のメール本文を保持
        /// </summary>
        public string Daily_MailBody_End
        {
            get;
            private set;
        }

        /// <summary>
        /// 日次DBクリーン処理開始のメール題名を保持
        /// </summary>
        public string Daily_MailSubject_Start
        {
            get;
            private set;
        }

        /// <summary>
        /// 日次DBクリーン処理終了のメール題名を保持
        /// </summary>
        public string Daily_MailSubject_End
        {
            get;
            private set;
        }


        /// <summary>
        /// 日次DBクリーン処理開始と終了のメールアドレスを保持
        /// </summary>
        public string Daily_MailAddr
        {
            get;
            private set;
        }

        private const string c_Daily_CounterFile_RemoveDays = "Daily_CounterFile_RemoveDays";

        /// <summary>
        /// カウンタファイル削除日数
        /// </summary>
        public int Daily_CounterFile_RemoveDays
        {
            get;
            private set;
        }

        /// <summary>
        /// 日次処理定義を読み込みを行います。
        /// </summary>
        private void doLoadDaily()
        {
            // The delete buffer defaults to 120 days and the delete command timeout to 60.
            Daily_DeleteBufferDays = m_INIStore[c_Daily_DeleteBufferDays].GetIntSingleValue(120);
            Daily_DeleteCommandTimeout = m_INIStore[c_Daily_DeleteCommandTimeout].GetIntSingleValue(60);

            // The three capacity limits default to -1, while the matching percentages default to
            // 25.
            Daily_CommonDBCapacityWarningLimit = m_INIStore[c_Daily_CommonDBCapacityWarningLimit].GetIntSingleValue(-1);
            Daily_OwnerDBCapacityWarningLimit = m_INIStore[c_Daily_OwnerDBCapacityWarningLimit].GetIntSingleValue(-1);
            Daily_SharedDBCapacityWarningLimit = m_INIStore[c_Daily_SharedDBCapacityWarningLimit].GetIntSingleValue(-1);
            Daily_CommonDBCapacityWarningPercentage = m_INIStore[c_Daily_CommonDBCapacityWarningPercentage].GetIntSingleValue(25);
            Daily_OwnerDBCapacityWarningPercentage = m_INIStore[c_Daily_OwnerDBCapacityWarningPercentage].GetIntSingleValue(25);
            Daily_SharedDBCapacityWarningPercentage = m_INIStore[c_Daily_SharedDBCapacityWarningPercentage].GetIntSingleValue(25);
            // The owner-count warning limit defaults to 450.
            Daily_DBOwnerCountWarningLimit = m_INIStore[c_Daily_DBOwnerCountWarningLimit].GetIntSingleValue(450);

            // Node deletion and monthly payment deletion both wait 12 months by default.
            Daily_NodeDeleteBufferMonth = m_INIStore[c_Daily_NodeDeleteBufferMonth].GetIntSingleValue(12);
            Daily_MonthlyPaymentDeleteBufferMonth = m_INIStore[c_Daily_MonthlyPaymentDeleteBufferMonth].GetIntSingleValue(12);

            // The start and end notification mails are off by default.
            Daily_UseMail_Start = m_INIStore[c_Daily_UseMail_Start].GetBoolSingleValue(false);
            Daily_UseMail_End = m_INIStore[c_Daily_UseMail_End].GetBoolSingleValue(false);
            // These bodies take their defaults from TextResource, but they are read with
            // GetStringSingleValue and without INIResource.ReplaceResourceString, unlike the
            // multi-line bodies of the other mail groups.
            Daily_MailBody_Start = m_INIStore[c_Daily_MailBody_Start].GetStringSingleValue(TextResource.Default_Daily_MailBody_Start);
            Daily_MailBody_End = m_INIStore[c_Daily_MailBody_End].GetStringSingleValue(TextResource.Default_Daily_MailBody_End);
            Daily_MailSubject_Start = m_INIStore[c_Daily_MailSubject_Start].GetStringSingleValue("日次DBクリーン処理開始");
            Daily_MailSubject_End = m_INIStore[c_Daily_MailSubject_End].GetStringSingleValue("日次DBクリーン処理終了");
            Daily_MailAddr = m_INIStore[c_Daily_MailAddr].GetStringSingleValue(String.Empty);

            // Counter files are removed after 50 days by default.
            Daily_CounterFile_RemoveDays = m_INIStore[c_Daily_CounterFile_RemoveDays].GetIntSingleValue(50);
        }
        #endregion

        #region 電話の通知定義

        #region twilio定義
        /// <summary>
        /// Keywords for the Twilio REST endpoint and its credential.
        /// </summary>
        private const string c_Twilio_FQDN = "Twilio_FQDN";
        private const string c_Twilio_Port = "Twilio_Port";
        private const string c_Twilio_SiteName = "Twilio_SiteName";
        private const string c_Twilio_FileExtension = "Twilio_FileExtension";
        private const string c_Twilio_APICredential = "Twilio_APICredential";

        /// <summary>
        /// Unlike its neighbours, this constant is not a store keyword but a number value. It is
        /// the default for both sender numbers and the value the TestUse_* properties compare
        /// against.
        /// </summary>
        private const string c_Twilio_TestNumber = "+15005550006";

        private const string c_Twilio_SMSFromNumber = "Twilio_SMSFromNumber";
        private const string c_Twilio_SMSStatusCheckIntervalMilliSeconds = "Twilio_SMSStatusCheckIntervalMilliSeconds";
        private const string c_Twilio_SMSStatusCheckRetryCount = "Twilio_SMSStatusCheckRetryCount";

        private const string c_PhoneEntry_SMSMessage = "PhoneEntry_SMSMessage";
        private const string c_PhoneEntry_EMailSubject = "PhoneEntry_EMailSubject";
        private const string c_PhoneEntry_EMailBody = "PhoneEntry_EMailBody";
        private const string c_PhoneEntry_FQDN = "PhoneEntry_FQDN";
        private const string c_PhoneEntry_Port = "PhoneEntry_Port";
        private const string c_PhoneEntry_URI = "PhoneEntry_URI";

        private const string c_Twilio_PhoneFromNumber = "Twilio_PhoneFromNumber";

        private const string c_Twilio_CallBack_1st_FQDN = "Twilio_CallBack_1st_FQDN";
        private const string c_Twilio_CallBack_1st_Port = "Twilio_CallBack_1st_Port";
        private const string c_Twilio_CallBack_2nd_FQDN = "Twilio_CallBack_2nd_FQDN";
        private const string c_Twilio_CallBack_2nd_Port = "Twilio_CallBack_2nd_Port";

        private const string c_Twilio_CallBack_Notification_URI = "Twilio_CallBack_Notification_URI";

        private const string c_Twilio_CallBack_2nd_Notification_URI = "Twilio_CallBack_2nd_Notification_URI";
        private const string c_Twilio_CallBack_PhoneEntry_URI = "Twilio_CallBack_PhoneEntry_URI";

        private const string c_Twilio_CallTimeoutSeconds_Minimum = "Twilio_CallTimeoutSeconds_Minimum";
        private const string c_Twilio_CallTimeoutSeconds_Maximum = "Twilio_CallTimeoutSeconds_Maximum";
        #endregion

        #region 電話定義

        /// <summary>
        /// Keywords for the ranges of phone notification intervals, retry counts and call status
        /// timeouts.
        /// </summary>
        private const string c_Phone_IntervalMinutes_Minimum = "Phone_IntervalMinutes_Minimum";
        private const string c_Phone_IntervalMinutes_Maximum = "Phone_IntervalMinutes_Maximum";
        private const string c_Phone_RetryCount_Minimum = "Phone_RetryCount_Minimum";
        private const string c_Phone_RetryCount_Maximum = "Phone_RetryCount_Maximum";
        private const string c_Phone_RetryIntervalMinutes_Minimum = "Phone_RetryIntervalMinutes_Minimum";
        private const string c_Phone_RetryIntervalMinutes_Maximum = "Phone_RetryIntervalMinutes_Maximum";
        private const string c_Phone_Notification_Maximum = "Phone_Notification_Maximum";
        private const string c_Phone_IncidentHoldingTimeDays = "Phone_IncidentHoldingTimeDays";
        private const string c_Phone_StatusTimeoutSeconds_Queued = "Phone_StatusTimeoutSeconds_Queued";
        private const string c_Phone_StatusTimeoutSeconds_Ringing = "Phone_StatusTimeoutSeconds_Ringing";
        private const string c_Phone_StatusTimeoutSeconds_InProgress = "Phone_StatusTimeoutSeconds_InProgress";

        #endregion

        #region 国番号
        /// <summary>
        /// Primary keywords for the country code lists. doGetCounteryCodes falls back to a second
        /// keyword for each when the primary one is empty.
        /// </summary>
        private const string c_AllowedCountryCodes_Japan = "AllowedCountryCodes_Japan";
        private const string c_AllowedCountryCodes_Other = "AllowedCountryCodes_Other";
        private const string c_NotAllowedCountryCodes = "NotAllowedCountryCodes";
        #endregion

        #region twilio

        /// <summary>
        /// twilioのFQDN
        /// </summary>
        public string Twilio_FQDN
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioのポート
        /// </summary>
        public int Twilio_Port
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioのReSTサイト名
        /// </summary>
        public string Twilio_SiteName
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioのReST拡張子
        /// </summary>
        public string Twilio_FileExtension
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioのAPI認証用文字列
        /// </summary>
        public string Twilio_APICredential
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioのSMSの送信元
        /// </summary>
        public string Twilio_SMSFromNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioのSMSの送信元がテスト番号か
        /// </summary>
        public bool TestUse_Twilio_SMSFromNumber
        {
            get
            {
                // Exact string comparison with the fixed number. Because the same number is also
                // the default, an unconfigured store reports true.
                if (this.Twilio_SMSFromNumber == c_Twilio_TestNumber)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// twilioのSMSのステータスチェック間隔(ミリ秒)
        /// </summary>
        public int Twilio_SMSStatusCheckIntervalMilliSeconds
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioのSMSの送信確認リトライ回数
        /// </summary>
        public int Twilio_SMSStatusCheckRetryCount
        {
            get;
            private set;
        }

        /// <summary>
        /// 電話番号登録時SMS内容
        /// </summary>
        public string PhoneEntry_SMSMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// 電話番号登録時メール題名
        /// </summary>
        public string PhoneEntry_EMailSubject
        {
            get;
            private set;
        }

        /// <summary>
        /// 電話番号登録時メール内容
        /// </summary>
        public string PhoneEntry_EMailBody
        {
            get;
            private set;
        }

        /// <summary>
        /// 電話番号登録時メール用ＵＲＬ
        /// </summary>
        public string PhoneEntry_FQDN
        {
            get;
            private set;
        }

        /// <summary>
        /// 電話番号登録時メール用ＵＲＬ
        /// </summary>
        public int PhoneEntry_Port
        {
            get;
            private set;
        }

        /// <summary>
        /// 電話番号登録時メール用ＵＲＬ
        /// </summary>
        public string PhoneEntry_URI
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの通知電話の送信元
        /// </summary>
        public string Twilio_PhoneFromNumber
        {
            get;
            private set;
        }
        /// <summary>
        /// twilioの通知電話の送信元がテスト番号か
        /// </summary>
        public bool TestUse_Twilio_PhoneFromNumber
        {
            get
            {
                // The same test as TestUse_Twilio_SMSFromNumber, applied to the sender number used
                // for calls.
                if (this.Twilio_PhoneFromNumber == c_Twilio_TestNumber)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// twilioの発呼コールバックの第一FQDN
        /// </summary>
        public string Twilio_CallBack_1st_FQDN
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの発呼コールバックの第一ポート
        /// </summary>
        public int Twilio_CallBack_1st_Port
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの発呼コールバックの第二FQDN
        /// </summary>
        public string Twilio_CallBack_2nd_FQDN
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの発呼コールバックの第二ポート
        /// </summary>
        public int Twilio_CallBack_2nd_Port
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの発呼コールバックのURI
        /// </summary>
        public string Twilio_CallBack_Notification_URI
        {
            get;
            private set;
        }
        /// <summary>
        /// twilioの発呼コールバックの第二URI
        /// </summary>
        public string Twilio_CallBack_2nd_Notification_URI
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの電話番号登録コールバックのURI
        /// </summary>
        public string Twilio_CallBack_PhoneEntry_URI
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの発呼時間の最小値を保持
        /// </summary>
        public int Twilio_CallTimeoutSeconds_Minimum
        {
            get;
            private set;
        }

        /// <summary>
        /// twilioの発呼時間の最大値を保持
        /// </summary>
        public int Twilio_CallTimeoutSeconds_Maximum
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// 通知発呼間隔の最小時間(ただし、0で動作する)
        /// </summary>
        public int Phone_IntervalMinutes_Minimum
        {
            get;
            private set;
        }
        /// <summary>
        /// 通知発呼間隔の最大時間
        /// </summary>
        public int Phone_IntervalMinutes_Maximum
        {
            get;
            private set;
        }
        /// <summary>
        /// 通知発呼リトライ数の最小値
        /// </summary>
        public int Phone_RetryCount_Minimum
        {
            get;
            private set;
        }
        /// <summary>
        /// 通知発呼リトライ数の最大値
        /// </summary>
        public int Phone_RetryCount_Maximum
        {
            get;
            private set;
        }

        /// <summary>
        /// 通知発呼リトライ数間隔の最小時間
        /// </summary>
        public int Phone_RetryIntervalMinutes_Minimum
        {
            get;
            private set;
        }

        /// <summary>
        /// 通知発呼リトライ数間隔の最大時間
        /// </summary>
        public int Phone_RetryIntervalMinutes_Maximum
        {
            get;
            private set;
        }

        /// <summary>
        /// ノード＋ステータスの最大値
        /// </summary>
        public int Phone_Notification_Maximum
        {
            get;
            private set;
        }

        /// <summary>
        /// 呼び出しの保有時間を保持
        /// </summary>
        public int Phone_IncidentHoldingTimeDays
        {
            get;
            private set;
        }

        /// <summary>
        /// ステータス待ち時間
        /// </summary>
        public int Phone_StatusTimeoutSeconds_Queued
        {
            get;
            private set;
        }

        /// <summary>
        /// ステータス待ち時間
        /// </summary>
        public int Phone_StatusTimeoutSeconds_Ringing
        {
            get;
            private set;
        }

        /// <summary>
        /// ステータス待ち時間
        /// </summary>
        public int Phone_StatusTimeoutSeconds_InProgress
        {
            get;
            private set;
        }

        /// <summary>
        /// 0+で始まるこの国番号がAllowedCountryCodesとあるものが利用可能を保持
        /// </summary>
        public string[] AllowedCountryCodes_Japan
        {
            get;
            private set;
        }
        /// <summary>
        /// 0+で始まるこの国番号がAllowedCountryCodesとあるものが利用可能を保持
        /// </summary>
        public string[] AllowedCountryCodes_Other
        {
            get;
            private set;
        }



        /// <summary>
        /// 0+で始まるこの国番号がNotAllowedCountryCodesとあるものが利用不可を保持
        /// </summary>
        public string[] NotAllowedCountryCodes
        {
            get;
            private set;
        }


        private void doLoadTwilio()
        {
            // REST endpoint defaults: the service's API host, port 443, a fixed site path segment
            // and the .json extension.
            this.Twilio_FQDN = m_INIStore[c_Twilio_FQDN].GetStringSingleValue("api.twilio.com");
            this.Twilio_Port= m_INIStore[c_Twilio_Port].GetIntSingleValue(443);
            this.Twilio_SiteName= m_INIStore[c_Twilio_SiteName].GetStringSingleValue("2010-04-01");
            this.Twilio_FileExtension= m_INIStore[c_Twilio_FileExtension].GetStringSingleValue(".json");
            // The literal text NoExtension in the store becomes an empty extension. Any other
            // text, including the default, is kept as read.
            if (this.Twilio_FileExtension == "NoExtension")
            {
                this.Twilio_FileExtension = String.Empty;
            }
            // The credential defaults to an empty string.
            this.Twilio_APICredential = m_INIStore[c_Twilio_APICredential].GetStringSingleValue(String.Empty);

            // Both sender numbers default to c_Twilio_TestNumber.
            this.Twilio_SMSFromNumber = m_INIStore[c_Twilio_SMSFromNumber].GetStringSingleValue(c_Twilio_TestNumber);
            // SMS status polling defaults to an interval of 500 milliseconds with 10 retries.
            this.Twilio_SMSStatusCheckIntervalMilliSeconds = m_INIStore[c_Twilio_SMSStatusCheckIntervalMilliSeconds].GetIntSingleValue(500);
            this.Twilio_SMSStatusCheckRetryCount = m_INIStore[c_Twilio_SMSStatusCheckRetryCount].GetIntSingleValue(10);

            // The SMS and e-mail texts go through the doGetString* helpers, so
            // INIResource.ReplaceResourceString applies to them. The FQDN, port and URI beside
            // them are read raw.
            this.PhoneEntry_SMSMessage = doGetStringMultiLineValue(c_PhoneEntry_SMSMessage, TextResource.Default_PhoneEntry_SMSMessage);
            this.PhoneEntry_EMailSubject = doGetStringSingleValue(c_PhoneEntry_EMailSubject, "App Bridge電話番号登録確認");
            this.PhoneEntry_EMailBody = doGetStringMultiLineValue(c_PhoneEntry_EMailBody, TextResource.Default_PhoneEntry_EMailBody);
            this.PhoneEntry_FQDN = m_INIStore[c_PhoneEntry_FQDN].GetStringSingleValue("portal.monitor.example");
            this.PhoneEntry_Port = m_INIStore[c_PhoneEntry_Port].GetIntSingleValue(443);
            this.PhoneEntry_URI = m_INIStore[c_PhoneEntry_URI].GetStringSingleValue("/BCLUserManagement/UserDetail.aspx");


            this.Twilio_PhoneFromNumber = m_INIStore[c_Twilio_PhoneFromNumber].GetStringSingleValue(c_Twilio_TestNumber);
            // The callback FQDNs default to empty strings, while their ports default to 443.
            this.Twilio_CallBack_1st_FQDN = m_INIStore[c_Twilio_CallBack_1st_FQDN].GetStringSingleValue(String.Empty);
            this.Twilio_CallBack_1st_Port = m_INIStore[c_Twilio_CallBack_1st_Port].GetIntSingleValue(443);
            this.Twilio_CallBack_2nd_FQDN = m_INIStore[c_Twilio_CallBack_2nd_FQDN].GetStringSingleValue(String.Empty);
            this.Twilio_CallBack_2nd_Port = m_INIStore[c_Twilio_CallBack_2nd_Port].GetIntSingleValue(443);

            // The default notification URI is a path with percent-delimited tokens for the owner,
            // node and notification values.
            this.Twilio_CallBack_Notification_URI = m_INIStore[c_Twilio_CallBack_Notification_URI].GetStringSingleValue("/TCAPI/2017-06-01/Notification/%OwnerCD%/%NodeCD%/%NotificationType%/%NotificationCD%/%NotificationID%");
            // The second URI defaults to the value just loaded for the first, so this line must
            // stay after that assignment. Placed earlier, the default would be null on the first
            // load, or the previous load's value on a reload.
            this.Twilio_CallBack_2nd_Notification_URI = m_INIStore[c_Twilio_CallBack_2nd_Notification_URI].GetStringSingleValue(this.Twilio_CallBack_Notification_URI);
            this.Twilio_CallBack_PhoneEntry_URI = m_INIStore[c_Twilio_CallBack_PhoneEntry_URI].GetStringSingleValue("/TCAPI/2017-06-01/PhoneEntry/%OwnerCD%/%UserID%/0");

            // The call timeout range defaults to 10 to 120 seconds.
            this.Twilio_CallTimeoutSeconds_Minimum = m_INIStore[c_Twilio_CallTimeoutSeconds_Minimum].GetIntSingleValue(10);
            this.Twilio_CallTimeoutSeconds_Maximum = m_INIStore[c_Twilio_CallTimeoutSeconds_Maximum].GetIntSingleValue(120);

            // The interval range defaults to 10 to 60 minutes, the retry count to 0 to 10, and the
            // retry interval to 0 to 15 minutes.
            this.Phone_IntervalMinutes_Minimum = m_INIStore[c_Phone_IntervalMinutes_Minimum].GetIntSingleValue(10);
            this.Phone_IntervalMinutes_Maximum = m_INIStore[c_Phone_IntervalMinutes_Maximum].GetIntSingleValue(60);
            this.Phone_RetryCount_Minimum = m_INIStore[c_Phone_RetryCount_Minimum].GetIntSingleValue(0);
            this.Phone_RetryCount_Maximum = m_INIStore[c_Phone_RetryCount_Maximum].GetIntSingleValue(10);
            this.Phone_RetryIntervalMinutes_Minimum = m_INIStore[c_Phone_RetryIntervalMinutes_Minimum].GetIntSingleValue(0);
            this.Phone_RetryIntervalMinutes_Maximum = m_INIStore[c_Phone_RetryIntervalMinutes_Maximum].GetIntSingleValue(15);


            // The notification maximum defaults to 20, and phone incidents are kept for 60 days.
            this.Phone_Notification_Maximum = m_INIStore[c_Phone_Notification_Maximum].GetIntSingleValue(20);
            this.Phone_IncidentHoldingTimeDays = m_INIStore[c_Phone_IncidentHoldingTimeDays].GetIntSingleValue(60);
            // Status wait defaults rise by stage: 120 seconds queued, 240 ringing and 300 in
            // progress.
            this.Phone_StatusTimeoutSeconds_Queued = m_INIStore[c_Phone_StatusTimeoutSeconds_Queued].GetIntSingleValue(120);
            this.Phone_StatusTimeoutSeconds_Ringing = m_INIStore[c_Phone_StatusTimeoutSeconds_Ringing].GetIntSingleValue(240);
            this.Phone_StatusTimeoutSeconds_InProgress = m_INIStore[c_Phone_StatusTimeoutSeconds_InProgress].GetIntSingleValue(300);

            // Each list is read from its primary keyword, with a second keyword used as a fallback
            // when the first has no entries.
            this.AllowedCountryCodes_Japan = doGetCounteryCodes(c_AllowedCountryCodes_Japan, "AllowdCountryCodes_Japan");
            this.AllowedCountryCodes_Other = doGetCounteryCodes(c_AllowedCountryCodes_Other, "AllowdCountryCodes_Other");
            this.NotAllowedCountryCodes = doGetCounteryCodes(c_NotAllowedCountryCodes, "NotAllowdCountryCodes");

        }


        /// <summary>
        /// Builds the "+" prefixes that CheckPhoneNumber matches, taking them from a multi-valued
        /// store entry.
        /// </summary>
        private string[] doGetCounteryCodes(string inKeyword, string inKeywordSub)
        {
            // The primary keyword wins whenever it has at least one value. The fallback keyword is
            // read only when the primary has none, and the two lists are never merged.
            string[] LtStrings = m_INIStore[inKeyword].Params;
            if (LtStrings.Length == 0)
            {
                LtStrings = m_INIStore[inKeywordSub].Params;
            }

            List<string> LtList = new List<string>();

            foreach (string LtCodeString in LtStrings)
            {
                // Each value is parsed as CSV and only its first field is kept, so an entry such
                // as "33,note" yields "+33".
                CSV LtCSV = new CSV(LtCodeString, CSV.StringStyle.Plain);
                // Values whose CSV parse yields no items are skipped. A bare "+" prefix would
                // match every number that begins with a plus sign.
                if (LtCSV.Items.Length != 0)
                {
                    // The store holds codes without the plus sign and it is added here, so phone
                    // numbers must carry a leading "+" to match any prefix.
                    LtList.Add("+" + LtCSV[0]);
                }
            }

            // The result is empty when neither keyword supplies a usable value, and then every
            // lookup against this list fails.
            return LtList.ToArray();
        }

        /// <summary>
        /// 電話番号の考え方
        /// </summary>
        public enum PhoneCheckResultCode_Price
        {
            /// <summary>
            /// 日本
            /// </summary>
            Japan = 100,
            /// <summary>
            /// それ以外
            /// </summary>
            Other = 200,

            /// <summary>
            /// エラー
            /// </summary>
            Error = 900,

        }

        /// <summary>
        /// 国番号と合致するか判定する
        /// </summary>
        /// <param name="inPhoneNumber">電話番号</param>
        /// <returns>判定結果</returns>
        public PhoneCheckResultCode_Price CheckPhoneNumber(string inPhoneNumber)
        {
            // The deny list is checked first, so a number that matches both a deny prefix and an
            // allow prefix is an Error. Example: with NotAllowedCountryCodes ["+33"] and
            // AllowedCountryCodes_Other ["+3"], "+33123" returns Error.
            if (doContainsCountryCodes(this.NotAllowedCountryCodes, inPhoneNumber))
            {
                return PhoneCheckResultCode_Price.Error;
            }
            // The Other list is checked before the Japan list, so a number that matches prefixes
            // in both is priced as Other.
            if (doContainsCountryCodes(this.AllowedCountryCodes_Other, inPhoneNumber))
            {
                return PhoneCheckResultCode_Price.Other;
            }
            if (doContainsCountryCodes(this.AllowedCountryCodes_Japan, inPhoneNumber))
            {
                return PhoneCheckResultCode_Price.Japan;
            }
            // A number that matches no allow prefix, including one without a leading plus sign, is
            // an Error.
            return PhoneCheckResultCode_Price.Error;
        }

        private bool doContainsCountryCodes(string[] inCountryCodes, string inPhoneNumber)
        {
            foreach (string LtCountryCode in inCountryCodes)
            {
                // Prefix match with String.StartsWith(string), which is culture-sensitive. A null
                // phone number throws NullReferenceException as soon as the list has an entry,
                // while an empty list returns false without touching the number.
                if (inPhoneNumber.StartsWith(LtCountryCode))
                {
                    return true;
                }
            }
            return false;
        }





        /// <summary>
        /// Reads a single-line string and applies INIResource.ReplaceResourceString to the result,
        /// whether that result came from the store or from inDefault.
        /// </summary>
        private string doGetStringSingleValue(string inKeyword, string inDefault)
        {
            return INIResource.ReplaceResourceString(m_INIStore[inKeyword].GetStringSingleValue(inDefault));
        }

        /// <summary>
        /// The multi-line counterpart, using GetStringMultiLineValue followed by the same
        /// replacement step.
        /// </summary>
        private string doGetStringMultiLineValue(string inKeyword, string inDefault)
        {
            return INIResource.ReplaceResourceString(m_INIStore[inKeyword].GetStringMultiLineValue(inDefault));
        }
        #endregion

        #region 電話の運用定義


        #region 自動CSV作成設定
        private const string c_AutomaticPhoneMail_Enable = "AutomaticPhoneMail_Enable";
        private const string c_AutomaticPhoneMail_From = "AutomaticPhoneMail_From";
        private const string c_AutomaticPhoneMail_Tos = "AutomaticPhoneMail_Tos";
        private const string c_AutomaticPhoneMail_CCs = "AutomaticPhoneMail_CCs";
        private const string c_AutomaticPhoneMail_BCCs = "AutomaticPhoneMail_BCCs";
        private const string c_AutomaticPhoneMail_AttachFileName = "AutomaticPhoneMail_AttachFileName";

        /// <summary>
        /// 自動CSV作成メールの使用可能フラグを保持
        /// </summary>
        public bool AutomaticPhoneMail_Enable
        {
            get;
            private set;
        }

        /// <summary>
        /// 自動CSV作成メールの送信元を保持
        /// </summary>
        public string AutomaticPhoneMail_From
        {
            get;
            private set;
        }

        /// <summary>
        /// 自動CSV作成メールの送信先を保持
        /// </summary>
        public string[] AutomaticPhoneMail_Tos
        {
            get;
            private set;
        }

        /// <summary>
        /// 自動CSV作成メールの送信先（ＣＣ）を保持
        /// </summary>
        public string[] AutomaticPhoneMail_CCs
        {
            get;
            private set;
        }

        /// <summary>
        /// 自動CSV作成メールの送信先（ＢＣＣ）を保持
        /// </summary>
        public string[] AutomaticPhoneMail_BCCs
        {
            get;
            private set;
        }

        /// <summary>
        /// 自動CSV作成でのファイル名を保持
        /// </summary>
        public string AutomaticPhoneMail_AttachFileName
        {
            get;
            private set;
        }
        #endregion


        #region 手動CSV作成設定
        private const string c_ManualPhoneMail_Enable = "ManualPhoneMail_Enable";
        private const string c_ManualPhoneMail_From = "ManualPhoneMail_From";
        private const string c_ManualPhoneMail_Tos = "ManualPhoneMail_Tos";
        private const string c_ManualPhoneMail_CCs = "ManualPhoneMail_CCs";
        private const string c_ManualPhoneMail_BCCs = "ManualPhoneMail_BCCs";
        private const string c_ManualPhoneMail_AttachFileName = "ManualPhoneMail_AttachFileName";

        /// <summary>
        /// 手動CSV作成メールの使用可能フラグを保持
        /// </summary>
        public bool ManualPhoneMail_Enable
        {
            get;
            private set;
        }

        /// <summary>
        /// 手動CSV作成メールの送信元を保持
        /// </summary>
        public string ManualPhoneMail_From
        {
            get;
            private set;
        }

        /// <summary>
        /// 手動CSV作成メールの送信先を保持
        /// </summary>
        public string[] ManualPhoneMail_Tos
        {
            get;
            private set;
        }

        /// <summary>
        /// 手動CSV作成メールの送信先（ＣＣ）を保持
        /// </summary>
        public string[] ManualPhoneMail_CCs
        {
            get;
            private set;
        }

        /// <summary>
        /// 手動CSV作成メールの送信先（ＢＣＣ）を保持
        /// </summary>
        public string[] ManualPhoneMail_BCCs
        {
            get;
            private set;
        }

        /// <summary>
        /// 手動CSV作成でのファイル名を保持
        /// </summary>
        public string ManualPhoneMail_AttachFileName
        {
            get;
            private set;
        }

        #endregion
        /// <summary>
        /// Reads the automatic and manual phone-list mail settings. Both sets are disabled by
        /// default and share the same attachment file name default.
        /// </summary>
        private void doLoadManualPhone()
        {
            this.AutomaticPhoneMail_Enable = m_INIStore[c_AutomaticPhoneMail_Enable].GetBoolSingleValue(false);
            this.AutomaticPhoneMail_From = m_INIStore[c_AutomaticPhoneMail_From].GetStringSingleValue(String.Empty);
            // Recipient lists come straight from Params, with no default and no address check.
            this.AutomaticPhoneMail_Tos = m_INIStore[c_AutomaticPhoneMail_Tos].Params;
            this.AutomaticPhoneMail_CCs = m_INIStore[c_AutomaticPhoneMail_CCs].Params;
            this.AutomaticPhoneMail_BCCs = m_INIStore[c_AutomaticPhoneMail_BCCs].Params;
            this.AutomaticPhoneMail_AttachFileName = m_INIStore[c_AutomaticPhoneMail_AttachFileName].GetStringSingleValue("PhoneNumberList.csv");

            this.ManualPhoneMail_Enable = m_INIStore[c_ManualPhoneMail_Enable].GetBoolSingleValue(false);
            this.ManualPhoneMail_From = m_INIStore[c_ManualPhoneMail_From].GetStringSingleValue(String.Empty);
            this.ManualPhoneMail_Tos = m_INIStore[c_ManualPhoneMail_Tos].Params;
            this.ManualPhoneMail_CCs = m_INIStore[c_ManualPhoneMail_CCs].Params;
            this.ManualPhoneMail_BCCs = m_INIStore[c_ManualPhoneMail_BCCs].Params;
            this.ManualPhoneMail_AttachFileName = m_INIStore[c_ManualPhoneMail_AttachFileName].GetStringSingleValue("PhoneNumberList.csv");

        }

        #endregion


        #region 統計/J01T定義
        private const string c_Statistics_J01T_HoldingTimeDays = "Statistics_J01T_HoldingTimeDays";

        /// <summary>
        /// J01Tの保有保有時間を保持
        /// </summary>
        public int Statistics_J01T_HoldingTimeDays
        {
            get;
            private set;
        }
        #endregion

        #region DBクリン処理定義
        private const string c_DBClean_1stStartTimeHHMM = "DBClean_1stStartTimeHHMM";

        /// <summary>
        /// 初回のＤＢクリン処理開始時間を保持
        /// </summary>
        public string DBClean_1stStartTimeHHMM
        {
            get;
            private set;
        }

        #endregion

        #region 運用定義読込
        private void doLoadStatistics()
        {
            // The J01T holding time defaults to 11 days.
            this.Statistics_J01T_HoldingTimeDays = m_INIStore[c_Statistics_J01T_HoldingTimeDays].GetIntSingleValue(11);
        }

        private void doLoadDBClean()
        {
            // Kept as the four-character text "0015" by default; this class neither parses nor
            // validates it.
            this.DBClean_1stStartTimeHHMM = m_INIStore[c_DBClean_1stStartTimeHHMM].GetStringSingleValue("0015");
        }
        #endregion


        #region 複数所有者定義
        private const string c_MultiOwner_CacheTimeSeconds = "MultiOwner_CacheTimeSeconds";

        /// <summary>
        /// 複数所有者のキャッシュ利用時間を保持
        /// </summary>
        public int MultiOwner_CacheTimeSeconds
        {
            get;
            private set;
        }

        /// <summary>
        /// 複数所有者を読み込みを行います。
        /// </summary>
        void doLoadMultiOwner()
        {
            // The multi-owner cache time defaults to 300 seconds.
            this.MultiOwner_CacheTimeSeconds = m_INIStore[c_MultiOwner_CacheTimeSeconds].GetIntSingleValue(300);
        }


        #endregion

        #region WebHook定義

        private const string c_WebHook_RelayPoint_CloudWatch = "WebHook_RelayPoint_CloudWatch";
        private const string c_WebHook_RelayPoint_EMail = "WebHook_RelayPoint_EMail";
        private const string c_WebHook_Subject = "WebHook_Subject";

        /// <summary>
        /// CloudWatchの中継点を保持
        /// </summary>
        public string WebHook_RelayPoint_CloudWatch
        {
            get;
            private set;
        }
        /// <summary>
        /// EMailの中継点を保持
        /// </summary>
        public string WebHook_RelayPoint_EMail
        {
            get;
            private set;
        }
        /// <summary>
        /// WebHook用サブジェクトを保持
        /// </summary>
        public string WebHook_Subject
        {
            get;
            private set;
        }
        /// <summary>
        /// WEBHOOK定義を読み込みを行います。
        /// </summary>
        private void doLoadWebHook()
        {
            // The relay point defaults contain %OwnerCD% and %Token% tokens and are read without
            // INIResource.ReplaceResourceString.
            WebHook_RelayPoint_CloudWatch = m_INIStore[c_WebHook_RelayPoint_CloudWatch].GetStringSingleValue("https://api.monitor.example/hookapi/2018-05-01/Owners/%OwnerCD%/CloudWatch?token=%Token%");
            WebHook_RelayPoint_EMail = m_INIStore[c_WebHook_RelayPoint_EMail].GetStringSingleValue("%Token%@mailhook.monitor.example");
            // The subject template default uses %HookType%, %NotificationType% and other percent
            // tokens, and the text is stored unchanged.
            WebHook_Subject = m_INIStore[c_WebHook_Subject].GetStringSingleValue("【%HookType% Notification %NotificationType%】 %NotificationCD% %OwnerCD% %NodeCD% %Subject%");
        }
        #endregion

        #region Slack定義

        private const string c_Slack_Enable = "Slack_Enable";
        private const string c_Slack_fallback = "Slack_fallback";
        private const string c_Slack_color = "Slack_color";
        private const string c_Slack_pretext = "Slack_pretext";
        private const string c_Slack_author_name = "Slack_author_name";
        private const string c_Slack_author_link = "Slack_author_link";
        private const string c_Slack_author_icon = "Slack_author_icon";
        private const string c_Slack_title = "Slack_title";
        private const string c_Slack_title_link = "Slack_title_link";
        private const string c_Slack_text = "Slack_text";
        private const string c_Slack_footer = "Slack_footer";
        private const string c_Slack_footer_icon = "Slack_footer_icon";
        private const string c_Slack_ts = "Slack_ts";

        private const string c_Slack_Channel_Pattern = "Slack_Channel_Pattern";
        private const string c_Slack_UserToken_Pattern = "Slack_UserToken_Pattern";
        private const string c_Slack_BotToken_Pattern = "Slack_BotToken_Pattern";

        /// <summary>
        /// Slackの有効/無効
        /// </summary>
        public bool Slack_Enable
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackのデフォルト文字列
        /// </summary>
        public string Slack_fallback
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackの色指定
        /// </summary>
        public string Slack_color
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackのプレテキスト
        /// </summary>
        public string Slack_pretext
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackの送信者名
        /// </summary>
        public string Slack_author_name
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackの送信者URL
        /// </summary>
        public string Slack_author_link
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackの送信者アイコン
        /// </summary>
        public string Slack_author_icon
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackのタイトル
        /// </summary>
        public string Slack_title
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackのタイトルリンク
        /// </summary>
        public string Slack_title_link
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackの本文
        /// </summary>
        public string Slack_text
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackのフッター
        /// </summary>
        public string Slack_footer
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackの副アイコンのURL
        /// </summary>
        public string Slack_footer_icon
        {
            get;
            private set;
        }
        /// <summary>
        /// Slackのタイムスタンプ
        /// </summary>
        public bool Slack_ts
        {
            get;
            private set;
        }
        /// <summary>
        /// チャンネルチェック用パターン
        /// </summary>
        public string Slack_Channel_Pattern
        {
            get;
            private set;
        }
        /// <summary>
        /// ユーザートークンチェック用パターン
        /// </summary>
        public string Slack_UserToken_Pattern
        {
            get;
            private set;
        }
        /// <summary>
        /// ボットチェック用パターン
        /// </summary>
        public string Slack_BotToken_Pattern
        {
            get;
            private set;
        }


        /// <summary>
        /// Slack定義を読み込みを行います。
        /// </summary>
        private void doLoadSlack()
        {
            // Slack sending is enabled by default. The attachment fields default to literal text,
            // to tokens such as %Subject% and %Body%, or to empty strings.
            Slack_Enable = m_INIStore[c_Slack_Enable].GetBoolSingleValue(true);
            Slack_fallback = m_INIStore[c_Slack_fallback].GetStringSingleValue("App Bridge Notification Occurred");
            Slack_color = m_INIStore[c_Slack_color].GetStringSingleValue("danger");
            Slack_pretext = m_INIStore[c_Slack_pretext].GetStringSingleValue(String.Empty);
            Slack_author_name = m_INIStore[c_Slack_author_name].GetStringSingleValue("%OwnerCD% %OwnerName%");
            Slack_author_link = m_INIStore[c_Slack_author_link].GetStringSingleValue(String.Empty);
            Slack_author_icon = m_INIStore[c_Slack_author_icon].GetStringSingleValue(String.Empty);
            Slack_title = m_INIStore[c_Slack_title].GetStringSingleValue("%Subject%");
            Slack_title_link = m_INIStore[c_Slack_title_link].GetStringSingleValue("https://portal.monitor.example/");
            Slack_text = m_INIStore[c_Slack_text].GetStringSingleValue("%Body%");
            Slack_footer = m_INIStore[c_Slack_footer].GetStringSingleValue("Send by App Bridge Monitor");
            Slack_footer_icon = m_INIStore[c_Slack_footer_icon].GetStringSingleValue("https://portal.monitor.example/BCLTop/ucs.ico");
            Slack_ts = m_INIStore[c_Slack_ts].GetBoolSingleValue(true);
            // The validation patterns are stored as regular expression text. The channel default
            // accepts 1 to 50 characters.
            Slack_Channel_Pattern = m_INIStore[c_Slack_Channel_Pattern].GetStringSingleValue("^.{1,50}$");
            // The user token default requires a fixed prefix followed by four hyphen-separated
            // groups of 1 to 50 lowercase letters or digits, anchored at both ends.
            Slack_UserToken_Pattern = m_INIStore[c_Slack_UserToken_Pattern].GetStringSingleValue("^xoxp-[a-z0-9]{1,50}-[a-z0-9]{1,50}-[a-z0-9]{1,50}-[a-z0-9]{1,50}$");
            // The bot token default requires three such groups after its own prefix.
            Slack_BotToken_Pattern = m_INIStore[c_Slack_BotToken_Pattern].GetStringSingleValue("^xoxb-[a-z0-9]{1,50}-[a-z0-9]{1,50}-[a-z0-9]{1,50}$");
        }

        #endregion

        #region Teams定義

        private const string c_Teams_Enable = "Teams_Enable";
        private const string c_Teams_Pattern = "Teams_Pattern";
        private const string c_Teams_Interval_Seconds = "Teams_Interval_Seconds";
        private const string c_Teams_429_Interval_Seconds = "Teams_429_Interval_Seconds";
        private const string c_Teams_Link_Prefix = "Teams_Link_Prefix";
        private const string c_Teams_Maximum_Display_Count = "Teams_Maximum_Display_Count";
        private const string c_Teams_Title = "Teams_Title";
        private const string c_Teams_Title_Template = "Teams_Title_Template";
        private const string c_Teams_Message1 = "Teams_Message1";
        private const string c_Teams_Message2 = "Teams_Message2";


        /// <summary>
        /// Teamsの有効/無効
        /// </summary>
        public bool Teams_Enable
        {
            get;
            private set;
        }

        /// <summary>
        /// Teamsのパターン
        /// </summary>
        public string Teams_Pattern
        {
            get;
            private set;
        }

        /// <summary>
        /// Teamsの送信間隔
        /// </summary>
        public int Teams_Interval_Seconds
        {
            get;
            private set;
        }

        /// <summary>
        /// Teamsの429送信間隔
        /// </summary>
        public int Teams_429_Interval_Seconds
        {
            get;
            private set;
        }

        /// <summary>
        /// Teamsのリンクの前置き
        /// </summary>
        public string Teams_Link_Prefix
        {
            get;
            private set;
        }
        /// <summary>
        /// Teamsの通知数上限
        /// </summary>
        public int Teams_Maximum_Display_Count
        {
            get;
            private set;
        }
        /// <summary>
        /// Teamsのタイトル
        /// </summary>
        public string Teams_Title
        {
            get;
            private set;
        }

        /// <summary>
        /// Teamsのタイトルテンプレート
        /// </summary>
        public string Teams_Title_Template
        {
            get;
            private set;
        }
        /// <summary>
        /// Teamsの記事１
        /// </summary>
        public string Teams_Message1
        {
            get;
            private set;
        }
        /// <summary>
        /// Teamsの記事２
        /// </summary>
        public string Teams_Message2
        {
            get;
            private set;
        }


        /// <summary>
        /// Teams定義を読み込みを行います。
        /// </summary>
        private void doLoadTeams()
        {
            // Teams sending is enabled by default.
            this.Teams_Enable = m_INIStore[c_Teams_Enable].GetBoolSingleValue(true);
            // The default pattern is anchored only at the start and offers two alternative URL
            // forms, so any text that begins with either form matches.
            this.Teams_Pattern = m_INIStore[c_Teams_Pattern].GetStringSingleValue(@"^(https://outlook\.office\.com/webhook/|https://.*\.webhook\.office\.com/webhookb2/)");
            // The send interval defaults to 10 seconds, and the 429 interval defaults to 120
            // seconds.
            this.Teams_Interval_Seconds = m_INIStore[c_Teams_Interval_Seconds].GetIntSingleValue(10);
            this.Teams_429_Interval_Seconds = m_INIStore[c_Teams_429_Interval_Seconds].GetIntSingleValue(120);
            this.Teams_Link_Prefix = m_INIStore[c_Teams_Link_Prefix].GetStringSingleValue("https://portal.monitor.example");
            // The display count limit defaults to 10.
            this.Teams_Maximum_Display_Count = m_INIStore[c_Teams_Maximum_Display_Count].GetIntSingleValue(10);
            this.Teams_Title = m_INIStore[c_Teams_Title].GetStringSingleValue("App Bridge Notifications Summary");
            // The title template is a composite format string whose default uses indexes 0, 3, 4
            // and 1. With String.Format-style formatting, it therefore needs at least five
            // arguments.
            this.Teams_Title_Template = m_INIStore[c_Teams_Title_Template].GetStringSingleValue("{0}. [{3}]({4}){1}");
            this.Teams_Message1 = m_INIStore[c_Teams_Message1].GetStringSingleValue("複数の通知メッセージを検知したため、件名のみを表示しています");
            // The Message2 default uses the indexes 0, 1 and 2.
            this.Teams_Message2 = m_INIStore[c_Teams_Message2].GetStringSingleValue("最大示数を超過する通知メッセージを検知したため、先頭の {1} 件を表示しています{0}検知されたメッセージ数は {2} 件です");
        }
        #endregion

        #region Counter定義
        private const string c_Counter_SkipCommandCreateMessage = "Counter_SkipCommandCreateMessage";

        /// <summary>
        /// スキップメッセージ処理をカウンタに記録するかどうかを保持
        /// </summary>
        public bool Counter_SkipCommandCreateMessage
        {
            get;
            private set;
        }
        #endregion
        private void doLoadCounter()
        {
            // Recording skip-message handling on the counter is off by default.
            Counter_SkipCommandCreateMessage = m_INIStore[c_Counter_SkipCommandCreateMessage].GetBoolSingleValue(false);

        }
    }
}
