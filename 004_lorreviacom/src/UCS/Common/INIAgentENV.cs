/*
 * Holds the agent's registration settings as static properties mirrored from UCSAgentENV.ini in
 * INISystem.INIFileFolderPath. The static constructor loads the file on first use of the class.
 * Reload reads it into a fresh INIFile and overwrites every property, which discards unsaved
 * changes. Callers change the properties directly, and Save writes all of them back into the same
 * INIFile instance before saving it with UCSEnvironments.SystemCD.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// エージェントの登録情報(オーナー、ノード、中継先など)を保持するクラス
    /// <remarks>
    /// ファイル名 : UCSAgentENV.ini (INISystem.INIFileFolderPath)
    /// </remarks>
    /// </summary>
    public class INIAgentENV
    {
        #region 設定-ファイル名

        private const string c_FileName = "UCSAgentENV.ini";
        /// <summary>
        /// This is kept between calls so that Save writes into the file object that the last Reload
        /// read.
        /// </summary>
        private static INIFile s_INIFile;

        #endregion

        #region 設定-KeyWord

        private const string c_CloudID = "CloudID";
        private const string c_CloudCD = "CloudCD";
        private const string c_OwnerID = "OwnerID";
        private const string c_OwnerCD = "OwnerCD";
        private const string c_NodeID = "NodeID";
        private const string c_AgentNodeType = "AgentNodeType";
        private const string c_AgentSalesNodeType = "AgentSalesNodeType";
        private const string c_WebServicePassword = "WebServicePassword";
        private const string c_UseIntelligence = "UseIntelligence";
        private const string c_UsePing = "UsePing";
        private const string c_UseHttp = "UseHttp";
        private const string c_UseTCPPort = "UseTCPPort";
        private const string c_UseCustomWatch = "UseCustomWatch";
        private const string c_IsUniversalOwner = "IsUniversalOwner";
        private const string c_IsMultiInstanceNode = "IsMultiInstanceNode";
        private const string c_WebGate = "WebGate";

        #endregion

        #region プロパティ

        public static string CloudID { get; set; }
        public static string CloudCD { get; set; }
        public static string OwnerID { get; set; }
        public static string OwnerCD { get; set; }
        public static string NodeID { get; set; }
        public static AgentNodeTypeCode AgentNodeType { get; set; }
        public static AgentSalesNodeTypeCode AgentSalesNodeType { get; set; }
        public static string WebServicePassword { get; set; }
        public static bool UseIntelligence { get; set; }
        public static bool UsePing { get; set; }
        public static bool UseHttp { get; set; }
        public static bool UseTCPPort { get; set; }
        public static bool UseCustomWatch { get; set; }
        public static bool IsUniversalOwner { get; set; }
        public static bool IsMultiInstanceNode { get; set; }
        /// <summary>
        /// 中継サーバー(WebGate)
        /// </summary>
        public static INIAgentENV_WebGate WebGate { get; set; }

        /// <summary>
        /// エージェントが未登録(OwnerIDが無い)か
        /// </summary>
        public static bool AgentNotInstall
        {
            // This is true for both null and an empty string. doLoad sets an empty string when the
            // key is missing, so a fresh file reads as not registered.
            get { return string.IsNullOrEmpty(OwnerID); }
        }

        #endregion

        /// <summary>
        /// ノード種別から既定の販売ノード種別を取得します。
        /// </summary>
        public static AgentSalesNodeTypeCode GetDefaultAgentSalesNodeType(AgentNodeTypeCode inAgentNodeType)
        {
            // Azure, SQLAzure, WindowsAmazon, Linux and LinuxAmazon map to their own sales types.
            // Windows and any other value fall through to the default, which is Windows.
            switch (inAgentNodeType)
            {
                case AgentNodeTypeCode.Azure: return AgentSalesNodeTypeCode.WindowsOnAzureRole;
                case AgentNodeTypeCode.SQLAzure: return AgentSalesNodeTypeCode.SQLAzure;
                case AgentNodeTypeCode.WindowsAmazon: return AgentSalesNodeTypeCode.WindowsOnAmazon;
                case AgentNodeTypeCode.Linux: return AgentSalesNodeTypeCode.Linux;
                case AgentNodeTypeCode.LinuxAmazon: return AgentSalesNodeTypeCode.LinuxOnAmazon;
                default: return AgentSalesNodeTypeCode.Windows;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        static INIAgentENV()
        {
            Reload();
        }

        /// <summary>
        /// 読込
        /// </summary>
        public static void Reload()
        {
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        /// Each key is read with a default for when it is absent: empty strings for the identifiers
        /// and the password, and false for every flag.
        /// </summary>
        private static void doLoad()
        {
            CloudID = s_INIFile[c_CloudID].GetStringSingleValue(string.Empty);
            CloudCD = s_INIFile[c_CloudCD].GetStringSingleValue(string.Empty);
            OwnerID = s_INIFile[c_OwnerID].GetStringSingleValue(string.Empty);
            OwnerCD = s_INIFile[c_OwnerCD].GetStringSingleValue(string.Empty);
            NodeID = s_INIFile[c_NodeID].GetStringSingleValue(string.Empty);
            // A missing AgentNodeType key falls back to Windows, and a stored integer is cast to
            // the enum as it stands.
            AgentNodeType = (AgentNodeTypeCode)s_INIFile[c_AgentNodeType].GetIntSingleValue((int)AgentNodeTypeCode.Windows);
            // This must follow the AgentNodeType line, because its default depends on that value.
            // For example, with AgentNodeType LinuxAmazon and no AgentSalesNodeType key, the value
            // becomes LinuxOnAmazon.
            AgentSalesNodeType = (AgentSalesNodeTypeCode)s_INIFile[c_AgentSalesNodeType].GetIntSingleValue((int)GetDefaultAgentSalesNodeType(AgentNodeType));
            WebServicePassword = s_INIFile[c_WebServicePassword].GetStringSingleValue(string.Empty);
            UseIntelligence = s_INIFile[c_UseIntelligence].GetBoolSingleValue(false);
            UsePing = s_INIFile[c_UsePing].GetBoolSingleValue(false);
            UseHttp = s_INIFile[c_UseHttp].GetBoolSingleValue(false);
            UseTCPPort = s_INIFile[c_UseTCPPort].GetBoolSingleValue(false);
            UseCustomWatch = s_INIFile[c_UseCustomWatch].GetBoolSingleValue(false);
            IsUniversalOwner = s_INIFile[c_IsUniversalOwner].GetBoolSingleValue(false);
            IsMultiInstanceNode = s_INIFile[c_IsMultiInstanceNode].GetBoolSingleValue(false);
            string wWebGate = s_INIFile[c_WebGate].GetStringSingleValue(string.Empty);
            // An empty WebGate value yields null rather than an object. Save turns null back into
            // an empty string, so the pair round-trips.
            WebGate = wWebGate.Length == 0 ? null : new INIAgentENV_WebGate(wWebGate);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public static void Save()
        {
            s_INIFile[c_CloudID].SetStringSingleValue(CloudID);
            s_INIFile[c_CloudCD].SetStringSingleValue(CloudCD);
            s_INIFile[c_OwnerID].SetStringSingleValue(OwnerID);
            s_INIFile[c_OwnerCD].SetStringSingleValue(OwnerCD);
            s_INIFile[c_NodeID].SetStringSingleValue(NodeID);
            s_INIFile[c_AgentNodeType].SetIntSingleValue((int)AgentNodeType);
            s_INIFile[c_AgentSalesNodeType].SetIntSingleValue((int)AgentSalesNodeType);
            s_INIFile[c_WebServicePassword].SetStringSingleValue(WebServicePassword);
            s_INIFile[c_UseIntelligence].SetBoolSingleValue(UseIntelligence);
            s_INIFile[c_UsePing].SetBoolSingleValue(UsePing);
            s_INIFile[c_UseHttp].SetBoolSingleValue(UseHttp);
            s_INIFile[c_UseTCPPort].SetBoolSingleValue(UseTCPPort);
            s_INIFile[c_UseCustomWatch].SetBoolSingleValue(UseCustomWatch);
            s_INIFile[c_IsUniversalOwner].SetBoolSingleValue(IsUniversalOwner);
            s_INIFile[c_IsMultiInstanceNode].SetBoolSingleValue(IsMultiInstanceNode);
            // The gate is written as the CSVString of the INIAgentENV_WebGate, the same kind of
            // string that doLoad passes to its constructor.
            s_INIFile[c_WebGate].SetStringSingleValue(WebGate == null ? string.Empty : WebGate.CSVString);

            // The Set calls above act on s_INIFile, and this call saves it, passing
            // UCSEnvironments.SystemCD.
            s_INIFile.Save(UCSEnvironments.SystemCD);
        }
    }
}
