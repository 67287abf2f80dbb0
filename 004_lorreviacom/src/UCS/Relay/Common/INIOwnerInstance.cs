/*
 * Keeps one owner's relay progress (last fetch time, last created message time, sequence and ID,
 * and last relay time number) in UCSRelaySRV_Instance_<OwnerCD>.ini inside INIRelaySRV's owner
 * folder. The constructor builds the file name, opens it through INIFile and loads every key with
 * a fallback default. Each setter marks its key changed only when the value differs. Save writes
 * just the changed keys, saves the whole file and resets the marks, so values set in memory reach
 * the file only when Save is called.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Relay.Common
{
    /// <summary>
    /// Ownerごとの中継状態（UCSRelaySRV_Instance_*.ini）
    /// </summary>
    public class INIOwnerInstance
    {
        #region member

        /// <summary>
        /// The file name is this prefix, then OwnerCD, then the extension. Setting files use a
        /// different prefix, so both kinds can share one folder while FileNameMask matches only
        /// instance files.
        /// </summary>
        private const string c_FileNamePrefix = "UCSRelaySRV_Instance_";
        private const string c_FileNameExtension = ".ini";

        #endregion
        #region static property

        /// <summary>
        /// ファイル名マスク
        /// </summary>
        /// <value>ファイル名マスク</value>
        public static string FileNameMask
        {
            get
            {
                // Yields "UCSRelaySRV_Instance_*.ini", a wildcard pattern that matches every
                // instance file in a folder.
                return c_FileNamePrefix + "*" + c_FileNameExtension;
            }
        }

        #endregion

        #region member

        /// <summary>
        /// Set once in the constructor and never replaced; Save writes through this same object.
        /// </summary>
        private INIFile m_INIFile = null;

        #endregion
        #region property

        /// <summary>
        /// INI情報
        /// </summary>
        /// <value>INI情報</value>
        public INIFile INIFile
        {
            get
            {
                return m_INIFile;
            }
        }

        /// <summary>
        /// OwnerCD
        /// </summary>
        /// <value>OwnerCD</value>
        public string OwnerCD { get; private set; }

        #region LastTime

        private const string c_LastTime = "LastTime";
        /// <summary>
        /// Each value is paired with a changed flag, and the flag, not a comparison with the file,
        /// decides whether Save writes the key.
        /// </summary>
        private UTCDateTime m_LastTime = null;
        private bool m_UpdatedLastTime = false;

        /// <summary>
        /// 最終取得時刻
        /// </summary>
        /// <value>最終取得時刻</value>
        public UTCDateTime LastTime
        {
            get
            {
                return m_LastTime;
            }
            set
            {
                // Compares references, not instants: assigning a different UTCDateTime object that
                // holds the same time still marks the key changed, while assigning the same object
                // again does not.
                if (!object.ReferenceEquals(m_LastTime, value))
                {
                    m_LastTime = value;
                    m_UpdatedLastTime = true;
                }
            }
        }

        #endregion
        #region LastMessageCreateTime

        private const string c_LastMessageCreateTime = "LastMessageCreateTime";
        private UTCDateTime m_LastMessageCreateTime = null;
        private bool m_UpdatedLastMessageCreateTime = false;

        /// <summary>
        /// 最後に生成したメッセージの日時
        /// </summary>
        /// <value>最後に生成したメッセージの日時</value>
        public UTCDateTime LastMessageCreateTime
        {
            get
            {
                return m_LastMessageCreateTime;
            }
            set
            {
                if (!object.ReferenceEquals(m_LastMessageCreateTime, value))
                {
                    m_LastMessageCreateTime = value;
                    m_UpdatedLastMessageCreateTime = true;
                }
            }
        }

        #endregion
        #region LastMessageCreateSequence

        private const string c_LastMessageCreateSequence = "LastMessageCreateSequence";
        /// <summary>
        /// -1 is also the fallback doLoad uses when the file has no LastMessageCreateSequence key.
        /// </summary>
        private int m_LastMessageCreateSequence = -1;
        private bool m_UpdatedLastMessageCreateSequence = false;

        /// <summary>
        /// 最後に生成したメッセージのシーケンス
        /// </summary>
        /// <value>最後に生成したメッセージのシーケンス</value>
        public int LastMessageCreateSequence
        {
            get
            {
                return m_LastMessageCreateSequence;
            }
            set
            {
                if (m_LastMessageCreateSequence != value)
                {
                    m_LastMessageCreateSequence = value;
                    m_UpdatedLastMessageCreateSequence = true;
                }
            }
        }

        #endregion
        #region LastMessageID

        private const string c_LastMessageID = "LastMessageID";
        private string m_LastMessageID = string.Empty;
        private bool m_UpdatedLastMessageID = false;

        /// <summary>
        /// 最後に生成したメッセージのID
        /// </summary>
        /// <value>最後に生成したメッセージのID</value>
        public string LastMessageID
        {
            get
            {
                return m_LastMessageID;
            }
            set
            {
                if (m_LastMessageID != value)
                {
                    m_LastMessageID = value;
                    m_UpdatedLastMessageID = true;
                }
            }
        }

        #endregion
        #region LastRelayTimeNumber

        private const string c_LastRelayTimeNumber = "LastRelayTimeNumber";
        private long m_LastRelayTimeNumber = 0;
        private bool m_UpdatedLastRelayTimeNumber = false;

        /// <summary>
        /// 最後に処理した時刻
        /// </summary>
        /// <value>最後に処理時刻</value>
        public long LastRelayTimeNumber
        {
            get
            {
                return m_LastRelayTimeNumber;
            }
            set
            {
                if (m_LastRelayTimeNumber != value)
                {
                    m_LastRelayTimeNumber = value;
                    m_UpdatedLastRelayTimeNumber = true;
                }
            }
        }

        #endregion

        #endregion
        #region constructor

        /// <summary>
        /// インスタンス生成
        /// </summary>
        /// <param name="inOwnerCD">OwnerCD</param>
        internal INIOwnerInstance(string inOwnerCD)
        {
            // The code is used as passed to build the file name; for example "A01" opens
            // UCSRelaySRV_Instance_A01.ini.
            OwnerCD = inOwnerCD;
            string fileName = c_FileNamePrefix + OwnerCD + c_FileNameExtension;

            // The folder comes from the INIRelaySRV singleton, the same OwnerFolderPath where
            // INIOwnerSetting keeps the setting files.
            INIRelaySRV instance = INIRelaySRV.GetInstance();
            m_INIFile = new INIFile(instance.OwnerFolderPath, fileName, false, false);

            doLoad();
        }

        private void doLoad()
        {
            // Each key falls back to a default when absent: JsonBase.PointTime for both times, -1
            // for the sequence, an empty ID and 0 for the relay time number.
            m_LastTime = m_INIFile[c_LastTime].GetUTCDateTimeSingleValue(JsonBase.PointTime);
            m_LastMessageCreateTime = m_INIFile[c_LastMessageCreateTime].GetUTCDateTimeSingleValue(JsonBase.PointTime);
            m_LastMessageCreateSequence = m_INIFile[c_LastMessageCreateSequence].GetIntSingleValue(-1);
            m_LastMessageID = m_INIFile[c_LastMessageID].GetStringSingleValue(string.Empty);
            m_LastRelayTimeNumber = m_INIFile[c_LastRelayTimeNumber].GetLongSingleValue(0);

            // The fields above are assigned directly, bypassing the setters, and the flags are
            // reset so a freshly loaded object counts as unchanged; a Save right after
            // construction writes no keys.
            doClearUpdate();
        }

        private void doClearUpdate()
        {
            m_UpdatedLastTime = false;
            m_UpdatedLastMessageCreateTime = false;
            m_UpdatedLastMessageCreateSequence = false;
            m_UpdatedLastMessageID = false;
            m_UpdatedLastRelayTimeNumber = false;
        }

        #endregion
        #region method

        /// <summary>
        /// 変更があった設定を保存
        /// </summary>
        public void Save()
        {
            // Only keys whose setters saw a new value are written, so keys untouched in memory
            // keep whatever the INIFile object already holds.
            if (m_UpdatedLastTime)
            {
                m_INIFile[c_LastTime].SetUTCDateTimeSingleValue(m_LastTime);
            }

            if (m_UpdatedLastMessageCreateTime)
            {
                m_INIFile[c_LastMessageCreateTime].SetUTCDateTimeSingleValue(m_LastMessageCreateTime);
            }

            if (m_UpdatedLastMessageCreateSequence)
            {
                m_INIFile[c_LastMessageCreateSequence].SetIntSingleValue(m_LastMessageCreateSequence);
            }

            if (m_UpdatedLastMessageID)
            {
                m_INIFile[c_LastMessageID].SetStringSingleValue(m_LastMessageID);
            }

            if (m_UpdatedLastRelayTimeNumber)
            {
                m_INIFile[c_LastRelayTimeNumber].SetLongSingleValue(m_LastRelayTimeNumber);
            }

            // The file is saved with UCSEnvironments.SystemCD even when no flag is set.
            m_INIFile.Save(UCSEnvironments.SystemCD);

            // Clearing the flags after saving keeps the next Save from rewriting keys that have
            // not changed since.
            doClearUpdate();
        }

        #endregion
    }
}
