/*
 * Loads the relay service's tuning values from an INI file, with a built-in default for every
 * missing key, and writes back only the values that changed. The values cover start-up waits,
 * folders, worker threads, polling intervals, count and length limits, relay file naming and
 * feature switches. A single lazily created instance is shared through GetInstance and
 * INIInstance. Every setting follows one pattern: a key constant, a backing field filled by
 * doLoad, and an Updated flag that the setter raises when the value differs and that Save
 * consumes. WorkerThreadCount and BatchMaximumCount keep -1 in the file and have their getters
 * replace it with a computed or maximal value.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    public class INIRelaySRV
    {
        #region static

        /// <summary>
        /// Shared instance, created on the first read of INIInstance and reused after that.
        /// </summary>
        private static INIRelaySRV s_INIRelaySRV;
        public static INIRelaySRV GetInstance()
        {
            return INIRelaySRV.INIInstance;
        }
        public static INIRelaySRV INIInstance
        {
            get
            {
                // Checked without the mutex for speed, then again inside it so that a caller who
                // waited does not build and load a second instance.
                if (s_INIRelaySRV == null)
                {
                    using (new WaitMutex(typeof(INIRelaySRV).FullName + ".GetInstance", WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INIRelaySRV == null)
                        {
                            s_INIRelaySRV = new INIRelaySRV();
                        }
                    }
                }
                return s_INIRelaySRV;
            }
        }

        #endregion

        /// <summary>
        /// The default constructor looks for this name in the INISystem folder first and then
        /// through the name-only INIFile overload.
        /// </summary>
        private const string c_FileName = "UCSRelaySRV.ini";
        public static string DefaultFileName
        {
            get
            {
                return c_FileName;
            }
        }

        private INIFile m_INIFile;
        public INIFile INIFile
        {
            get
            {
                return m_INIFile;
            }
        }

        /// <summary>
        /// Key, field and change flag for a value in seconds, with a default of 90. The same trio
        /// repeats for every setting below.
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
        private Int32 m_ServiceStartWaitSeconds_Boot;
        private Boolean m_UpdatedServiceStartWaitSeconds_Boot;

        public Int32 ServiceStartWaitSeconds_Boot
        {
            get
            {
                return m_ServiceStartWaitSeconds_Boot;
            }
            set
            {
                // An equal assignment returns before the flag is raised, so Save does not rewrite
                // an unchanged key.
                if (m_ServiceStartWaitSeconds_Boot == value) return;
                m_ServiceStartWaitSeconds_Boot = value;
                m_UpdatedServiceStartWaitSeconds_Boot = true;
            }
        }

        /// <summary>
        /// Value in seconds, with a default of 0 when the key is absent.
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
        private Int32 m_ServiceStartWaitSeconds_Quick;
        private Boolean m_UpdatedServiceStartWaitSeconds_Quick;

        public Int32 ServiceStartWaitSeconds_Quick
        {
            get
            {
                return m_ServiceStartWaitSeconds_Quick;
            }
            set
            {
                if (m_ServiceStartWaitSeconds_Quick == value) return;
                m_ServiceStartWaitSeconds_Quick = value;
                m_UpdatedServiceStartWaitSeconds_Quick = true;
            }
        }

        /// <summary>
        /// Defaults to the same folder INISystem uses for its INI files.
        /// </summary>
        private const string c_OwnerFolderPath = "OwnerFolderPath";
        private String m_OwnerFolderPath;
        private Boolean m_UpdatedOwnerFolderPath;

        public string OwnerFolderPath
        {
            get
            {
                return m_OwnerFolderPath;
            }
            set
            {
                if (m_OwnerFolderPath == value) return;
                m_OwnerFolderPath = value;
                m_UpdatedOwnerFolderPath = true;
            }
        }

        /// <summary>
        /// Holds -1 unless the file or a setter gives an explicit count. -1 means the count is
        /// computed on each read.
        /// </summary>
        private const string c_WorkerThreadCount = "WorkerThreadCount";
        private Int32 m_WorkerThreadCount;
        private Boolean m_UpdatedWorkerThreadCount;

        public Int32 WorkerThreadCount
        {
            get
            {
                // The -1 marker is resolved on every read, not cached, so the result follows the
                // current owner settings and processor count. Writing back the value the getter
                // returned pins it: if -1 is stored and the getter returns 10, setting 10 raises
                // the flag and Save writes 10.
                if (m_WorkerThreadCount == -1)
                {
                    return doGetDefaultWorkerThreadCount();
                }
                return m_WorkerThreadCount;
            }
            set
            {
                // Compares against the raw stored value, not the computed one. Assigning -1
                // restores automatic sizing.
                if (m_WorkerThreadCount == value) return;
                m_WorkerThreadCount = value;
                m_UpdatedWorkerThreadCount = true;
            }
        }

        /// <summary>
        /// Reads the INIRelayENV shared instance, so the first call here can also load that
        /// settings file.
        /// </summary>
        private Int32 doGetDefaultWorkerThreadCount()
        {
            // For the ABM owner, the count is two threads per processor, capped at 10. Four
            // processors give 8, five give exactly 10, and six or more take the first branch and
            // return 10.
            if (INIRelayENV.GetInstance().IsABM)
            {
                if (Environment.ProcessorCount > 5)
                {
                    return 10;
                }
                else
                {
                    return Environment.ProcessorCount * 2;
                }
            }
            else
            {
                // For any other owner, the count is one thread, or two when more than one owner
                // setting is found.
                if (INIOwnerSetting.GetINIOwnerSettings().Length > 1)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Value in milliseconds, with a default of 1000.
        /// </summary>
        private const string c_WorkerThreadIntervalMilliSeconds = "WorkerThreadIntervalMilliSeconds";
        private Int32 m_WorkerThreadIntervalMilliSeconds;
        private Boolean m_UpdatedWorkerThreadIntervalMilliSeconds;

        public Int32 WorkerThreadIntervalMilliSeconds
        {
            get
            {
                return m_WorkerThreadIntervalMilliSeconds;
            }
            set
            {
                if (m_WorkerThreadIntervalMilliSeconds == value) return;
                m_WorkerThreadIntervalMilliSeconds = value;
                m_UpdatedWorkerThreadIntervalMilliSeconds = true;
            }
        }

        /// <summary>
        /// Value in milliseconds. Its default comes from
        /// doGetDefaultCheckEnqneueueInternalMilliSeconds, which returns 30000, that is 30 seconds.
        /// </summary>
        private const string c_CheckEnqueueIntervalMilliSeconds = "CheckEnqueueIntervalMilliSeconds";
        private Int32 m_CheckEnqueueIntervalMilliSeconds;
        private Boolean m_UpdatedCheckEnqueueIntervalMilliSeconds;

        public Int32 CheckEnqueueIntervalMilliSeconds
        {
            get
            {
                return m_CheckEnqueueIntervalMilliSeconds;
            }
            set
            {
                if (m_CheckEnqueueIntervalMilliSeconds == value) return;
                m_CheckEnqueueIntervalMilliSeconds = value;
                m_UpdatedCheckEnqueueIntervalMilliSeconds = true;
            }
        }

        /// <summary>
        /// Value in minutes, with a default of 240.
        /// </summary>
        private const string c_LastIntervalMaximumMinutes = "LastIntervalMaximumMinutes";
        private Int32 m_LastIntervalMaximumMinutes;
        private Boolean m_UpdatedLastIntervalMaximumMinutes;

        public Int32 LastIntervalMaximumMinutes
        {
            get
            {
                return m_LastIntervalMaximumMinutes;
            }
            set
            {
                if (m_LastIntervalMaximumMinutes == value) return;
                m_LastIntervalMaximumMinutes = value;
                m_UpdatedLastIntervalMaximumMinutes = true;
            }
        }

        /// <summary>
        /// Count with a default of 100.
        /// </summary>
        private const string c_GetMaximumCount = "GetMaximumCount";
        private Int32 m_GetMaximumCount;
        private Boolean m_UpdatedGetMaximumCount;

        public Int32 GetMaximumCount
        {
            get
            {
                return m_GetMaximumCount;
            }
            set
            {
                if (m_GetMaximumCount == value) return;
                m_GetMaximumCount = value;
                m_UpdatedGetMaximumCount = true;
            }
        }

        /// <summary>
        /// A stored -1 stands for no limit. The default is 500, which is kept as is.
        /// </summary>
        private const string c_BatchMaximumCount = "BatchMaximumCount";
        private Int32 m_BatchMaximumCount;
        private Boolean m_UpdatedBatchMaximumCount;

        public Int32 BatchMaximumCount
        {
            get
            {
                // The -1 marker reads as Int32.MaxValue, so callers can compare counts against it
                // without a special case.
                if (m_BatchMaximumCount == -1) return Int32.MaxValue;
                return m_BatchMaximumCount;
            }
            set
            {
                Int32 tValue = value;

                // This is the reverse mapping, so "no limit" persists as -1 in the file. Assigning
                // -1 directly also reads back as Int32.MaxValue.
                if (tValue == Int32.MaxValue) tValue = -1;

                // The comparison uses the mapped value, so setting Int32.MaxValue while -1 is
                // stored changes nothing and raises no flag.
                if (m_BatchMaximumCount == tValue) return;
                m_BatchMaximumCount = tValue;
                m_UpdatedBatchMaximumCount = true;
            }
        }

        /// <summary>
        /// Length limit with a default of 1000.
        /// </summary>
        private const string c_CommandArgumentsMaximumLength = "CommandArgumentsMaximumLength";
        private Int32 m_CommandArgumentsMaximumLength;
        private Boolean m_UpdatedCommandArgumentsMaximumLength;

        public Int32 CommandArgumentsMaximumLength
        {
            get
            {
                return m_CommandArgumentsMaximumLength;
            }
            set
            {
                if (m_CommandArgumentsMaximumLength == value) return;
                m_CommandArgumentsMaximumLength = value;
                m_UpdatedCommandArgumentsMaximumLength = true;
            }
        }

        /// <summary>
        /// Length limit with a default of 100.
        /// </summary>
        private const string c_CommandExclusiveStringMaximumLength = "CommandExclusiveStringMaximumLength";
        private Int32 m_CommandExclusiveStringMaximumLength;
        private Boolean m_UpdatedCommandExclusiveStringMaximumLength;

        public Int32 CommandExclusiveStringMaximumLength
        {
            get
            {
                return m_CommandExclusiveStringMaximumLength;
            }
            set
            {
                if (m_CommandExclusiveStringMaximumLength == value) return;
                m_CommandExclusiveStringMaximumLength = value;
                m_UpdatedCommandExclusiveStringMaximumLength = true;
            }
        }

        /// <summary>
        /// Defaults to the temporary folder from UCSEnvironments.BRGEnvironments.
        /// </summary>
        private const string c_RelayFolderPath = "RelayFolderPath";
        private String m_RelayFolderPath;
        private Boolean m_UpdatedRelayFolderPath;

        public string RelayFolderPath
        {
            get
            {
                return m_RelayFolderPath;
            }
            set
            {
                if (m_RelayFolderPath == value) return;
                m_RelayFolderPath = value;
                m_UpdatedRelayFolderPath = true;
            }
        }

        /// <summary>
        /// A file name template whose %TIME% and %GUID% tokens are filled in by GetRelayFilePath.
        /// The default is RelayFile_%TIME%_%GUID%.json.
        /// </summary>
        private const string c_RelayFileName = "RelayFileName";
        private String m_RelayFileName;
        private Boolean m_UpdatedRelayFileName;

        public string RelayFileName
        {
            get
            {
                return m_RelayFileName;
            }
            set
            {
                if (m_RelayFileName == value) return;
                m_RelayFileName = value;
                m_UpdatedRelayFileName = true;
            }
        }

        public String GetRelayFilePath()
        {
            // Builds a new name on each call. %TIME% becomes the current UTC time as formatted by
            // SaveDateTimeWithMillisec, and %GUID% a fresh value from GUID.GetGUID. string.Replace
            // matches the tokens case-sensitively, so a template without them gives the same path
            // on every call.
            String tRelayFileName = this.RelayFileName.Replace("%TIME%", UTCDateTime.NowDateTime.SaveDateTimeWithMillisec);
            tRelayFileName = tRelayFileName.Replace("%GUID%", GUID.GetGUID());

            // Path.Combine returns the name alone if the name is itself a rooted path.
            return System.IO.Path.Combine(this.RelayFolderPath, tRelayFileName);
        }
        
        /// <summary>
        /// Flag with a default of true.
        /// </summary>
        private const string c_RemoveRelayFile = "RemoveRelayFile";
        private Boolean m_RemoveRelayFile;
        private Boolean m_UpdatedRemoveRelayFile;

        public Boolean RemoveRelayFile
        {
            get
            {
                return m_RemoveRelayFile;
            }
            set
            {
                if (m_RemoveRelayFile == value) return;
                m_RemoveRelayFile = value;
                m_UpdatedRemoveRelayFile = true;
            }
        }

        /// <summary>
        /// Value in minutes, with a default of 60.
        /// </summary>
        private const string c_NodeInfoRefreshIntervalMinutes = "NodeInfoRefreshIntervalMinutes";
        private Int32 m_NodeInfoRefreshIntervalMinutes;
        private Boolean m_UpdatedNodeInfoRefreshIntervalMinutes;

        public Int32 NodeInfoRefreshIntervalMinutes
        {
            get
            {
                return m_NodeInfoRefreshIntervalMinutes;
            }
            set
            {
                if (m_NodeInfoRefreshIntervalMinutes == value) return;
                m_NodeInfoRefreshIntervalMinutes = value;
                m_UpdatedNodeInfoRefreshIntervalMinutes = true;
            }
        }

        /// <summary>
        /// Flag with a default of true.
        /// </summary>
        private const string c_UseExceptionMessage = "UseExceptionMessage";
        private Boolean m_UseExceptionMessage;
        private Boolean m_UpdatedUseExceptionMessage;

        public Boolean UseExceptionMessage
        {
            get
            {
                return m_UseExceptionMessage;
            }
            set
            {
                if (m_UseExceptionMessage == value) return;
                m_UseExceptionMessage = value;
                m_UpdatedUseExceptionMessage = true;
            }
        }

        /// <summary>
        /// Flag with a default of false.
        /// </summary>
        private const string c_UseAPI010800 = "UseAPI010800";
        private Boolean m_UseAPI010800;
        private Boolean m_UpdatedUseAPI010800;

        public Boolean UseAPI010800
        {
            get
            {
                return m_UseAPI010800;
            }
            set
            {
                if (m_UseAPI010800 == value) return;
                m_UseAPI010800 = value;
                m_UpdatedUseAPI010800 = true;
            }
        }

        

        /// <summary>
        /// Flag with a default of false.
        /// </summary>
        private const string c_UseNotificationCheck = "UseNotificationCheck";
        private Boolean m_UseNotificationCheck;
        private Boolean m_UpdatedUseNotificationCheck;

        public Boolean UseNotificationCheck
        {
            get
            {
                return m_UseNotificationCheck;
            }
            set
            {
                if (m_UseNotificationCheck == value) return;
                m_UseNotificationCheck = value;
                m_UpdatedUseNotificationCheck = true;
            }
        }

        public INIRelaySRV()
        {
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            // If no file exists in the INISystem folder, the constructor switches to the INIFile
            // overload that takes only the file name and loads from that instead.
            if (!m_INIFile.INIAttribute.Exists)
            {
                m_INIFile = new INIFile(c_FileName, false, false);
            }
            doLoad();
        }

        private void doLoad()
        {
            // Fields are assigned directly, so loading never raises a change flag. Each call
            // passes the value used when the key is missing.
            m_ServiceStartWaitSeconds_Boot = m_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(90);
            m_ServiceStartWaitSeconds_Quick = m_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue(0);
            m_OwnerFolderPath = m_INIFile[c_OwnerFolderPath].GetStringSingleValue(INISystem.INIFileFolderPath);
            // The -1 default keeps WorkerThreadCount automatic until an explicit count is written.
            m_WorkerThreadCount = m_INIFile[c_WorkerThreadCount].GetIntSingleValue(-1);
            m_WorkerThreadIntervalMilliSeconds = m_INIFile[c_WorkerThreadIntervalMilliSeconds].GetIntSingleValue(1000);
            m_CheckEnqueueIntervalMilliSeconds = m_INIFile[c_CheckEnqueueIntervalMilliSeconds].GetIntSingleValue(doGetDefaultCheckEnqneueueInternalMilliSeconds() );
            m_LastIntervalMaximumMinutes = m_INIFile[c_LastIntervalMaximumMinutes].GetIntSingleValue(240);
            m_GetMaximumCount = m_INIFile[c_GetMaximumCount].GetIntSingleValue(100);

            m_BatchMaximumCount = m_INIFile[c_BatchMaximumCount].GetIntSingleValue(500);

            m_CommandArgumentsMaximumLength = m_INIFile[c_CommandArgumentsMaximumLength].GetIntSingleValue(1000);
            m_CommandExclusiveStringMaximumLength = m_INIFile[c_CommandExclusiveStringMaximumLength].GetIntSingleValue(100);

            m_RelayFolderPath = m_INIFile[c_RelayFolderPath].GetStringSingleValue(UCSEnvironments.BRGEnvironments.TempFolderPath);
            m_RelayFileName = m_INIFile[c_RelayFileName].GetStringSingleValue("RelayFile_%TIME%_%GUID%.json");

            m_RemoveRelayFile = m_INIFile[c_RemoveRelayFile].GetBoolSingleValue(true);

            m_NodeInfoRefreshIntervalMinutes = m_INIFile[c_NodeInfoRefreshIntervalMinutes].GetIntSingleValue(60);
            m_UseExceptionMessage = m_INIFile[c_UseExceptionMessage].GetBoolSingleValue(true);

            m_UseAPI010800 = m_INIFile[c_UseAPI010800].GetBoolSingleValue(false);

            m_UseNotificationCheck = m_INIFile[c_UseNotificationCheck].GetBoolSingleValue(false);

            // Clears the flags so the freshly loaded object starts with no pending changes.
            doClearUpdate();
        }

        private Int32 doGetDefaultCheckEnqneueueInternalMilliSeconds()
        {
            return 30000;
        }


        /// <summary>
        /// Must reset every Updated flag. A setting left out here would keep its flag after a Save
        /// and be rewritten by every later Save.
        /// </summary>
        private void doClearUpdate()
        {
            m_UpdatedServiceStartWaitSeconds_Boot = false;
            m_UpdatedServiceStartWaitSeconds_Quick = false;

            m_UpdatedOwnerFolderPath = false;
            m_UpdatedWorkerThreadCount = false;
            m_UpdatedWorkerThreadIntervalMilliSeconds = false;
            m_UpdatedCheckEnqueueIntervalMilliSeconds = false;
            m_UpdatedLastIntervalMaximumMinutes = false;
            m_UpdatedGetMaximumCount = false;
            m_UpdatedBatchMaximumCount = false;

            m_UpdatedCommandArgumentsMaximumLength = false;
            m_UpdatedCommandExclusiveStringMaximumLength = false;

            m_UpdatedRelayFolderPath = false;
            m_UpdatedRelayFileName = false;
            m_UpdatedRemoveRelayFile = false;

            m_UpdatedNodeInfoRefreshIntervalMinutes = false;
            m_UpdatedUseExceptionMessage = false;

            m_UpdatedUseAPI010800 = false;

            m_UpdatedUseNotificationCheck = false;
        }

        /// <summary>
        /// Writes each changed key through the INIFile indexer, then saves the file and clears the
        /// flags. If the file save throws, the flags stay set and the next Save retries the same
        /// keys.
        /// </summary>
        public void Save()
        {
            if (m_UpdatedServiceStartWaitSeconds_Boot)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(m_ServiceStartWaitSeconds_Boot);
            }

            if (m_UpdatedServiceStartWaitSeconds_Quick)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(m_ServiceStartWaitSeconds_Quick);
            }

            if (m_UpdatedOwnerFolderPath)
            {
                m_INIFile[c_OwnerFolderPath].SetStringSingleValue(m_OwnerFolderPath);
            }

            if (m_UpdatedWorkerThreadCount)
            {
                // Writes the raw field, so an automatic count stays -1 in the file rather than
                // becoming the computed number.
                m_INIFile[c_WorkerThreadCount].SetIntSingleValue(m_WorkerThreadCount);
            }

            if (m_UpdatedWorkerThreadIntervalMilliSeconds)
            {
                m_INIFile[c_WorkerThreadIntervalMilliSeconds].SetIntSingleValue(m_WorkerThreadIntervalMilliSeconds);
            }

            if (m_UpdatedCheckEnqueueIntervalMilliSeconds)
            {
                m_INIFile[c_CheckEnqueueIntervalMilliSeconds].SetIntSingleValue(m_CheckEnqueueIntervalMilliSeconds);
            }

            if (m_UpdatedLastIntervalMaximumMinutes)
            {
                m_INIFile[c_LastIntervalMaximumMinutes].SetIntSingleValue(m_LastIntervalMaximumMinutes);
            }

            if (m_UpdatedGetMaximumCount)
            {
                m_INIFile[c_GetMaximumCount].SetIntSingleValue(m_GetMaximumCount);
            }

            if (m_UpdatedBatchMaximumCount)
            {
                // Writes the stored form, so an unlimited batch size is saved as -1.
                m_INIFile[c_BatchMaximumCount].SetIntSingleValue(m_BatchMaximumCount);
            }

            if (m_UpdatedCommandArgumentsMaximumLength)
            {
                m_INIFile[c_CommandArgumentsMaximumLength].SetIntSingleValue(m_CommandArgumentsMaximumLength);
            }

            if (m_UpdatedCommandExclusiveStringMaximumLength)
            {
                m_INIFile[c_CommandExclusiveStringMaximumLength].SetIntSingleValue(m_CommandExclusiveStringMaximumLength);
            }

            if (m_UpdatedRelayFolderPath)
            {
                m_INIFile[c_RelayFolderPath].SetStringSingleValue(m_RelayFolderPath);
            }

            if (m_UpdatedRelayFileName)
            {
                m_INIFile[c_RelayFileName].SetStringSingleValue(m_RelayFileName);
            }

            if (m_UpdatedRemoveRelayFile)
            {
                m_INIFile[c_RemoveRelayFile].SetBoolSingleValue(m_RemoveRelayFile);
            }

            if (m_UpdatedNodeInfoRefreshIntervalMinutes)
            {
                m_INIFile[c_NodeInfoRefreshIntervalMinutes].SetIntSingleValue(m_NodeInfoRefreshIntervalMinutes);
            }

            if (m_UpdatedUseExceptionMessage)
            {
                m_INIFile[c_UseExceptionMessage].SetBoolSingleValue(m_UseExceptionMessage);
            }

            if (m_UpdatedUseAPI010800)
            {
                m_INIFile[c_UseAPI010800].SetBoolSingleValue(m_UseAPI010800);
            }

            if (m_UpdatedUseNotificationCheck)
            {
                m_INIFile[c_UseNotificationCheck].SetBoolSingleValue(m_UseNotificationCheck);
            }


            m_INIFile.Save(UCSEnvironments.SystemCD);
            doClearUpdate();
        }
    }
}
