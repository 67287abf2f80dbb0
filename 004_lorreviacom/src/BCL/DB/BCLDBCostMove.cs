/*
 * Defines two data objects used by BCL, CostMove and CostPerson. Each has a string form for
 * storage and a field-by-field Same check. EncodeString packs the fields into a BSTRX by position
 * and returns its Plain string. The constructor that takes a string runs the private setter, which
 * unpacks the fields in the same order. CostPerson.EditPersonName also builds a display name from
 * a department and a person name.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    #region CostMove クラス。

    /// <summary>
    /// CostMove クラス。
    /// </summary>
    /// <remarks>
    /// <para>
    /// BCL専用です。
    /// </para>
    /// </remarks>
    public class CostMove
    {
        #region プロパティ

        /// <summary>
        /// DepartmentName。
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// DestinationNumber。
        /// </summary>
        public string DestinationNumber { get; set; }

        /// <summary>
        /// CostCenterNumber。
        /// </summary>
        public string CostCenterNumber { get; set; }

        /// <summary>
        /// Disable。
        /// </summary>
        public bool Disable { get; set; }

        #endregion

        #region 文字列変換

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        internal CostMove()
        {
            // Fields start as empty strings rather than null, so EncodeString and Same work on a
            // new object before any field is set.
            DepartmentName = String.Empty;
            DestinationNumber = String.Empty;
            CostCenterNumber = String.Empty;
            Disable = false;
        }

        /// <summary>
        /// コンストラクタ（エンコード文字列）。
        /// </summary>
        /// <param name="inEncodeString"></param>
        internal CostMove(string inEncodeString)
        {
            // The string is expected in the layout the getter writes: position 0 is the
            // department, 1 the destination, 2 the cost center and 3 Disable.
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// CostMove（データー・オブジェクト）情報を文字列にして取得、設定する。
        /// </summary>
        internal string EncodeString
        {
            get
            {
                // Positions are fixed and must match the setter; reordering them would swap fields
                // when strings already stored are read back.
                BSTRX plain = new BSTRX(4);
                plain[0] = DepartmentName;
                plain[1] = DestinationNumber;
                plain[2] = CostCenterNumber;
                // bool.ToString gives "True" or "False", which Boolean.Parse in the setter reads
                // back.
                plain[3] = Disable.ToString();
                return plain.Plain;
            }

            private set
            {
                BSTRX plain = new BSTRX(value, BSTRX.StringStyle.Plain);
                DepartmentName = plain[0];
                DestinationNumber = plain[1];
                CostCenterNumber = plain[2];
                // Boolean.Parse accepts only true or false in any case, with surrounding
                // whitespace ignored. Anything else throws FormatException, so a damaged fourth
                // position makes the constructor fail.
                Disable = Boolean.Parse(plain[3]);
            }
        }

        #endregion

        #region 検査情報取得メソッド。

        /// <summary>
        /// 同じかどうか調べる。
        /// </summary>
        /// <param name="inCostMove_Disable"></param>
        /// <param name="inCostMove_DepartmentName"></param>
        /// <param name="inCostMove_DestinationNumber"></param>
        /// <param name="inCostMove_CostCenterNumber"></param>
        /// <returns></returns>
        public bool Same(bool inCostMove_Disable, string inCostMove_DepartmentName, string inCostMove_DestinationNumber, string inCostMove_CostCenterNumber)
        {
            // The == comparisons are ordinal and case-sensitive, and null and an empty string
            // count as different.
            if (DepartmentName != inCostMove_DepartmentName)
            {
                return false;
            }

            if (DestinationNumber != inCostMove_DestinationNumber)
            {
                return false;
            }

            if (CostCenterNumber != inCostMove_CostCenterNumber)
            {
                return false;
            }

            if (Disable != inCostMove_Disable)
            {
                return false;
            }

            // Returns true only when all four fields match; the order of the checks does not
            // change the result.
            return true;
        }

        #endregion
    }

    #endregion

    #region CostPerson クラス。

    /// <summary>
    /// CostPerson クラス。
    /// </summary>
    /// <remarks>
    /// <para>
    /// BCL専用です。
    /// </para>
    /// </remarks>
    public class CostPerson
    {
        #region プロパティ

        /// <summary>
        /// DepartmentName。
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// PersonName。
        /// </summary>
        public string PersonName { get; set; }

        /// <summary>
        /// 所属（ここから選択して使用すること）と、氏名を（　）付きで結合した文字列。
        /// </summary>
        public string EditPersonName()
        {
            return EditPersonName(DepartmentName, PersonName);
        }

        /// <summary>
        /// 所属（ここから選択して使用すること）と、氏名を（　）付きで結合した文字列。
        /// </summary>
        /// <param name="inDepartmentName">所属。</param>
        /// <param name="inPersonName">氏名。</param>
        public static string EditPersonName(string inDepartmentName, string inPersonName)
        {
            // Example: department "Sales" and name "Name" give "(Sales)Name". " （Sales） " is
            // trimmed and its full-width brackets become ASCII, which also gives "(Sales)Name". An
            // empty department gives just "Name".
            StringBuilder dst = new StringBuilder();
            // Trim is called on both arguments, so a null department or person name throws
            // NullReferenceException.
            string departmentName = inDepartmentName.Trim();
            if (!String.IsNullOrEmpty(departmentName))
            {
                // Full-width brackets are converted first, so the pattern test below only has to
                // look for ASCII ones.
                departmentName = departmentName.Replace("（", "(");
                departmentName = departmentName.Replace("）", ")");
                // A department already wrapped in brackets is kept as it is, so it is not wrapped
                // twice.
                if (CheckMethod.RegularExpression(departmentName, @"^\(.*\)$", true))
                {
                    dst.Append(departmentName);
                }
                else
                {
                    dst.Append("(");
                    dst.Append(departmentName);
                    dst.Append(")");
                }
            }
            // The person name is always appended, even when the department is empty. It is
            // trimmed, but its brackets are not converted.
            dst.Append(inPersonName.Trim());
            return dst.ToString();
        }

        /// <summary>
        /// MailAddr。
        /// </summary>
        public string MailAddr { get; set; }

        #endregion

        #region 文字列変換

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        internal CostPerson()
        {
            // MailAddr also starts empty, so Same and the encoded string never see null from a new
            // object.
            DepartmentName = String.Empty;
            PersonName = String.Empty;
            MailAddr = String.Empty;
        }

        /// <summary>
        /// コンストラクタ（エンコード文字列）。
        /// </summary>
        /// <param name="inEncodeString"></param>
        internal CostPerson(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// CostPerson（データー・オブジェクト）情報を文字列にして取得、設定する。
        /// </summary>
        internal string EncodeString
        {
            get
            {
                // Three positions: 0 is the department, 1 the person name and 2 the mail address;
                // the setter reads them back in the same order.
                BSTRX plain = new BSTRX(3);
                plain[0] = DepartmentName;
                plain[1] = PersonName;
                plain[2] = MailAddr;
                return plain.Plain;
            }

            private set
            {
                BSTRX plain = new BSTRX(value, BSTRX.StringStyle.Plain);
                DepartmentName = plain[0];
                PersonName = plain[1];
                MailAddr = plain[2];
            }
        }

        #endregion

        #region 検査情報取得メソッド。

        /// <summary>
        /// 同じかどうか調べる。
        /// </summary>
        /// <param name="inDepartmentName"></param>
        /// <param name="inPersonName"></param>
        /// <param name="inMailAddr"></param>
        /// <returns></returns>
        public bool Same(string inDepartmentName, string inPersonName, string inMailAddr)
        {
            // Uses the same ordinal, case-sensitive equality as CostMove.Same and returns false at
            // the first field that differs.
            if (DepartmentName != inDepartmentName)
            {
                return false;
            }

            if (PersonName != inPersonName)
            {
                return false;
            }

            if (MailAddr != inMailAddr)
            {
                return false;
            }

            return true;
        }

        #endregion
    }

    #endregion
}
