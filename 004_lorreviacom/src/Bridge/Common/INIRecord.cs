/*
 * Holds one keyword entry of an INI-style data set: a trimmed keyword, an ordered list of string
 * values and a list of comment lines. Typed getters read the first value (or all values) and parse
 * it, returning the caller's default or null when it is empty and throwing UserException when
 * parsing fails; typed setters format a value and replace the whole list with it. Password
 * overloads pass values through a CryptoP2 instance cached per password. SaveStrings prepares
 * values for writing, EmptyConvert undoes its empty placeholder, and ParamString and CommentString
 * convert both lists to and from a single string through BSTRX.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    public class INIRecord
    {
        #region			<< クラスメンバ変数 >>

        /// <summary>
        /// Owning data set; used here only for its INIDataName in conversion error messages.
        /// </summary>
        private INIBase         m_INIBase;
        private string			m_Keyword;              // キーワード指定値
        /// <summary>
        /// Kept in step with m_Keyword by the Keyword setter, so it always holds the trimmed
        /// keyword in lower case.
        /// </summary>
        private string          m_SearchKeyword;        // ==== 検索用キーワード
        private List<string>	m_ParamList;            // ==== 0:名称 1～:データ
        private List<string>	m_CommentList;          // ==== 0～:コメント
        /// <summary>
        /// Cached codec reused while the same password is passed in; replaced by GetCryptoP2 when
        /// the password changes.
        /// </summary>
        private CryptoP2        m_CryptoP2;
        private string          m_CryptoPassword = string.Empty;

        #endregion

        /// <summary>
        /// Placeholder that SaveStrings writes for an empty value in the middle of the list and
        /// EmptyConvert turns back into an empty string.
        /// </summary>
        private const string c_Empty = "<empty>";

        // キーワード指定値
        public string Keyword
        {
            set 
            {
                // The value must not be null, since Trim is called on it; for example "  Timeout "
                // becomes Keyword "Timeout" and SearchKeyword "timeout".
                m_Keyword = value.Trim();
                m_SearchKeyword = m_Keyword.ToLower();
            }
            get { return m_Keyword;}
        }

        // ==== 検索用キーワード
        public string SearchKeyword
        {
            get { return m_SearchKeyword;}
        }

        // 値
        public List<string> ParamList
        {
            // Stores the caller's list itself, not a copy, so later changes to that list show
            // through this record.
            set { m_ParamList = value; }
            get { return m_ParamList;}
        }

        public string[] Params
        {
            // Unlike ParamList, this copies on both set and get, so the caller's array and the
            // stored list stay independent.
            set { m_ParamList = new List<string>(value); }
            get { return m_ParamList.ToArray(); }
        }

        // 単独値
        public string SingleValue
        {
            set
            {
                // Setting replaces the whole list with one item, dropping any further values.
                m_ParamList = new List<string>();
                m_ParamList.Add(value);
            }
            get
            {
                // An empty list reads as an empty string, so callers cannot tell a missing value
                // from an empty first value.
                if (m_ParamList.Count == 0)
                {
                    return String.Empty;
                }
                return m_ParamList[0];
            }
        }

        public string this[int inIndex] 
        { 
            // Goes through ParamList, so an index outside 0..Count-1 throws from the list indexer.
            get { return ParamList[inIndex]; }
            set { ParamList[inIndex] = value; }
        }

        // コメント
        public List<string> CommentList
        {
            get { return m_CommentList; }
        }

        //==========

        public string GetStringMultiLineValue(string inDefaultValue)
        {
            // Every item, the last included, is followed by Environment.NewLine; for ["a","b"] the
            // result is "a", newline, "b", newline.
            if (m_ParamList.Count == 0)
            {
                return inDefaultValue;
            }
            StringBuilder wSB = new StringBuilder();

            foreach (string wS in m_ParamList)
            {
                wSB.Append(wS + Environment.NewLine);
            }
            return wSB.ToString();
        }

        public string GetStringSingleValue(string inDefaultValue)
        {
            // An empty first value, or no value at all, yields the caller's default.
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            return SingleValue;
        } 
        
        public string[] GetStrings(string[] inDefaultValue)
        {
            if (m_ParamList.Count == 0)
            {
                return inDefaultValue;
            }
            return ParamList.ToArray();
        }

        public bool GetBoolSingleValue(bool inDefaultValue)
        {
            // A non-empty value that bool.TryParse rejects throws UserException naming the data
            // set and keyword, so only the empty case falls back to the default.
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            bool wV;
            if (!bool.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}",m_INIBase.INIDataName,m_Keyword));
            }
            return wV;
        }

        public bool? GetBoolSingleValue_Nullable()
        {
            // Same parsing as GetBoolSingleValue, but an empty value gives null instead of a
            // default, matching what SetBoolSingleValue_Nullable(null) writes.
            if (SingleValue.Length == 0)
            {
                return null;
            }
            bool wV;
            if (!bool.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }
        
        public int GetIntSingleValue(int inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            int wV;
            if (!int.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public int? GetIntSingleValue_Nullable()
        {
            if (SingleValue.Length == 0)
            {
                return null;
            }
            int wV;
            if (!int.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public long GetLongSingleValue(long inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            long wV;
            if (!long.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public long? GetLongSingleValue_Nullable()
        {
            if (SingleValue.Length == 0)
            {
                return null;
            }
            long wV;
            if (!long.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public float GetFloatSingleValue(float inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            float wV;
            // float.TryParse without a culture uses the current culture, as does the setter's
            // ToString, so stored text reads back under the same culture settings.
            if (!float.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public float? GetFloatSingleValue_Nullable()
        {
            if (SingleValue.Length == 0)
            {
                return null;
            }
            float wV;
            if (!float.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public double GetDoubleSingleValue(double inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            double wV;
            if (!double.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public double? GetDoubleSingleValue_Nullable()
        {
            if (SingleValue.Length == 0)
            {
                return null;
            }
            double wV;
            if (!double.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }

        public UTCDateTime GetUTCDateTimeSingleValue(UTCDateTime inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            UTCDateTime wV;
            // UTCDateTime.TryParse is expected to accept the SaveDateTimeWithMillisec text that
            // SetUTCDateTimeSingleValue writes.
            if (!UTCDateTime.TryParse(SingleValue, out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }
        
        //----------

        // Set
        public void SetStringMultiLineValue(string inValue)
        {
            // Splitting keeps empty parts, so reading "a", newline, "b", newline back in gives
            // ["a","b",""]; SaveStrings later drops that trailing empty item.
            string[] wSs = inValue.Split(new string[] {Environment.NewLine },StringSplitOptions.None);
            m_ParamList = new List<string>(wSs);
        }
        public void SetStringSingleValue(string inValue)
        {
            SingleValue = inValue;
        }
        public void SetStrings(string[] inValue)
        {
            m_ParamList = new List<string>(inValue);
        }
       
        public void SetBoolSingleValue(bool inValue)
        {
            SingleValue = inValue.ToString();
        }
        public void SetBoolSingleValue_Nullable(bool? inValue)
        {
            if (inValue == null)
            {
                // Writing an empty string makes the matching getters return their default or null,
                // so null round-trips.
                SingleValue = String.Empty;
                return;
            }
            SingleValue = inValue.ToString();
        }
        
        public void SetIntSingleValue(int inValue)
        {
            SingleValue = inValue.ToString();
        }
        public void SetIntSingleValue_Nullable(int? inValue)
        {
            if (inValue == null)
            {
                SingleValue = String.Empty;
                return;
            }
            SingleValue = inValue.ToString();
        }

        public void SetLongSingleValue(long inValue)
        {
            SingleValue = inValue.ToString();
        }
        public void SetLongSingleValue_Nullable(long? inValue)
        {
            if (inValue == null)
            {
                SingleValue = String.Empty;
                return;
            }
            SingleValue = inValue.ToString();
        }
        
        public void SetFloatSingleValue(float inValue)
        {
            SingleValue = inValue.ToString();
        }
        public void SetFloatSingleValue_Nullable(float? inValue)
        {
            if (inValue == null)
            {
                SingleValue = String.Empty;
                return;
            }
            SingleValue = inValue.ToString();
        }
        
        public void SetDoubleSingleValue(double inValue)
        {
            SingleValue = inValue.ToString();
        }
        public void SetDoubleSingleValue_Nullable(double? inValue)
        {
            if (inValue == null)
            {
                SingleValue = String.Empty;
                return;
            }
            SingleValue = inValue.ToString();
        }

        public void SetUTCDateTimeSingleValue(UTCDateTime inValue)
        {
            // Stored as the SaveDateTimeWithMillisec text, the form GetUTCDateTimeSingleValue
            // parses back.
            SingleValue = inValue.SaveDateTimeWithMillisec;
        }

        private CryptoP2 GetCryptoP2(string inCryptoPassword)
        {
            //パスが同じなら今のインスタンスを使用する
            if (m_CryptoP2 != null && m_CryptoPassword == inCryptoPassword)
            {
                return m_CryptoP2;
            }

            //パス違うなら作る
            m_CryptoPassword = inCryptoPassword;
            // The first call always creates an instance because m_CryptoP2 starts as null; a
            // different password replaces the cached instance and password.
            m_CryptoP2 = new CryptoP2(m_CryptoPassword);
            return m_CryptoP2;
        }

        //------------------------------
        //パスで複合して値を取得
        //------------------------------
        public string GetStringMultiLineValue(string inCryptoPassword , string inDefaultValue)
        {
            // The empty check is on the stored, encoded list; each item is decoded on its own and
            // followed by a newline, as in the plain overload.
            if (m_ParamList.Count == 0)
            {
                return inDefaultValue;
            }
            StringBuilder wSB = new StringBuilder();
            foreach (string wS in m_ParamList)
            {
                wSB.Append(GetCryptoP2(inCryptoPassword).Decode(wS) + Environment.NewLine);
            }
            return wSB.ToString();
        }
        public string GetStringSingleValue(string inCryptoPassword , string inDefaultValue)
        {
            // The emptiness test runs on the stored encoded text, before decoding, so an encoded
            // value is never treated as empty here.
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }

            return GetCryptoP2(inCryptoPassword).Decode(SingleValue);
        }
        public bool GetBoolSingleValue(string inCryptoPassword , bool inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            bool wV;
            // Decoding happens before parsing, so a wrong password shows up as a UserException for
            // a conversion error rather than a default.
            if (!bool.TryParse(GetCryptoP2(inCryptoPassword).Decode(SingleValue), out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}",m_INIBase.INIDataName,m_Keyword));
            }
            return wV;
        }
        public int GetIntSingleValue(string inCryptoPassword , int inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            int wV;
            if (!int.TryParse(GetCryptoP2(inCryptoPassword).Decode(SingleValue), out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }
        public long GetLongSingleValue(string inCryptoPassword , long inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            long wV;
            if (!long.TryParse(GetCryptoP2(inCryptoPassword).Decode(SingleValue), out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }
        public UTCDateTime GetUTCDateTimeSingleValue(string inCryptoPassword, UTCDateTime inDefaultValue)
        {
            if (SingleValue.Length == 0)
            {
                return inDefaultValue;
            }
            UTCDateTime wV;
            if (!UTCDateTime.TryParse(GetCryptoP2(inCryptoPassword).Decode(SingleValue), out wV))
            {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return wV;
        }
        //------------------------------------

        public void SetStringMultiLineValue(string inCryptoPassword , string inValue)
        {
            // Each line is encoded on its own, so the stored list has one encoded item per line
            // and the decoding getter can rebuild the text line by line.
            string[] wSs = inValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            for(int wI = 0 ; wI < wSs.Length ; wI++)
            {
                wSs[wI] = GetCryptoP2(inCryptoPassword).Encode(wSs[wI]);
            }
            m_ParamList = new List<string>(wSs);
        }
        public void SetStringSingleValue(string inCryptoPassword , string inValue)
        {
            // Stores only the encoded text; reading it with a non-password getter returns that
            // encoded text unchanged.
            SingleValue = GetCryptoP2(inCryptoPassword).Encode(inValue);
        }  
        public void SetBoolSingleValue(string inCryptoPassword , bool inValue)
        {
            SingleValue = GetCryptoP2(inCryptoPassword).Encode(inValue.ToString());
        }
        
        public void SetIntSingleValue(string inCryptoPassword , int inValue)
        {
            SingleValue = GetCryptoP2(inCryptoPassword).Encode(inValue.ToString());
        }
        public void SetLongSingleValue(string inCryptoPassword , long inValue)
        {
            SingleValue = GetCryptoP2(inCryptoPassword).Encode(inValue.ToString());
        }

        public void SetUTCDateTimeSingleValue(string inCryptoPassword, UTCDateTime inValue)
        {
            SingleValue = GetCryptoP2(inCryptoPassword).Encode(inValue.SaveDateTimeWithMillisec);
        }


        //==============================================================
        //   初期化
        //==============================================================
        public INIRecord(INIBase inINIBase , string inKeyword)
        {
            // Public constructor for a new entry with no values or comments; both lists start
            // empty.
            m_INIBase = inINIBase;
            Keyword = inKeyword;
            m_ParamList = new List<string>();
            m_CommentList = new List<string>();
        }
        
        internal INIRecord(INIBase inINIBase, string inKeyword, string inParamString, string inCommentString)
        {
            // Loading constructor: the two strings are parsed by the ParamString and CommentString
            // setters, which also create both lists.
            m_INIBase = inINIBase;
            Keyword = inKeyword;
            ParamString = inParamString;
            CommentString = inCommentString;
        }

        //==============================================================
        //   INIファイル セーブ用処理
        //==============================================================

        // 行末の空白を除去し、空の値は<empty>に置き換える
        internal string[] SaveStrings
        {
            get
            {
                List<string> wSs = new List<string>();
                foreach (string wS in m_ParamList)
                {
                    // Trailing whitespace is removed from each value before the emptiness tests
                    // below, so a value of only spaces counts as empty.
                    wSs.Add(wS.TrimEnd());
                }
                // 空白トリム
                int wI = wSs.Count;
                while(true)
                {
                    // Scans back from the end for the last non-empty value; if none is found the
                    // record saves with no values at all.
                    if (wI == 0)
                    {
                        return new string[0];
                    }
                    wI -= 1;
                    if (wSs[wI].Length > 0)
                    {
                        break;
                    }
                }

                List<string> wNewSs = new List<string>();

                // This loop runs over the values up to and including the last non-empty one found
                // above, so empty entries in the middle are written as <empty> rather than being
                // lost or shifting later values.
                for (int wJ = 0; wJ <= wI; wJ++)
                {
                    if (wSs[wJ].Length == 0)
                    {
                        wNewSs.Add(c_Empty);
                    }
                    else
                    {
                        // For example, values "a ", "", "[x\"y]", "" and " " become "a", "<empty>"
                        // and the quoted "[x\"\"y]", with the two trailing empties dropped.
                        wNewSs.Add(EncodeData(wSs[wJ])); // 配列文字列の場合、文字列になっていないかをチェックしencode
                    }
                }
                return wNewSs.ToArray();
            }
        }

        // データエンコード. 配列文字列の場合、文字列になっていないかをチェックしencode
        private string EncodeData(string inData)
        {
            // A value shorter than two characters cannot both start with "[" and end with "]", so
            // it passes through as is.
            if (inData.Length < 2)
            {
                return inData;
            }
            if (inData.StartsWith("[") && inData.EndsWith("]"))
            {
                // A value that looks like a bracketed array is wrapped in double quotes with inner
                // quotes doubled, so "[a\"b]" is written as "\"[a\"\"b]\"" and is kept as one
                // string.
                return "\"" + inData.Replace("\"", "\"\"") + "\"";
            }
            return inData;
        }

        internal void EmptyConvert()
        {
            for (int wI = 0; wI < m_ParamList.Count; wI++)
            {
                // The comparison lower-cases the value, so any letter case of the placeholder is
                // turned back into an empty string.
                if (m_ParamList[wI].ToLower() == c_Empty )
                {
                    m_ParamList[wI] = string.Empty;
                }
            }
        }
        //==============================================================
        
        internal string ParamString
        {
            get
            {
                // Builds the combined text from the current value list each time it is read.
                return new BSTRX(m_ParamList).Plain;
                
            }
            private set
            {
                // Replaces the value list with a fresh one filled from the parsed items, so no
                // earlier values remain.
                BSTRX wB = new BSTRX(value,BSTRX.StringStyle.Plain);
                m_ParamList = new List<string>();
                foreach (string wS in wB.Items)
                {
                    m_ParamList.Add(wS);
                }
            }
        }
        internal string CommentString
        {
            get
            {
                // Built from the comment list the same way ParamString is built from the values.
                return new BSTRX(m_CommentList).Plain;
            }
            private set
            {
                // Like the ParamString setter, this creates a new comment list, which is how the
                // loading constructor gets a non-null CommentList.
                BSTRX wB = new BSTRX(value,BSTRX.StringStyle.Plain);
                m_CommentList = new List<string>();
                foreach (string wS in wB.Items)
                {
                    m_CommentList.Add(wS);
                }
            }
        }
    }
}
