/*
 * Adds the module identity values (folder path, ID, code, version ID and version number) to the
 * shared environment values. It uses the same lazy pattern as the base class: each value is read
 * once from the variable named in ModuleEnvironments and then cached, and a missing or empty
 * variable throws UserException on first access rather than at construction.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// 外部モジュール情報_非パブリック
    /// </summary>
    public class PrivateModuleInfo : ModuleInfoBase 
    {
        /// <summary>
        /// モジュール用フォルダパス
        /// </summary>
        private string m_EV_LB4_ModuleFolderPath;
        /// <summary>
        /// モジュール用フォルダパス
        /// </summary>
        public string EV_LB4_ModuleFolderPath
        {
            get
            {
                if (m_EV_LB4_ModuleFolderPath == null)
                {
                    // The path is returned exactly as the variable holds it. Nothing here checks
                    // that it is absolute or that the folder exists.
                    m_EV_LB4_ModuleFolderPath = GetEV(ModuleEnvironments.EVC_LB4_ModuleFolderPath);
                }
                return m_EV_LB4_ModuleFolderPath;
            }
        }
        /// <summary>
        /// モジュールID
        /// </summary>
        private string m_EV_LB4_ModuleID;
        /// <summary>
        /// モジュールID
        /// </summary>
        public string EV_LB4_ModuleID
        {
            get
            {
                if (m_EV_LB4_ModuleID == null)
                {
                    m_EV_LB4_ModuleID = GetEV(ModuleEnvironments.EVC_LB4_ModuleID);
                }
                return m_EV_LB4_ModuleID;
            }
        }
        /// <summary>
        /// モジュールコード
        /// </summary>
        private string m_EV_LB4_ModuleCD;
        /// <summary>
        /// モジュールコード
        /// </summary>
        public string EV_LB4_ModuleCD
        {
            get
            {
                if (m_EV_LB4_ModuleCD == null)
                {
                    m_EV_LB4_ModuleCD = GetEV(ModuleEnvironments.EVC_LB4_ModuleCD);
                }
                return m_EV_LB4_ModuleCD;
            }
        }
        /// <summary>
        /// モジュールバージョンID
        /// </summary>
        private string m_EV_LB4_ModuleVersionID;
        /// <summary>
        /// モジュールバージョンID
        /// </summary>
        public string EV_LB4_ModuleVersionID
        {
            get
            {
                if (m_EV_LB4_ModuleVersionID == null)
                {
                    m_EV_LB4_ModuleVersionID = GetEV(ModuleEnvironments.EVC_LB4_ModuleVersionID);
                }
                return m_EV_LB4_ModuleVersionID;
            }
        }
        /// <summary>
        /// モジュールバージョン番号
        /// </summary>
        private string m_EV_LB4_ModuleVersionNumber;
        /// <summary>
        /// モジュールバージョン番号
        /// </summary>
        public string EV_LB4_ModuleVersionNumberg
        {
            // This property reads the variable named by EVC_LB4_ModuleVersionNumber and caches it
            // in m_EV_LB4_ModuleVersionNumber.
            get
            {
                if (m_EV_LB4_ModuleVersionNumber == null)
                {
                    // The value is kept as a string; nothing here parses or compares it.
                    m_EV_LB4_ModuleVersionNumber = GetEV(ModuleEnvironments.EVC_LB4_ModuleVersionNumber);
                }
                return m_EV_LB4_ModuleVersionNumber;
            }
        }
    }
}
