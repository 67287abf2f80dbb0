/*
 * Holds a host name and port pair, built either from two values or from a CSV line. It returns the
 * pair as a joined host:port string or as a two-item CSV line again. Both constructors end up
 * writing the same two fields, and no other state is kept.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// <para>Web用の設定値を支持するクラス</para>
    /// </summary>
    ///
    /// <remarks>
    /// <para>Webエージェントだけ設定値が異なるので、設定値情報が違います。</para>
    /// </remarks>
    public class INIAgentENV_WebGate
    {
        #region インスタンス変数#########
        private string m_FQDN;
        private Int32 m_Port;
        #endregion
        #region プロパティー##############
        /// <summary>
        /// <para>中継サーバーのFQDNを取得する。</para>
        /// </summary>
        public String FQDN
        {
            get { return m_FQDN; }
        }
        /// <summary>
        /// <para>中継サーバーのPort番号を取得する。</para>
        /// </summary>
        public int Port
        {
            get { return m_Port; }
        }
        /// <summary>
        /// <para>FQDU値と、Port値を１本にして、取得する。</para>
        /// </summary>
        /// <returns></returns>
        public String EditedFQDNandPort
        {
            // Joins the two with a colon and the port's decimal text, so FQDN "host" and port 443
            // give "host:443". A null FQDN yields ":443", because C# string concatenation treats
            // null as empty.
            get { return m_FQDN + ":" + m_Port.ToString(); }
        }
        /// <summary>
        /// <para>ファイルに記載されているように、CSVの値にして取得したり、</para>
        /// <para>CSVの値にして設定する。</para>
        /// </summary>
        public String CSVString
        {
            get
            {
                // Builds a two-item CSV with the FQDN first and the port second, and returns its
                // Plain text; this is the layout the setter's two-item branch reads.
                return (new CSV(2)
                    { [0] = m_FQDN, [1] = m_Port.ToString()}).Plain;
            }
            set
            {
                CSV lCSV = new CSV(value, CSV.StringStyle.Plain);
                // Exactly two items are read as FQDN then port. Any other count is read with the
                // first item skipped, taking the second and third items instead.
                if (lCSV.Items.Length == 2)
                {
                    m_FQDN = lCSV[0];
                    // int.Parse throws on text that is not an integer; m_FQDN has already been
                    // assigned by then.
                    m_Port = int.Parse(lCSV[1]);
                }
                else
                {
                    m_FQDN = lCSV[1];
                    m_Port = int.Parse(lCSV[2]);
                }
            }
        }
        #endregion
        #region コンストラクタ、デストラクタ######
        /// <summary>
        /// <para>インスタンスを作成します。リソース解放はありません。</para>
        /// </summary>
        public INIAgentENV_WebGate(String inFQDN, Int32 inPort)
        {
            m_FQDN = inFQDN;
            m_Port = inPort;
        }
        /// <summary>
        /// <para>インスタンスを作成します。CSVの値から初期化をします。</para>
        /// </summary>
        public INIAgentENV_WebGate(String inCSVString)
        {
            // Goes through the CSVString setter, so the line is parsed by the same item-count
            // rule.
            this.CSVString = inCSVString;
        }
        #endregion
    }
}
