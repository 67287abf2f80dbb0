/*
 * Holds the LB4 API settings read from LB4API.ini and shares them through a lazily created
 * singleton: retry counts and intervals, HTTP and S3 timeouts, S3 bandwidth limits and S3 upload
 * piece sizes. Loading gives each key a default and throws UserException when a bandwidth or piece
 * size lies outside its fixed set. Each setter raises its own flag only when the value changes.
 * Save writes just the flagged keys, saves the file and clears the flags. Refresh reloads
 * everything when the INIFile reports a refresh, discarding unsaved edits.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    public class INILB4API
    {
        //======================================================================
        //  シングルトン
        //======================================================================
        #region シングルトン

        private static INILB4API s_INIInstance = null;
        /// <summary>
        /// Name of the WaitMutex held with process range while the instance is first built; it
        /// differs from the name used by INILB4AgentENV.
        /// </summary>
        private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4API.INIInstance";
        public static INILB4API INIInstance
        {
            get
            {
                // The outer null test skips the mutex once the instance exists. The inner test,
                // run under the mutex, stops a caller that also saw null from replacing an
                // instance built while it waited. If the constructor throws, s_INIInstance stays
                // null and the next get tries again.
                if (s_INIInstance == null)
                {
                    using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INIInstance == null)
                        {
                            s_INIInstance = new INILB4API();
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

        public const string c_FileName = "LB4API.ini";     // HKLM\Software\lorrevia.com\Bridge\AppEnvironments
        /// <summary>
        /// A single INIFile object per instance, opened in
        /// LB4Environments.BRGEnvironments.INIFileFolderPath; every load, refresh and save goes
        /// through it.
        /// </summary>
        private INIFile m_INIFile = null;

        //======================================================================
        //  設定項目
        //======================================================================

        private const string c_RetryCount = "RetryCount";
        /// <summary>
        /// Each setting has a key constant, a backing field and an Updated flag. The setter raises
        /// the flag only when the value differs, and the flag stays raised if the value is later
        /// set back: 10 to 5 and back to 10 still writes 10 on Save.
        /// </summary>
        private int m_RetryCount;
        private bool m_UpdatedRetryCount = false;
        public int RetryCount
        {
            get { return m_RetryCount; }
            set
            {
                if (m_RetryCount != value)
                {
                    m_RetryCount = value;
                    m_UpdatedRetryCount = true;
                }
            }
        }

        private const string c_RetryIntervalMilliseconds = "RetryIntervalMilliseconds";
        private int m_RetryIntervalMilliseconds;
        private bool m_UpdatedRetryIntervalMilliseconds = false;
        public int RetryIntervalMilliseconds
        {
            get { return m_RetryIntervalMilliseconds; }
            set
            {
                if (m_RetryIntervalMilliseconds != value)
                {
                    m_RetryIntervalMilliseconds = value;
                    m_UpdatedRetryIntervalMilliseconds = true;
                }
            }
        }

        private const string c_HTTPTimeoutMilliseconds = "HTTPTimeoutMilliseconds";
        private int m_HTTPTimeoutMilliseconds;
        private bool m_UpdatedHTTPTimeoutMilliseconds = false;
        public int HTTPTimeoutMilliseconds
        {
            get { return m_HTTPTimeoutMilliseconds; }
            set
            {
                if (m_HTTPTimeoutMilliseconds != value)
                {
                    m_HTTPTimeoutMilliseconds = value;
                    m_UpdatedHTTPTimeoutMilliseconds = true;
                }
            }
        }

        private const string c_S3RetryCount = "S3RetryCount";
        private int m_S3RetryCount;
        private bool m_UpdatedS3RetryCount = false;
        public int S3RetryCount
        {
            get { return m_S3RetryCount; }
            set
            {
                if (m_S3RetryCount != value)
                {
                    m_S3RetryCount = value;
                    m_UpdatedS3RetryCount = true;
                }
            }
        }

        private const string c_S3RetryIntervalMilliseconds = "S3RetryIntervalMilliseconds";
        private int m_S3RetryIntervalMilliseconds;
        private bool m_UpdatedS3RetryIntervalMilliseconds = false;
        public int S3RetryIntervalMilliseconds
        {
            get { return m_S3RetryIntervalMilliseconds; }
            set
            {
                if (m_S3RetryIntervalMilliseconds != value)
                {
                    m_S3RetryIntervalMilliseconds = value;
                    m_UpdatedS3RetryIntervalMilliseconds = true;
                }
            }
        }

        private const string c_S3TimeoutMilliseconds = "S3TimeoutMilliseconds";
        private int m_S3TimeoutMilliseconds;
        private bool m_UpdatedS3TimeoutMilliseconds = false;
        public int S3TimeoutMilliseconds
        {
            get { return m_S3TimeoutMilliseconds; }
            set
            {
                if (m_S3TimeoutMilliseconds != value)
                {
                    m_S3TimeoutMilliseconds = value;
                    m_UpdatedS3TimeoutMilliseconds = true;
                }
            }
        }

        private const string c_S3UploadMaximumBandwidthMbps = "S3UploadMaximumBandwidthMbps";
        /// <summary>
        /// Validated on load against 8, 16, 32, 64, 128, 256 and 512, with a default of 128. The
        /// setter checks no range, so another value is written by Save and makes the next load
        /// throw.
        /// </summary>
        private int m_S3UploadMaximumBandwidthMbps;
        private bool m_UpdatedS3UploadMaximumBandwidthMbps = false;
        public int S3UploadMaximumBandwidthMbps
        {
            get { return m_S3UploadMaximumBandwidthMbps; }
            set
            {
                if (m_S3UploadMaximumBandwidthMbps != value)
                {
                    m_S3UploadMaximumBandwidthMbps = value;
                    m_UpdatedS3UploadMaximumBandwidthMbps = true;
                }
            }
        }

        private const string c_S3UploadPieceSizeMB_Data = "S3UploadPieceSizeMB_Data";
        /// <summary>
        /// Allowed on load: 1, 2, 4 or 8, with a default of 2.
        /// </summary>
        private int m_S3UploadPieceSizeMB_Data;
        private bool m_UpdatedS3UploadPieceSizeMB_Data = false;
        public int S3UploadPieceSizeMB_Data
        {
            get { return m_S3UploadPieceSizeMB_Data; }
            set
            {
                if (m_S3UploadPieceSizeMB_Data != value)
                {
                    m_S3UploadPieceSizeMB_Data = value;
                    m_UpdatedS3UploadPieceSizeMB_Data = true;
                }
            }
        }

        private const string c_S3UploadPieceSizeMB_Module = "S3UploadPieceSizeMB_Module";
        /// <summary>
        /// Same allowed set as the data piece size, 1, 2, 4 or 8, but the default is 1.
        /// </summary>
        private int m_S3UploadPieceSizeMB_Module;
        private bool m_UpdatedS3UploadPieceSizeMB_Module = false;
        public int S3UploadPieceSizeMB_Module
        {
            get { return m_S3UploadPieceSizeMB_Module; }
            set
            {
                if (m_S3UploadPieceSizeMB_Module != value)
                {
                    m_S3UploadPieceSizeMB_Module = value;
                    m_UpdatedS3UploadPieceSizeMB_Module = true;
                }
            }
        }

        private const string c_S3DownloadMaximumBandwidthMbps = "S3DownloadMaximumBandwidthMbps";
        /// <summary>
        /// Allowed on load: powers of two from 8 through 256, with a default of 128. Unlike the
        /// upload limit, 512 is rejected.
        /// </summary>
        private int m_S3DownloadMaximumBandwidthMbps;
        private bool m_UpdatedS3DownloadMaximumBandwidthMbps = false;
        public int S3DownloadMaximumBandwidthMbps
        {
            get { return m_S3DownloadMaximumBandwidthMbps; }
            set
            {
                if (m_S3DownloadMaximumBandwidthMbps != value)
                {
                    m_S3DownloadMaximumBandwidthMbps = value;
                    m_UpdatedS3DownloadMaximumBandwidthMbps = true;
                }
            }
        }

        //======================================================================
        //  コンストラクタ
        //======================================================================

        public INILB4API()
        {
            // The constructor is public, so besides INIInstance a caller can build a separate
            // instance with its own INIFile object and flags. Loading there can throw
            // UserException just as it does for the singleton.
            m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        /// Reads every key, falling back to a default when it is absent: RetryCount 10, intervals
        /// 1000 ms, HTTP timeout 60000 ms, S3 timeout 90000 ms. The checks read values through the
        /// property getters, which return the fields just assigned.
        /// </summary>
        private void doLoad()
        {
            m_RetryCount = m_INIFile[c_RetryCount].GetIntSingleValue(10);
            m_RetryIntervalMilliseconds = m_INIFile[c_RetryIntervalMilliseconds].GetIntSingleValue(1000);
            m_HTTPTimeoutMilliseconds = m_INIFile[c_HTTPTimeoutMilliseconds].GetIntSingleValue(60000);
            m_S3RetryCount = m_INIFile[c_S3RetryCount].GetIntSingleValue(10);
            m_S3RetryIntervalMilliseconds = m_INIFile[c_S3RetryIntervalMilliseconds].GetIntSingleValue(1000);
            m_S3TimeoutMilliseconds = m_INIFile[c_S3TimeoutMilliseconds].GetIntSingleValue(90000);
            m_S3UploadMaximumBandwidthMbps = m_INIFile[c_S3UploadMaximumBandwidthMbps].GetIntSingleValue(128);
            // Fields are assigned in order and validation throws at the first bad value. On a
            // Refresh, the keys before it already hold new values, the later ones keep their old
            // values, and the Updated flags are not cleared.
            if (this.S3UploadMaximumBandwidthMbps != 8 && this.S3UploadMaximumBandwidthMbps != 16 && this.S3UploadMaximumBandwidthMbps != 32 && this.S3UploadMaximumBandwidthMbps != 64
                    && this.S3UploadMaximumBandwidthMbps != 128 && this.S3UploadMaximumBandwidthMbps != 256 && this.S3UploadMaximumBandwidthMbps != 512)
            {
                throw new UserException("S3UploadMaximumBandwidthMbps Error : " + this.S3UploadMaximumBandwidthMbps);
            }
            m_S3UploadPieceSizeMB_Data = m_INIFile[c_S3UploadPieceSizeMB_Data].GetIntSingleValue(2);
            if (this.S3UploadPieceSizeMB_Data != 1 && this.S3UploadPieceSizeMB_Data != 2 && this.S3UploadPieceSizeMB_Data != 4 && this.S3UploadPieceSizeMB_Data != 8)
            {
                throw new UserException("S3UploadPieceSizeMB_Data Error : " + this.S3UploadPieceSizeMB_Data);
            }
            m_S3UploadPieceSizeMB_Module = m_INIFile[c_S3UploadPieceSizeMB_Module].GetIntSingleValue(1);
            if (this.S3UploadPieceSizeMB_Module != 1 && this.S3UploadPieceSizeMB_Module != 2 && this.S3UploadPieceSizeMB_Module != 4 && this.S3UploadPieceSizeMB_Module != 8)
            {
                throw new UserException("S3UploadPieceSizeMB_Module Error : " + this.S3UploadPieceSizeMB_Module);
            }
            m_S3DownloadMaximumBandwidthMbps = m_INIFile[c_S3DownloadMaximumBandwidthMbps].GetIntSingleValue(128);
            if (this.S3DownloadMaximumBandwidthMbps != 8 && this.S3DownloadMaximumBandwidthMbps != 16 && this.S3DownloadMaximumBandwidthMbps != 32 && this.S3DownloadMaximumBandwidthMbps != 64
                    && this.S3DownloadMaximumBandwidthMbps != 128 && this.S3DownloadMaximumBandwidthMbps != 256)
            {
                throw new UserException("S3DownloadMaximumBandwidthMbps Error : " + this.S3DownloadMaximumBandwidthMbps);
            }

            // Clearing comes last so that freshly loaded values count as unchanged and Save does
            // not write them back.
            doClearUpdate();
        }

        private void doClearUpdate()
        {
            m_UpdatedRetryCount = false;
            m_UpdatedRetryIntervalMilliseconds = false;
            m_UpdatedHTTPTimeoutMilliseconds = false;
            m_UpdatedS3RetryCount = false;
            m_UpdatedS3RetryIntervalMilliseconds = false;
            m_UpdatedS3TimeoutMilliseconds = false;
            m_UpdatedS3UploadMaximumBandwidthMbps = false;
            m_UpdatedS3UploadPieceSizeMB_Data = false;
            m_UpdatedS3UploadPieceSizeMB_Module = false;
            m_UpdatedS3DownloadMaximumBandwidthMbps = false;
        }

        /// <summary>
        /// When m_INIFile.Refresh returns false, nothing is reloaded and pending edits stay.
        /// Otherwise doLoad overwrites every field, including values set but not yet saved, and
        /// clears all flags.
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
        /// Writes only the flagged keys, then calls m_INIFile.Save with LB4Environments.SystemCD on
        /// every call, even when no flag is set. Clearing the flags at the end means a second Save
        /// writes no key again.
        /// </summary>
        public void Save()
        {
            if (m_UpdatedRetryCount) { m_INIFile[c_RetryCount].SetIntSingleValue(m_RetryCount); }
            if (m_UpdatedRetryIntervalMilliseconds) { m_INIFile[c_RetryIntervalMilliseconds].SetIntSingleValue(m_RetryIntervalMilliseconds); }
            if (m_UpdatedHTTPTimeoutMilliseconds) { m_INIFile[c_HTTPTimeoutMilliseconds].SetIntSingleValue(m_HTTPTimeoutMilliseconds); }
            if (m_UpdatedS3RetryCount) { m_INIFile[c_S3RetryCount].SetIntSingleValue(m_S3RetryCount); }
            if (m_UpdatedS3RetryIntervalMilliseconds) { m_INIFile[c_S3RetryIntervalMilliseconds].SetIntSingleValue(m_S3RetryIntervalMilliseconds); }
            if (m_UpdatedS3TimeoutMilliseconds) { m_INIFile[c_S3TimeoutMilliseconds].SetIntSingleValue(m_S3TimeoutMilliseconds); }
            if (m_UpdatedS3UploadMaximumBandwidthMbps) { m_INIFile[c_S3UploadMaximumBandwidthMbps].SetIntSingleValue(m_S3UploadMaximumBandwidthMbps); }
            if (m_UpdatedS3UploadPieceSizeMB_Data) { m_INIFile[c_S3UploadPieceSizeMB_Data].SetIntSingleValue(m_S3UploadPieceSizeMB_Data); }
            if (m_UpdatedS3UploadPieceSizeMB_Module) { m_INIFile[c_S3UploadPieceSizeMB_Module].SetIntSingleValue(m_S3UploadPieceSizeMB_Module); }
            if (m_UpdatedS3DownloadMaximumBandwidthMbps) { m_INIFile[c_S3DownloadMaximumBandwidthMbps].SetIntSingleValue(m_S3DownloadMaximumBandwidthMbps); }

            m_INIFile.Save(LB4Environments.SystemCD);

            doClearUpdate();
        }
    }
}
