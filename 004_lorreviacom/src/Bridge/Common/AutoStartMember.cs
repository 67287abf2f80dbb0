/*
 * Parses one Server_Service_AutoStart setting line into a server-name regular expression and an
 * AutoStartFuncCode. A line is rejected if it does not split into exactly two CSV items or if its
 * second item is not a valid code.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Server_Service_AutoStart
    /// </summary>
    public class AutoStartMember
    {
        /// <summary>
        /// 自動開始実行メソッドコード
        /// </summary>
        private AutoStartFuncCode m_AutoStartFunc;
        /// <summary>
        /// サーバ名に対する正規表現
        /// </summary>
        public string RegularExpression { get; private set; }
        /// <summary>
        /// 自動開始実行メソッドコード
        /// </summary>
        public AutoStartFuncCode AutoStartFunc
        {
            get
            {
                return m_AutoStartFunc;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inCSVString">CSV文字列</param>
        public AutoStartMember(string inCSVString)
        {
            CSV L_CSV = new CSV(inCSVString, CSV.StringStyle.Plain);

            // A line of the form "pattern,Code" passes; one item or three items throw, and the
            // message carries the raw text.
            if (L_CSV.Items.Length != 2)
            {
                throw new UserException("Invalid Server_Service_AutoStart(Length):" + inCSVString);
            }

            RegularExpression = L_CSV[0];
            // The out argument writes straight into the backing field that AutoStartFunc returns,
            // so a successful parse needs no further assignment.
            if (!EnumMethod.TryParse<AutoStartFuncCode>(L_CSV[1], true, out m_AutoStartFunc))
            {
                throw new UserException("Invalid Server_Service_AutoStart(Func):" + inCSVString);
            }
        }
    }
}
