//======================================================================
//  オリジナルから外してよいかもしれない書き方を試している
//      UCSCommon.INIAgentENV  は 単純 static
//      Bridge INI定義は、iniFileを静的変数にしないと使いづらい
//              （static で 単純なのも作らなくはないが）
//
//  演習１　シングルトンにしてみる
//  演習２　INI単項目毎もやってみる（DB読み込みに合わせたい場合）
//======================================================================

using System;
using System.Collections.Generic;
using System.IO;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// Holds the agent settings from LB4AgentENV.ini together with the agent's folder tree,
    /// reachable only through INIInstance because the constructor is private. Each setting uses a
    /// key constant, a field, an Updated flag and a property. Folder properties create their
    /// folders on first access and cache the DirectoryInfo until doClear empties the cache after
    /// each load and save.
    /// </summary>
    public class INILB4AgentENV
    {
        //======================================================================
        //  シングルトン
        //======================================================================
        #region シングルトン

        private static INILB4AgentENV s_INIInstance = null;
        /// <summary>
        /// Mutex name distinct from the one in INILB4API, held with process range around the first
        /// creation.
        /// </summary>
        private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4AgentENV.INIInstance";
        public static INILB4AgentENV INIInstance
        {
            get
            {
                // Checked once outside and once under the mutex, so concurrent first callers end
                // up with one shared instance. A throwing constructor leaves the field null for
                // the next attempt.
                if (s_INIInstance == null)
                {
                    using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INIInstance == null)
                        {
                            s_INIInstance = new INILB4AgentENV();
                        }
                    }
                }

                return (s_INIInstance);
            }
        }

        #endregion

        //======================================================================
        //  INIFile定義
        //======================================================================
        /// <summary>
        /// iniファイルのフォルダ　INIFile.NotUsingAppEnvironmentsFolderFlag で指定される以外のフォルダを使用する場合、
        /// フォルダーパスの指定により、UrfileAsyncRequestsStudio.exe　が異なるフォルダー LB4AgentENV.ini を探すようになり
        /// LB4 Desktop Agent 画面が2つ表れてしまう　その画面では LB4 Desktop Agent 画面が復元されない
        /// </summary>
        public const string c_FileName = "LB4AgentENV.ini";     // HKLM\Software\lorrevia.com\Bridge\AppEnvironments
        /// <summary>
        /// Single INIFile used by doLoad, Refresh and Save; its folder comes from
        /// LB4Environments.BRGEnvironments.INIFileFolderPath.
        /// </summary>
        private INIFile m_INIFile = null;

        //======================================================================
        //  設定項目
        //======================================================================

        //----------------------------------------------------------------------
        private const string c_LB4AgentFolderPath = "LB4AgentFolderPath";
        private string m_LB4AgentFolderPath;
        private bool m_UpdatedLB4AgentFolderPath = false;
        public string LB4AgentFolderPath
        {
            get { return m_LB4AgentFolderPath; }
            set
            {
                // Paths are compared with FileControl.CompareFolderPath rather than string
                // equality, so a value it treats as the same folder leaves the flag unset. A new
                // path does not move the cached folders until Save or a reloading Refresh clears
                // them.
                if (FileControl.CompareFolderPath(m_LB4AgentFolderPath, value) == false)
                {
                    m_LB4AgentFolderPath = value;
                    m_UpdatedLB4AgentFolderPath = true;
                }
            }
        }
        private string doGetDefaultLB4AgentFolderPath()
        {
            // Default when the key is absent: AppBridgeKicker under the common application data
            // folder, e.g. C:\ProgramData\AppBridgeKicker on a usual Windows install.
            return (Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AppBridgeKicker"));
        }

        //----------------------------------------------------------------------
        private const string c_WorkerThreadCount = "WorkerThreadCount";
        /// <summary>
        /// Defaults to four per processor, so 8 processors give 32.
        /// </summary>
        private int m_WorkerThreadCount;
        private bool m_UpdatedWorkerThreadCount = false;
        public int WorkerThreadCount
        {
            get { return (m_WorkerThreadCount); }
            set
            {
                if (m_WorkerThreadCount != value)
                {
                    m_WorkerThreadCount = value;
                    m_UpdatedWorkerThreadCount = true;
                }
            }
        }

        //----------------------------------------------------------------------
        private const string c_Tags = "Tags";
        /// <summary>
        /// Raw tag list as stored. Tags4Agent is derived from it only in doLoad, so assigning Tags
        /// leaves Tags4Agent unchanged until the next load.
        /// </summary>
        private string m_Tags;
        private bool m_UpdatedTags = false;
        public string Tags
        {
            get { return (m_Tags); }
            set
            {
                if (m_Tags != value)
                {
                    m_Tags = value;
                    m_UpdatedTags = true;
                }
            }
        }
        /// <summary>
        /// Tags shown for the agent. On a single-instance node it equals Tags; on a multi-instance
        /// node the instance host tag comes first.
        /// </summary>
        public string Tags4Agent { get; private set; }

        //----------------------------------------------------------------------
        private const string c_TaskEventLevelError = "TaskEventLevelError";
        private bool m_TaskEventLevelError;
        private bool m_UpdatedTaskEventLevelError = false;
        public bool TaskEventLevelError
        {
            get { return (m_TaskEventLevelError); }
            set
            {
                if (m_TaskEventLevelError != value)
                {
                    m_TaskEventLevelError = value;
                    m_UpdatedTaskEventLevelError = true;
                }
            }
        }

        //----------------------------------------------------------------------
        private const string c_RejectShutdownByAgent = "RejectShutdownByAgent";
        private bool m_RejectShutdownByAgent;
        private bool m_UpdatedRejectShutdownByAgent = false;
        public bool RejectShutdownByAgent
        {
            get { return (m_RejectShutdownByAgent); }
            set
            {
                if (m_RejectShutdownByAgent != value)
                {
                    m_RejectShutdownByAgent = value;
                    m_UpdatedRejectShutdownByAgent = true;
                }
            }
        }

        //----------------------------------------------------------------------
        private const string c_AllowServiceLogonAccountControl = "AllowServiceLogonAccountControl";
        private bool m_AllowServiceLogonAccountControl;
        private bool m_UpdatedAllowServiceLogonAccountControl = false;
        public bool AllowServiceLogonAccountControl
        {
            get { return (m_AllowServiceLogonAccountControl); }
            set
            {
                if (m_AllowServiceLogonAccountControl != value)
                {
                    m_AllowServiceLogonAccountControl = value;
                    m_UpdatedAllowServiceLogonAccountControl = true;
                }
            }
        }

        //----------------------------------------------------------------------
        private const string c_UseServiceLogonAccount = "UseServiceLogonAccount";
        private bool m_UseServiceLogonAccount;
        private bool m_UpdatedUseServiceLogonAccount = false;
        public bool UseServiceLogonAccount
        {
            get { return (m_UseServiceLogonAccount); }
            set
            {
                if (m_UseServiceLogonAccount != value)
                {
                    m_UseServiceLogonAccount = value;
                    m_UpdatedUseServiceLogonAccount = true;
                }
            }
        }

        private const string c_ServiceLogonAccountInfo = "ServiceLogonAccountInfo";
        /// <summary>
        /// Has no flag in this class. Its own Updated property records edits, Save writes its
        /// EncodeString, and doLoad replaces the object with one built from the stored string.
        /// </summary>
        public AccountInfo ServiceLogonAccountInfo { get; private set; }

        //----------------------------------------------------------------------
        private const string c_ProcessAccountInfos = "ProcessAccountInfos";
        /// <summary>
        /// One AccountInfo4Process per parameter of the ProcessAccountInfos key, in stored order.
        /// </summary>
        private AccountInfo4Process[] m_ProcessAccountInfos;
        private bool m_UpdatedProcessAccountInfos = false;
        public AccountInfo4Process[] ProcessAccountInfos
        {
            get { return (m_ProcessAccountInfos); }
            set
            {
                // Assignment always raises the flag, with no comparison. Editing elements of the
                // returned array in place does not raise it, so Save writes the list only after
                // the array has been assigned.
                m_ProcessAccountInfos = value;
                m_UpdatedProcessAccountInfos = true;
            }
        }

        //======================================================================
        //  環境フォルダー
        //======================================================================

        private DirectoryInfo m_LB4AgentFolderInfo = null;
        private DirectoryInfo m_HistoryFolderInfo = null;
        private DirectoryInfo m_LIBFolderInfo = null;
        private DirectoryInfo m_PoolFolderInfo = null;
        private DirectoryInfo m_Pool_RunningFolderInfo = null;
        private DirectoryInfo m_Pool_QueueFolderInfo = null;
        private DirectoryInfo m_Pool_ResultFolderInfo = null;
        private DirectoryInfo m_Pool_TrashFolderInfo = null;

        /// <summary>
        /// Built from m_LB4AgentFolderPath on first access and then cached. A missing folder is
        /// created and given FileControl.SetEveryoneFullControl2Folder; an existing folder's
        /// permissions are not touched. The inner null check under the lock stops two first callers
        /// from both building the object.
        /// </summary>
        public DirectoryInfo LB4AgentFolderInfo
        {
            get
            {
                if (m_LB4AgentFolderInfo == null)
                {
                    lock (m_LB4AgentFolderPath)
                    {
                        if (m_LB4AgentFolderInfo == null)
                        {
                            m_LB4AgentFolderInfo = new DirectoryInfo(m_LB4AgentFolderPath);
                            if (m_LB4AgentFolderInfo.Exists == false)
                            {
                                m_LB4AgentFolderInfo.Create();
                                FileControl.SetEveryoneFullControl2Folder(m_LB4AgentFolderInfo.FullName);
                            }
                        }
                    }
                }
                return (m_LB4AgentFolderInfo);
            }
        }
        /// <summary>
        /// History sits directly under the agent folder and is created by GetSubFolderInfo on first
        /// access.
        /// </summary>
        public DirectoryInfo HistoryFolderInfo
        {
            get
            {
                if (m_HistoryFolderInfo == null || m_HistoryFolderInfo == null)
                {
                    m_HistoryFolderInfo = Func_Common.GetSubFolderInfo(this.LB4AgentFolderInfo, "History");
                }
                return (m_HistoryFolderInfo);
            }
        }
        /// <summary>
        /// Reaches the agent folder through INIInstance, which is this same object, since the
        /// private constructor is called only by INIInstance.
        /// </summary>
        public DirectoryInfo LIBFolderInfo
        {
            get
            {
                if (m_LIBFolderInfo == null || m_LIBFolderInfo == null)
                {
                    m_LIBFolderInfo = Func_Common.GetSubFolderInfo(INILB4AgentENV.INIInstance.LB4AgentFolderInfo, "LIB");
                }
                return (m_LIBFolderInfo);
            }
        }
        /// <summary>
        /// Pool holds the Running, Queue, Result and Trash folders below, and reading any of them
        /// creates Pool first when it is missing.
        /// </summary>
        public DirectoryInfo PoolFolderInfo
        {
            get
            {
                if (m_PoolFolderInfo == null || m_PoolFolderInfo == null)
                {
                    m_PoolFolderInfo = Func_Common.GetSubFolderInfo(INILB4AgentENV.INIInstance.LB4AgentFolderInfo, "Pool");
                }
                return (m_PoolFolderInfo);
            }
        }
        /// <summary>
        /// Each Pool subfolder is resolved and created on its own first access, so this class never
        /// creates one nobody asks for.
        /// </summary>
        public DirectoryInfo Pool_RunningFolderInfo
        {
            get
            {
                if (m_Pool_RunningFolderInfo == null)
                {
                    m_Pool_RunningFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Running");
                }
                return (m_Pool_RunningFolderInfo);
            }
        }
        public DirectoryInfo Pool_QueueFolderInfo
        {
            get
            {
                if (m_Pool_QueueFolderInfo == null)
                {
                    m_Pool_QueueFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Queue");
                }
                return (m_Pool_QueueFolderInfo);
            }
        }
        public DirectoryInfo Pool_ResultFolderInfo
        {
            get
            {
                if (m_Pool_ResultFolderInfo == null)
                {
                    m_Pool_ResultFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Result");
                }
                return (m_Pool_ResultFolderInfo);
            }
        }
        public DirectoryInfo Pool_TrashFolderInfo
        {
            get
            {
                if (m_Pool_TrashFolderInfo == null)
                {
                    m_Pool_TrashFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Trash");
                }
                return (m_Pool_TrashFolderInfo);
            }
        }

        //======================================================================
        //  コンストラクタ
        //======================================================================

        private INILB4AgentENV()
        {
            // The file is opened and all values are loaded at construction, so any exception from
            // loading comes out of the first INIInstance access.
            m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        private void doLoad()
        {
            // Absent keys fall back to the AppBridgeKicker folder, four threads per processor,
            // empty tags, and false for the four flags.
            m_LB4AgentFolderPath = m_INIFile[c_LB4AgentFolderPath].GetStringSingleValue(doGetDefaultLB4AgentFolderPath());
            m_WorkerThreadCount = m_INIFile[c_WorkerThreadCount].GetIntSingleValue(Environment.ProcessorCount * 4);
            m_Tags = m_INIFile[c_Tags].GetStringSingleValue(string.Empty);
            m_TaskEventLevelError = m_INIFile[c_TaskEventLevelError].GetBoolSingleValue(false);
            m_RejectShutdownByAgent = m_INIFile[c_RejectShutdownByAgent].GetBoolSingleValue(false);
            m_AllowServiceLogonAccountControl = m_INIFile[c_AllowServiceLogonAccountControl].GetBoolSingleValue(false);
            m_UseServiceLogonAccount = m_INIFile[c_UseServiceLogonAccount].GetBoolSingleValue(false);
            // An empty stored string still yields an AccountInfo object, so
            // ServiceLogonAccountInfo is not null after a load.
            this.ServiceLogonAccountInfo = new AccountInfo(m_INIFile[c_ServiceLogonAccountInfo].GetStringSingleValue(string.Empty));
            List<AccountInfo4Process> aList = new List<AccountInfo4Process>();
            foreach (string param in m_INIFile[c_ProcessAccountInfos].Params)
            {
                aList.Add(new AccountInfo4Process(param));
            }
            m_ProcessAccountInfos = aList.ToArray();

            // UCS.Common.INIAgentENV decides the mode. On a multi-instance node the host tag from
            // INILB4InstanceID is put first: host tag h with Tags a,b gives h,a,b, and empty Tags
            // gives just h.
            if (UCS.Common.INIAgentENV.IsMultiInstanceNode == false)	// 新モード単体の場合・インスタンスタグ（ＨｏｓｔタグとＡｐｐ対応タグ）は対象外
            {

                this.Tags4Agent = this.Tags;
            }
            else
            {
                if (String.IsNullOrEmpty(this.Tags))
                    this.Tags4Agent = INILB4InstanceID.INIInstance.HostTag;
                else
                    this.Tags4Agent = INILB4InstanceID.INIInstance.HostTag + "," + this.Tags;
            }
            //  ↑DesktopAgentでもインスタンスタグを表示させる

            doClear();
        }

        /// <summary>
        /// Resets every Updated flag, including the one inside ServiceLogonAccountInfo, and drops
        /// the cached folders. The next access then rebuilds them from the current
        /// m_LB4AgentFolderPath. It runs after each load and each save.
        /// </summary>
        private void doClear()
        {
            m_UpdatedLB4AgentFolderPath = false;
            m_UpdatedWorkerThreadCount = false;
            m_UpdatedTags = false;
            m_UpdatedTaskEventLevelError = false;
            m_UpdatedRejectShutdownByAgent = false;
            m_UpdatedAllowServiceLogonAccountControl = false;
            m_UpdatedUseServiceLogonAccount = false;
            this.ServiceLogonAccountInfo.Updated = false;
            m_UpdatedProcessAccountInfos = false;

            m_LB4AgentFolderInfo = null;
            m_HistoryFolderInfo = null;
            m_LIBFolderInfo = null;
            m_PoolFolderInfo = null;
            m_Pool_RunningFolderInfo = null;
            m_Pool_QueueFolderInfo = null;
            m_Pool_ResultFolderInfo = null;
            m_Pool_TrashFolderInfo = null;
        }

        /// <summary>
        /// Reloads only when m_INIFile.Refresh returns true. A reload replaces unsaved edits,
        /// clears flags and folder caches, and recomputes Tags4Agent.
        /// </summary>
        public void Refresh()
        {
            if (m_INIFile.Refresh() == false)
            {
                return;
            }

            doLoad();
        }

        /// <summary>
        /// Returns true when at least one flagged item was written; a change to Tags alone gives
        /// true. m_INIFile.Save runs either way, and doClear afterwards resets flags and folder
        /// caches.
        /// </summary>
        public bool Save()
        {
            bool ret = false;

            if (m_UpdatedLB4AgentFolderPath) { m_INIFile[c_LB4AgentFolderPath].SetStringSingleValue(m_LB4AgentFolderPath); ret = true; }
            if (m_UpdatedWorkerThreadCount) { m_INIFile[c_WorkerThreadCount].SetIntSingleValue(m_WorkerThreadCount); ret = true; }
            if (m_UpdatedTags) { m_INIFile[c_Tags].SetStringSingleValue(m_Tags); ; ret = true; }
            if (m_UpdatedTaskEventLevelError) { m_INIFile[c_TaskEventLevelError].SetBoolSingleValue(m_TaskEventLevelError); ret = true; }
            if (m_UpdatedRejectShutdownByAgent) { m_INIFile[c_RejectShutdownByAgent].SetBoolSingleValue(m_RejectShutdownByAgent); ret = true; }
            if (m_UpdatedAllowServiceLogonAccountControl) { m_INIFile[c_AllowServiceLogonAccountControl].SetBoolSingleValue(m_AllowServiceLogonAccountControl); ret = true; }
            if (m_UpdatedUseServiceLogonAccount) { m_INIFile[c_UseServiceLogonAccount].SetBoolSingleValue(m_UseServiceLogonAccount); ret = true; }
            if (this.ServiceLogonAccountInfo.Updated) { m_INIFile[c_ServiceLogonAccountInfo].SetStringSingleValue(this.ServiceLogonAccountInfo.EncodeString); ret = true; }
            if (m_UpdatedProcessAccountInfos)
            {
                List<string> aList = new List<string>();
                // The setter accepts null, and a null array makes this loop throw
                // NullReferenceException.
                foreach (AccountInfo4Process info in this.ProcessAccountInfos)
                {
                    aList.Add(info.EncodeString);
                }
                // The key's parameter list is replaced as a whole, one EncodeString per entry in
                // array order.
                m_INIFile[c_ProcessAccountInfos].Params = aList.ToArray(); ret = true;
            }

            m_INIFile.Save(LB4Environments.SystemCD);

            doClear();

            return (ret);
        }
    }
}
