/*
 * Holds the settings of a custom-watch error condition and tests them against average, minimum and
 * maximum readings. Every constructor lets the base class set up ErrorConditionValue first.
 * SetErrorConditionValue then decodes it into the public properties, and GetErrorConditionValue is
 * registered as a callback that encodes them back. The encoding is nested: each
 * CustomConditionMember becomes a four-item Plain BSTRX string, those strings form one Plain BSTRX
 * list, and that list is the third of five items in the Base64Extension string kept in
 * ErrorConditionValue. CheckCondition ORs the enabled members.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Cryptography;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ErrorConditionTypeCode : Custom [カスタム監視]のエラー判定、(検査にLB4の情報を使用する種別)
    /// </summary>
    public class TBLErrorCondition_Custom : TBLErrorCondition
    {
        #region Public
        /// <summary>
        /// LB4CMSの監視情報キーコード
        /// </summary>
        public String CustomWatchCD { get; set; }
        /// <summary>
        /// カスタム判定条件を使用する場合はTrue
        /// </summary>
        public Boolean UseConditional { get; set; }
        /// <summary>
        /// カスタム判定条件　（Bridge.Common.BSTRX）
        /// </summary>
        public CustomConditionMember[] CustomConditionMembers { get; set; }
        /// <summary>
        /// CustomConditionMembersを文字列にした格納プロパティ(EncodeString)
        /// </summary>
        protected String CustomConditionStrings
        {
            // Packs each member's own Plain-encoded string into one item of a new Plain BSTRX,
            // keeping array order; zero members gives an empty list. It reads
            // CustomConditionMembers.Length, so it relies on the array being set, which the setter
            // below and SetErrorConditionValue always do.
            get
            {
                BSTRX createString = new BSTRX(CustomConditionMembers.Length);

                for (int toc = 0; toc < CustomConditionMembers.Length; toc++)
                {
                    createString[toc] = CustomConditionMembers[toc].EncodeString;
                }
                return createString.Plain;
            }
            set
            {
                // Null and empty text both become a zero-length array rather than null, so the
                // getter and CheckCondition can loop without a null check.
                if (String.IsNullOrEmpty(value))
                {
                    // 空の場合
                    CustomConditionMembers = new CustomConditionMember[0];
                }
                else
                {
                    List<CustomConditionMember> customList = new List<CustomConditionMember>();
                    // Parses the list in the same Plain style the getter writes, then rebuilds one
                    // member per item. A malformed item makes the member constructor throw from
                    // its Parse calls before any array is assigned, so the previous members stay
                    // in place.
                    BSTRX customConditionString = new BSTRX(value, BSTRX.StringStyle.Plain);
                    foreach (String customCondition in customConditionString.Items)
                    {
                        customList.Add(new CustomConditionMember(customCondition));
                    }
                    CustomConditionMembers = customList.ToArray();
                }
            }
        }


        /// <summary>
        /// 経過時間条件を使用する場合はTrue
        /// </summary>
        public Boolean UseLimit { get; set; }
        /// <summary>
        /// 経過時間(分)
        /// </summary>
        public Int32 LimitMinutes { get; set; }
        #endregion

        #region constracta
        /// <summary>
        /// 	エラー判定、(検査にLB4の情報を使用する種別)
        /// </summary>
        public TBLErrorCondition_Custom()
            : base(ErrorConditionTypeCode.Custom)
        {
            // SetErrorConditionValue must come first: it reads ErrorConditionValue as the base
            // constructor left it and fills the properties. The callback registered next writes
            // them back into ErrorConditionValue whenever it is invoked.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        /// <summary>
        /// DB接続 	エラー判定、(検査にLB4の情報を使用する種別)
        /// </summary>
        /// <param name="inSqlReader">DataBaseからのRead用オブジェクト</param>
        public TBLErrorCondition_Custom(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // Same two steps as the default constructor, here decoding whatever
            // ErrorConditionValue the reader-based base constructor produced.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        /// <summary>
        /// EncodeString	エラー判定、(検査にLB4の情報を使用する種別)
        /// </summary>
        /// <param name="inEncodeString">EncodeString</param>
        public TBLErrorCondition_Custom(String inEncodeString)
            : base(inEncodeString)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        #endregion

        #region Accesorの設定
        /// <summary>
        /// EncodeStringよりアクセサの設定をする
        /// </summary>
        private void SetErrorConditionValue()
        {
            // An empty value means nothing was stored yet, so defaults apply: no watch code,
            // conditional and limit checks switched on, no condition members and a LimitMinutes of
            // 15.
            if (ErrorConditionValue.Length == 0)
            {
                CustomWatchCD = String.Empty;
                UseConditional = true;
                CustomConditionStrings = String.Empty;
                UseLimit = true;
                LimitMinutes = 15;
            }
            else
            {
                //BSTRX 分解
                BSTRX custom = new BSTRX(base.ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
                // Positions 0 to 4 must stay in step with GetErrorConditionValue. Boolean.Parse
                // accepts the "True"/"False" text that Boolean.ToString writes. Text that is not a
                // boolean or integer throws FormatException and leaves the later properties
                // unassigned.
                CustomWatchCD = custom[0];
                UseConditional = Boolean.Parse(custom[1]);
                CustomConditionStrings = custom[2];
                UseLimit = Boolean.Parse(custom[3]);
                LimitMinutes = Int32.Parse(custom[4]);
            }
        }
        /// <summary>
        /// アクセサよりEncodeStringを取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            // Writes the five items in the order SetErrorConditionValue reads them back; the
            // condition list goes in as already Plain-encoded text inside the Base64Extension
            // result.
            BSTRX custom = new BSTRX(5);
            custom[0] = CustomWatchCD;
            custom[1] = UseConditional.ToString();
            custom[2] = CustomConditionStrings;
            custom[3] = UseLimit.ToString();
            custom[4] = LimitMinutes.ToString();

            ErrorConditionValue = custom.Base64Extension;
        }
        #endregion

        #region CheckCondition
        /// <summary>
        /// カスタム条件の判定結果を返す
        /// Average, Minimum, Maximum
        /// </summary>
        /// <param name="inCustomValue_Average">平均値</param>
        /// <param name="inCustomValue_Minimum">最小値</param>
        /// <param name="inCustomValue_Maximum">最大値</param>
        /// <returns>いずれかの有効な条件に該当した場合True</returns>
        public Boolean CheckCondition(float inCustomValue_Average, float inCustomValue_Minimum, float inCustomValue_Maximum)
        {
            // Conditions are ORed: the first enabled member whose test passes returns true at
            // once, and disabled members are skipped. With no members, or none passing, the result
            // is false. Example: a member (enabled, Minimum, Less, 10) with readings average 12,
            // minimum 8, maximum 20 compares 8 < 10 and returns true.
            foreach (CustomConditionMember member in CustomConditionMembers)
            {
                if (member.Enable)
                {
                    float tmpValue;
                    // Any target code other than Average or Minimum falls through to the maximum
                    // reading.
                    if (member.ConditionalTarget == ConditionalTargetCode.Average)
                    {
                        tmpValue = inCustomValue_Average;
                    }
                    else if (member.ConditionalTarget == ConditionalTargetCode.Minimum)
                    {
                        tmpValue = inCustomValue_Minimum;
                    }
                    else
                    {
                        tmpValue = inCustomValue_Maximum;
                    }

                    // Five operators are tested by name; any other operator code is handled by the
                    // final branch as not-equal.
                    if (member.ConditionalOperator == ConditionalOperatorCode.Greater)
                    {
                        if (tmpValue > member.ConditionalValue)
                        {
                            return true;
                        }
                    }
                    else if (member.ConditionalOperator == ConditionalOperatorCode.GreaterEqual)
                    {
                        if (tmpValue >= member.ConditionalValue)
                        {
                            return true;
                        }
                    }
                    else if (member.ConditionalOperator == ConditionalOperatorCode.Equal)
                    {
                        if (tmpValue == member.ConditionalValue)
                        {
                            return true;
                        }
                    }
                    else if (member.ConditionalOperator == ConditionalOperatorCode.LessEqual)
                    {
                        if (tmpValue <= member.ConditionalValue)
                        {
                            return true;
                        }
                    }
                    else if (member.ConditionalOperator == ConditionalOperatorCode.Less)
                    {
                        if (tmpValue < member.ConditionalValue)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (tmpValue != member.ConditionalValue)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

    }

    /// <summary>
    /// カスタム条件
    /// TBLErrorCondition_Custom
    /// </summary>
    public class CustomConditionMember
    {
        public Boolean Enable { get; set; }
        public ConditionalTargetCode ConditionalTarget { get; set; }
        public ConditionalOperatorCode ConditionalOperator { get; set; }
        public float ConditionalValue { get; set; }
        #region constracta
        /// <summary>
        /// 初期値で構築
        /// </summary>
        public CustomConditionMember()
        {
            // The defaults describe an enabled test of average equal to 0, so a member left
            // unedited matches only when the average reading is exactly 0.
            Enable = true;
            ConditionalTarget = ConditionalTargetCode.Average;
            ConditionalOperator = ConditionalOperatorCode.Equal;
            ConditionalValue = 0;
        }
        /// <summary>
        /// EncodeStringからの構築
        /// </summary>
        /// <param name="inEncodeString">EncodeString</param>
        public CustomConditionMember(string inEncodeString)
        {
            // Goes through the private setter, so every property is parsed from the four-item
            // Plain string; missing or malformed items throw.
            EncodeString = inEncodeString;
        }
        #endregion

        #region Accesorの処理
        public String EncodeString
        {
            get
            {
                // Enums are stored as their integer values and the float via float.ToString, in
                // the same four positions the setter parses.
                BSTRX createData = new BSTRX(4);

                createData[0] = Enable.ToString();
                createData[1] = ((Int32)ConditionalTarget).ToString();
                createData[2] = ((Int32)ConditionalOperator).ToString();
                createData[3] = ConditionalValue.ToString();

                return createData.Plain;
            }
            private set
            {
                BSTRX createData = new BSTRX(value, BSTRX.StringStyle.Plain);

                Enable = Boolean.Parse(createData[0]);
                // Casting a parsed integer to an enum does not throw, so an unknown code is kept
                // as is; CheckCondition then treats it as Maximum or as not-equal.
                ConditionalTarget = (ConditionalTargetCode)Int32.Parse(createData[1]);
                ConditionalOperator = (ConditionalOperatorCode)Int32.Parse(createData[2]);
                ConditionalValue = float.Parse(createData[3]);
            }
        }
        #endregion
    }
}
