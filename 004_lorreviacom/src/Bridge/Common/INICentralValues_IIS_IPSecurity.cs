/*
 * Holds one IP address restriction entry as an address and a subnet mask. The two-string
 * constructor stores its values as given. The setting-string constructor splits a plain CSV
 * string, supplies a mask when only an address is present, and checks both values with
 * IPEnvironments.CheckIP, throwing UserException on any failure.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// INICentralValues_IIS_IPSecurity _ IIS IPアドレス制限属性
    /// </summary>
    public class INICentralValues_IIS_IPSecurity
    {
        #region プロパティ

        /// <summary>
        /// 通信元IPアドレス
        /// </summary>
        public String IPAddress { get; private set; }

        /// <summary>
        /// IPマスク
        /// </summary>
        public String SubnetMask { get; private set; }

        #endregion

        #region 初期化

        /// <summary>
        /// IPアドレス・IPマスクによる初期化
        /// </summary>
        /// <param name="inIPAddress">通信元IPアドレス</param>
        /// <param name="inSubnetMask">IPマスク</param>
        public INICentralValues_IIS_IPSecurity(String inIPAddress, String inSubnetMask)
        {
            this.IPAddress = inIPAddress;
            this.SubnetMask = inSubnetMask;
        }

        /// <summary>
        /// 設定文字列による初期化
        /// </summary>
        /// <param name="inCSVString">設定文字列</param>
        /// <exception cref="UserException">通信元IPアドレス文字列が不正な場合にスローされます。</exception>
        public INICentralValues_IIS_IPSecurity(String inCSVString)
        {
            // 設定文字列を走査
            CSV wCSV = new CSV(inCSVString, CSV.StringStyle.Plain);

            if (wCSV.Items.Length == 1)
            {
                this.IPAddress = wCSV[0];
                // With a single item the all-ones mask is used, so the entry covers exactly that
                // one address.
                this.SubnetMask = "255.255.255.255";
            }
            else if (wCSV.Items.Length == 2)
            {
                this.IPAddress = wCSV[0];
                this.SubnetMask = wCSV[1];
            }
            else
            {
                // Zero items and more than two items both end here.
                throw new UserException("INICentralValues Error/INICentralValues_IIS_IPSecurity : " + inCSVString);
            }

            if (IPEnvironments.CheckIP(this.IPAddress) == false)
                throw new UserException("INICentralValues Error/INICentralValues_IIS_IPSecurity/IPAddress : " + inCSVString);

            // The mask goes through the same CheckIP test as the address.
            if (IPEnvironments.CheckIP(this.SubnetMask) == false)
                throw new UserException("INICentralValues Error/INICentralValues_IIS_IPSecurity/NetworkMask : " + inCSVString);
        }

        #endregion
    }
}
