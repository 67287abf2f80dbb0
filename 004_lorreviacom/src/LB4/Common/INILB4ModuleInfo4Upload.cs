/*
 * Reads and validates the upload-specific keys of a module's INI file on top of the settings
 * loaded by the base class, reporting each bad value through ThrowError with its key name. Load
 * handles its own keys first, then calls base.Load(), then turns the base class's raw environment
 * variables and accepted return codes into typed arrays. ModuleInfoType is set last, since its
 * default depends on OwnerCD and on whether the edition number was the @UCSVersion placeholder.
 * SaveAs writes the resolved placeholder values back into the INI data before saving.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.LB4.Json;

namespace lorrevia.com.LB4.Common
{
    public class INILB4ModuleInfo4Upload : INILB4ModuleInfo4User
    {
        private const string c_ModuleInfoType = "ModuleInfoType";
        private ModuleInfoTypeCode m_ModuleInfoType;

        private const string c_ModuleEditionDate = "ModuleEditionDate";
        private string m_ModuleEditionDate;

        private bool m_UpdatedModuleEditionNumber;
        private const string c_ModuleEditionNumber = "ModuleEditionNumber";
        private int? m_ModuleEditionNumber;

        private const string c_StandardOutputEncoding = "StandardOutputEncoding";
        private JsonConsoleEncodingCode m_StandardOutputEncoding;

        private const string c_StandardErrorOutputEncoding = "StandardErrorOutputEncoding";
        private JsonConsoleEncodingCode m_StandardErrorOutputEncoding;

        private const string c_SkipDataDecode = "SkipDataDecode";
        private bool m_SkipDataDecode;

        private const string c_SkipDataEncode = "SkipDataEncode";
        private bool m_SkipDataEncode;

        private const string c_ModuleURL = "ModuleURL";
        private string m_ModuleURL;

        public ModuleInfoTypeCode ModuleInfoType
        {
            get { return m_ModuleInfoType; }
        }

        public string ModuleEditionDate
        {
            get { return m_ModuleEditionDate; }
        }

        public string ModuleEditionNumberString
        {
            get;
            private set;
        }

        public int? ModuleEditionNumber
        {
            get { return m_ModuleEditionNumber; }
        }

        public JsonConsoleEncodingCode StandardOutputEncoding
        {
            get { return m_StandardOutputEncoding; }
        }

        public JsonConsoleEncodingCode StandardErrorOutputEncoding
        {
            get { return m_StandardErrorOutputEncoding; }
        }

        public bool SkipDataDecode
        {
            get { return m_SkipDataDecode; }
        }

        public bool SkipDataEncode
        {
            get { return m_SkipDataEncode; }
        }

        public string ModuleURL
        {
            get { return m_ModuleURL; }
        }

        public INILB4ModuleInfo4Upload(FileInfo inModuleInfoFileInfo)
            : base(inModuleInfoFileInfo)
        {
            // Nothing
        }

        public INILB4ModuleInfo4Upload(FileInfo inModuleInfoFileInfo, string inInputFolderPath)
            : base(inModuleInfoFileInfo, inInputFolderPath)
        {
            // Nothing
        }

        /// <summary>
        /// Keys read before base.Load() belong to this class. The two calls after it read
        /// base.EnvironmentVariables and base.AcceptReturnCDs. ModuleInfoType is parsed last so
        /// that OwnerCD and m_UpdatedModuleEditionNumber are settled when its default is computed.
        /// </summary>
        protected override void Load()
        {
            // ModuleEditionDate
            m_ModuleEditionDate = INIFile[c_ModuleEditionDate].GetStringSingleValue(string.Empty);
            // An empty or missing date becomes null, which is the value the combination check
            // below tests for.
            if (string.IsNullOrEmpty(m_ModuleEditionDate))
            {
                m_ModuleEditionDate = null;
            }
            else
            {
                // A date must be exactly eight characters long and must also be accepted by
                // UTCDateTime.TryParse; either failure is reported under ModuleEditionDate.
                if (m_ModuleEditionDate.Length != 8)
                {
                    ThrowError(c_ModuleEditionDate);
                }
                UTCDateTime utcDateTime;
                if (!UTCDateTime.TryParse(m_ModuleEditionDate, out utcDateTime))
                {
                    ThrowError(c_ModuleEditionDate);
                }
            }

            // ModuleEditionNumber
            ModuleEditionNumberString = INIFile[c_ModuleEditionNumber].GetStringSingleValue(string.Empty);
            if (!string.IsNullOrEmpty(ModuleEditionNumberString))
            {
                // The placeholder is matched case-insensitively and replaced by the UCS fixed
                // version string, and that string still has to pass the numeric checks below.
                if (string.Compare(ModuleEditionNumberString, "@UCSVersion", true) == 0)
                {
                    ModuleEditionNumberString = lorrevia.com.UCS.Common.Version.VersionFixString;
                    m_ModuleEditionNumber = int.Parse(ModuleEditionNumberString);
                    m_UpdatedModuleEditionNumber = true;
                }

                // The number must parse as an int of at least 1: "3" gives 3, while "0" or "abc"
                // reports an error under ModuleEditionNumber.
                int x;
                if (!int.TryParse(ModuleEditionNumberString, out x))
                {
                    ThrowError(c_ModuleEditionNumber);
                }
                if (x < 1)
                {
                    ThrowError(c_ModuleEditionNumber);
                }
                m_ModuleEditionNumber = x;
            }

            // ModuleEditionDate かつ ModuleEditionNumber 
            if ((m_ModuleEditionDate != null) && (m_ModuleEditionNumber.HasValue == false))
            {
                // Reached when a date is given without a number; a number given without a date is
                // allowed.
                ThrowError("ModuleEditionDate ModuleEditionNumber", "Combination Error");
            }

            // StandardOutputEncoding
            m_StandardOutputEncoding = doGetJsonConsoleEncoding(c_StandardOutputEncoding, JsonConsoleEncodingCode.Default);

            // StandardErrorOutputEncoding
            m_StandardErrorOutputEncoding = doGetJsonConsoleEncoding(c_StandardErrorOutputEncoding, JsonConsoleEncodingCode.Default);

            // SkipDataDecode
            m_SkipDataDecode = GetBool(c_SkipDataDecode, false);

            // SkipDataEncode
            m_SkipDataEncode = GetBool(c_SkipDataEncode, false);

            // ModuleURL
            m_ModuleURL = INIFile[c_ModuleURL].GetStringSingleValue(string.Empty);

            // 下位クラス
            base.Load();

            // EnvironmentVariables
            doGetEnvironmentVariables();

            // AcceptReturnCDs
            doGetAcceptReturnCDs();

            // ModuleInfoType
            m_ModuleInfoType = EnumMethod.Parse<ModuleInfoTypeCode>(INIFile[c_ModuleInfoType].GetStringSingleValue(doGetDefaultModuleInfoType().ToString()));
        }

        private ModuleInfoTypeCode doGetDefaultModuleInfoType()
        {
            if (string.Compare(OwnerCD, "BridgeCommon", true) == 0)
            {
                if (m_UpdatedModuleEditionNumber)
                {
                    return ModuleInfoTypeCode.Public_UCS;
                }
                return ModuleInfoTypeCode.Public;
            }
            if (string.Compare(OwnerCD, "UCS", true) == 0)
            {
                return ModuleInfoTypeCode.UCS;
            }
            return ModuleInfoTypeCode.Other;
        }

        /// <summary>
        /// Reads the encoding as a number, not as a name. The default is passed to the INI lookup
        /// as the enum's integer text, so it goes through the same TryParse_Number call as a
        /// configured value. A value that does not parse reports an error under the given key.
        /// </summary>
        private JsonConsoleEncodingCode doGetJsonConsoleEncoding(string inKeyword, JsonConsoleEncodingCode inDefault)
        {
            INIRecord iNIRecord = INIFile[inKeyword];
            string inValue = ((int)inDefault).ToString();
            JsonConsoleEncodingCode result;
            if (!EnumMethod.TryParse_Number(iNIRecord.GetStringSingleValue(inValue), out result))
            {
                ThrowError(inKeyword);
            }
            return result;
        }

        /// <summary>
        /// Converts the base class's raw environment variable data into JsonVariable objects; a
        /// JsonCheckException becomes a ThrowError under the EnvironmentVariables key, carrying the
        /// exception's Reason.
        /// </summary>
        private void doGetEnvironmentVariables()
        {
            try
            {
                m_EnvironmentVariables = JsonVariable.GetJsonVariables(base.EnvironmentVariables);
            }
            catch (JsonCheckException ex)
            {
                ThrowError(c_EnvironmentVariables, ex.Reason.ToString());
            }
        }

        /// <summary>
        /// 環境変数情報
        /// </summary>
        private JsonVariable[] m_EnvironmentVariables;

        /// <summary>
        /// 環境変数情報
        /// </summary>
        public JsonVariable[] EnvironmentVariables
        {
            // Returns the parsed array; this property hides the base member of the same name,
            // which this class reads through base.
            get { return m_EnvironmentVariables; }
        }

        /// <summary>
        /// Code_LB4ReturnCDs.Check validates the base class's accepted return codes and fills
        /// m_AcceptReturnCDs; any result other than OK is reported with the result code's name.
        /// </summary>
        private void doGetAcceptReturnCDs()
        {
            string inErrorKeyword;
            Code_LB4ReturnCDs.CheckResultCode checkResultCode = Code_LB4ReturnCDs.Check(base.AcceptReturnCDs, out inErrorKeyword, out m_AcceptReturnCDs);
            if (checkResultCode != Code_LB4ReturnCDs.CheckResultCode.OK)
            {
                ThrowError(c_AcceptReturnCDs, checkResultCode.ToString());
            }
        }

        /// <summary>
        /// 正常となるリターンコード
        /// </summary>
        private int[] m_AcceptReturnCDs;

        /// <summary>
        /// 正常となるリターンコード
        /// </summary>
        public int[] AcceptReturnCDs
        {
            get { return m_AcceptReturnCDs; }
        }

        /// <summary>
        /// Only ModuleInfoType and ModuleEditionNumber are written here, and only after a
        /// placeholder was substituted; other keys are left untouched before the save under
        /// LB4Environments.SystemCD.
        /// </summary>
        public override void SaveAs(string inFilePath)
        {
            if (m_UpdatedModuleEditionNumber)
            {
                // 特別に、これだけはこの時点で更新を行う。
                // 4.0.0.0以降、更新を行わなかったが、実際にパッケージを作るときにSert化されるデータとMLService上で動くデータが不一致になる
                INIFile[c_ModuleInfoType].SetStringSingleValue(ModuleInfoType.ToString());
                INIFile[c_ModuleEditionNumber].SetStringSingleValue(ModuleEditionNumberString);
            }
            INIFile.SaveAs(LB4Environments.SystemCD, inFilePath);
        }
    }
}
