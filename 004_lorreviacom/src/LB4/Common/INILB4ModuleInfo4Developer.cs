/*
 * Reads developer-specific module settings from an INI file on top of the upload settings handled
 * by the base class, validating each value in Load and calling ThrowError on the first failure.
 * Defaults depend on whether the owner is public: a public owner defaults to RunNodeType
 * CenterNode and OpenRange ALL, and any other owner to OwnerNode and Private. Cross-checks then
 * reject CenterNode and any non-Private OpenRange for a non-public owner. They also require
 * OwnerAttributeCD to be present exactly when OpenRange is Limited. All parsed values are exposed
 * through read-only properties.
 */
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Json;

namespace lorrevia.com.LB4.Common
{
    public class INILB4ModuleInfo4Developer : INILB4ModuleInfo4Upload
    {
        private const string c_ModuleName = "ModuleName";
        private string m_ModuleName;
        public string ModuleName
        {
            get
            {
                return m_ModuleName;
            }
        }

        private const string c_Category1 = "Category1";
        private string m_Category1;
        public string Category1
        {
            get
            {
                return m_Category1;
            }
        }

        private const string c_Category2 = "Category2";
        private string m_Category2;
        public string Category2
        {
            get
            {
                return m_Category2;
            }
        }

        private const string c_AgentType = "AgentType";
        private JsonAgentTypeCode m_AgentType;
        public JsonAgentTypeCode AgentType
        {
            get
            {
                return m_AgentType;
            }
        }

        private const string c_RunNodeType = "RunNodeType";
        private JsonRunNodeTypeCode m_RunNodeType;
        public JsonRunNodeTypeCode RunNodeType
        {
            get
            {
                return m_RunNodeType;
            }
        }

        private const string c_OpenRange = "OpenRange";
        private JsonOpenRangeCode m_OpenRange;
        public JsonOpenRangeCode OpenRange
        {
            get
            {
                return m_OpenRange;
            }
        }

        private const string c_OwnerAttributeCD = "OwnerAttributeCD";
        private string m_OwnerAttributeCD;
        public string OwnerAttributeCD
        {
            get
            {
                return m_OwnerAttributeCD;
            }
        }

        private const string c_AccessKeyType = "AccessKeyType";
        private JsonAccessKeyTypeCode m_AccessKeyType;
        public JsonAccessKeyTypeCode AccessKeyType
        {
            get
            {
                return m_AccessKeyType;
            }
        }
        private const string c_DataDownload = "DataDownload";
        /// <summary>
        /// False unless the INI file sets it.
        /// </summary>
        private bool m_DataDownload;
        public bool DataDownload
        {
            get
            {
                return m_DataDownload;
            }
        }

        private const string c_DataUpload = "DataUpload";
        /// <summary>
        /// False unless the INI file sets it.
        /// </summary>
        private bool m_DataUpload;
        public bool DataUpload
        {
            get
            {
                return m_DataUpload;
            }
        }

        public INILB4ModuleInfo4Developer(FileInfo inModuleInfoFileInfo)
            : base(inModuleInfoFileInfo)
        { }
        public INILB4ModuleInfo4Developer(FileInfo inModuleInfoFileInfo, string inInputFolderPath)
            : base(inModuleInfoFileInfo, inInputFolderPath)
        { }

        /// <summary>
        /// base.Load runs first because the checks below read INIFile and IsPublicOwner from the
        /// base class. The keys are checked in order, so the first invalid one decides the error.
        /// </summary>
        protected override void Load()
        {
            base.Load();

            // A missing key yields an empty string, which must still pass Check. Check writes its
            // output value into the field through the out argument.
            if (Code_LB4ModuleName.Check(INIFile[c_ModuleName].GetStringSingleValue(string.Empty), out m_ModuleName) != Code_LB4ModuleName.CheckResultCode.OK)
            {
                ThrowError(c_ModuleName);
            }

            if (Code_LB4ModuleCategory.Check(INIFile[c_Category1].GetStringSingleValue(string.Empty), out m_Category1) != Code_LB4ModuleCategory.CheckResultCode.OK)
            {
                ThrowError(c_Category1);
            }

            if (Code_LB4ModuleCategory.Check(INIFile[c_Category2].GetStringSingleValue(string.Empty), out m_Category2) != Code_LB4ModuleCategory.CheckResultCode.OK)
            {
                ThrowError(c_Category2);
            }

            // A missing AgentType defaults to WindowsAgent; text that is not a member name of the
            // enum fails the parse and throws.
            if (!EnumMethod.TryParse<JsonAgentTypeCode>(INIFile[c_AgentType].GetStringSingleValue(JsonAgentTypeCode.WindowsAgent.ToString()), out m_AgentType))
            {
                ThrowError(c_AgentType);
            }

            // The default RunNodeType is used only when the key is absent; an explicit value still
            // goes through the owner check below.
            string paramValue;
            if (base.IsPublicOwner)
            {
                paramValue = JsonRunNodeTypeCode.CenterNode.ToString();
            }
            else
            {
                paramValue = JsonRunNodeTypeCode.OwnerNode.ToString();
            }
            if (!EnumMethod.TryParse<JsonRunNodeTypeCode>(INIFile[c_RunNodeType].GetStringSingleValue(paramValue), out m_RunNodeType))
            {
                ThrowError(c_RunNodeType);
            }

            // Example: a non-public owner whose file sets RunNodeType=CenterNode parses
            // successfully but is rejected here with "Unmatch OwnerCD".
            if (RunNodeType == JsonRunNodeTypeCode.CenterNode && !IsPublicOwner)
            {
                ThrowError(c_RunNodeType, "Unmatch OwnerCD");
            }

            if (base.IsPublicOwner)
            {
                paramValue = JsonOpenRangeCode.ALL.ToString();
            }
            else
            {
                paramValue = JsonOpenRangeCode.Private.ToString();
            }
            if (!EnumMethod.TryParse<JsonOpenRangeCode>(INIFile[c_OpenRange].GetStringSingleValue(paramValue), out m_OpenRange))
            {
                ThrowError(c_OpenRange);
            }

            // For a non-public owner, both ALL and Limited are rejected, so only Private survives.
            if(OpenRange != JsonOpenRangeCode.Private && !IsPublicOwner)
            {
                ThrowError(c_OpenRange, "Unmatch OwnerCD");
            }

            // Examples: an empty code with OpenRange Limited fails; a code with OpenRange Private
            // or ALL fails; a code with Limited passes once it is valid.
            m_OwnerAttributeCD = INIFile[c_OwnerAttributeCD].GetStringSingleValue(string.Empty);
            if(string.IsNullOrEmpty(m_OwnerAttributeCD))
            {
                if(OpenRange == JsonOpenRangeCode.Limited)
                {
                    ThrowError(c_OwnerAttributeCD, "Unmatch OpenRange");
                }
            }
            else
            {
                // The checked output overwrites the raw value in the same field.
                if (Code_OwnerAttributeCD.Check(m_OwnerAttributeCD, out m_OwnerAttributeCD) != Code_OwnerAttributeCD.CheckResultCode.OK)
                {
                    ThrowError(c_OwnerAttributeCD);
                }

                if(OpenRange != JsonOpenRangeCode.Limited)
                {
                    ThrowError(c_OwnerAttributeCD, "Unmatch OpenRange");
                }
            }

            // A missing AccessKeyType defaults to None.
            if (!EnumMethod.TryParse<JsonAccessKeyTypeCode>(INIFile[c_AccessKeyType].GetStringSingleValue(JsonAccessKeyTypeCode.None.ToString()), out m_AccessKeyType))
            {
                ThrowError(c_AccessKeyType);
            }

            m_DataDownload = INIFile[c_DataDownload].GetBoolSingleValue(false);
            m_DataUpload = INIFile[c_DataUpload].GetBoolSingleValue(false);
        }

    }
}
