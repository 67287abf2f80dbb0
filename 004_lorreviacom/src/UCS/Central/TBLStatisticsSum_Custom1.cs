/*
 * Accumulates Custom1 samples that share five custom keys into one summary row. A summary starts
 * from one monitor sample and takes in later samples through Add. GetStatisticsData packs it into
 * StatisticsData as twelve Base64Extension items, and the reader constructor unpacks them at the
 * same indexes. The GetJxx40x overrides derive sort and lookup values from the order name, key
 * string and keys, hex-encoding the text values; static decoders reverse the encoding.
 */
using System.Net.Sockets;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using GraphTypeCode = lorrevia.com.UCS.Monitor.MNTCustom1.GraphTypeCode;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsSum_Custom1 : TBLStatisticsSum
    {
        #region "========== Implement Accessor ==========" 
 
        /// <summary>
        /// Keys 1 to 5 are copied from the first sample and Add never changes them;
        /// TBLStatisticsMonitor_Custom1 matches samples to this summary on all five.
        /// </summary>
        public string CustomKey1
        {
            get;
            private set;
        }

        public string CustomKey2
        {
            get;
            private set;
        }

        public string CustomKey3
        {
            get;
            private set;
        }

        public string CustomKey4
        {
            get;
            private set;
        }

        public string CustomKey5
        {
            get;
            private set;
        }

        public string CustomOrderName
        {
            get;
            private set;
        }

        public string CustomKeyString
        {
            get;
            private set;
        }

        public GraphTypeCode GraphType
        {
            get;
            private set;
        }

        /// <summary>
        /// Sum of the samples' WatchMilliSeconds; it is the divisor of AverageCustomValue.
        /// </summary>
        public double WatchTimeMilliSeconds
        {
            get;
            private set;
        }

        public float MinimumCustomValue
        {
            get;
            private set;
        }

        public float MaximumCustomValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Sum of the samples' CustomValue_Total.
        /// </summary>
        public double TotalCustomValue
        {
            get;
            private set;
        }

        public float AverageCustomValue
        {
            get
            {
                // A watch time of zero returns 0 instead of dividing. Example: a total of 500 over
                // 2000 ms gives 0.25.
                if (this.WatchTimeMilliSeconds == 0)
                {
                    return 0;
                }
                return (float)(this.TotalCustomValue / this.WatchTimeMilliSeconds);
            }
        }

        #endregion

        public TBLStatisticsSum_Custom1(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Custom1 inTBLStatisticsMonitor_Custom1, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_Custom1, inStatisticsTimeZoneMinutes)
        {
            CustomKey1 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey1;
            CustomKey2 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey2;
            CustomKey3 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey3;
            CustomKey4 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey4;
            CustomKey5 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey5;

            CustomOrderName = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomOrderName;
            CustomKeyString = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKeyString;
            GraphType = doGetGraphType(inTBLStatisticsMonitor_Custom1.MNTCustom1);
            WatchTimeMilliSeconds = inTBLStatisticsMonitor_Custom1.MNTCustom1.WatchMilliSeconds;
            MinimumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Minimum;
            MaximumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Maximum;
            TotalCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Total;
        }

        /// <summary>
        /// Only Rate is kept as it is; every other graph type is stored as Plain.
        /// </summary>
        private GraphTypeCode doGetGraphType(MNTCustom1 inMNTCustom1)
        {
            if (inMNTCustom1.GraphType == MNTCustom1.GraphTypeCode.Rate)
            {
                return GraphTypeCode.Rate;
            }
            return GraphTypeCode.Plain;
        }
        /// <summary>
        /// 加算する
        /// </summary>
        /// <param name="inTBLStatisticsMonitor_Custom1"></param>
        public void Add(TBLStatisticsMonitor_Custom1 inTBLStatisticsMonitor_Custom1)
        {
            // The order name and graph type take the latest sample's values, while watch time and
            // total are summed. Example: a stored min of 3 and max of 8, with an incoming sample
            // of min 1 and max 6, leaves min 1 and max 8.
            CustomOrderName = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomOrderName;
            GraphType = doGetGraphType(inTBLStatisticsMonitor_Custom1.MNTCustom1);
            WatchTimeMilliSeconds += inTBLStatisticsMonitor_Custom1.MNTCustom1.WatchMilliSeconds;

            if (this.MinimumCustomValue > inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Minimum)
            {
                MinimumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Minimum;
            }

            if (this.MaximumCustomValue < inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Maximum)
            {
                MaximumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Maximum;
            }

            TotalCustomValue += inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Total;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="inJxxConst">JxxConst</param>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLStatisticsSum_Custom1(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Item order must match GetStatisticsData: keys at 0 to 4, order name at 5, key string
            // at 6, graph type at 7, then watch time, minimum, maximum and total at 8 to 11.
            BSTRX bx = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);

            CustomKey1 = bx[0];
            CustomKey2 = bx[1];
            CustomKey3 = bx[2];
            CustomKey4 = bx[3];
            CustomKey5 = bx[4];

            CustomOrderName = bx[5];
            CustomKeyString = bx[6];
            // The numeric items are parsed with the current culture, the same one ToString uses in
            // GetStatisticsData; a non-numeric item throws FormatException.
            GraphType = (GraphTypeCode)int.Parse(bx[7]);
            WatchTimeMilliSeconds = double.Parse(bx[8]);
            MinimumCustomValue = float.Parse(bx[9]);
            MaximumCustomValue = float.Parse(bx[10]);
            TotalCustomValue = double.Parse(bx[11]);
        }

        protected override void GetStatisticsData()
        {
            // Twelve items, laid out at the indexes the reader constructor reads.
            BSTRX bx = new BSTRX(12);

            bx[0] = CustomKey1;
            bx[1] = CustomKey2;
            bx[2] = CustomKey3;
            bx[3] = CustomKey4;
            bx[4] = CustomKey5;

            bx[5] = CustomOrderName;
            bx[6] = CustomKeyString;
            bx[7] = ((int)GraphType).ToString();
            bx[8] = WatchTimeMilliSeconds.ToString();
            bx[9] = MinimumCustomValue.ToString();
            bx[10] = MaximumCustomValue.ToString();
            bx[11] = TotalCustomValue.ToString();

            // Stores the packed text in StatisticsData.
            StatisticsData = bx.Base64Extension;
        }

        /// <summary>
        /// Xxx401を取得
        /// SortKey2
        /// </summary>
        /// <returns>Xxx401</returns>
        public override int GetJxx401()
        {
            // Returns the fixed TBLMonitorStatus_Custom.SortKey2 value, not anything held on this
            // instance.
            return TBLMonitorStatus_Custom.SortKey2;
        }

        /// <summary>
        /// Xxx402を取得
        /// </summary>
        /// <returns>Xxx402</returns>
        public override string GetJxx402()
        {
            // Hex-encodes the order name with ConvertMethod; DecodeJxx402 turns it back into text.
            return ConvertMethod.String2HexString(this.CustomOrderName);
        }

        /// <summary>
        /// Xxx402をデコード
        /// </summary>
        /// <param name="inHexString">HexString</param>
        /// <returns></returns>
        public static string DecodeJxx402(string inHexString)
        {
            return ConvertMethod.HexString2String(inHexString);
        }

        /// <summary>
        /// Xxx403を取得
        /// </summary>
        /// <returns>Xxx403</returns>
        public override string GetJxx403()
        {
            // TBLMonitorStatus_Custom builds this value from keys 1 to 3; GetJxx405 uses keys 4
            // and 5.
            return TBLMonitorStatus_Custom.GetJxx403(this.CustomKey1, this.CustomKey2, this.CustomKey3);
        }

        /// <summary>
        /// Xxx404を取得
        /// </summary>
        /// <returns>Xxx404</returns>
        public override string GetJxx404()
        {
            // Hex-encodes the key string; DecodeInstanceSortKey reverses the encoding.
            return ConvertMethod.String2HexString(this.CustomKeyString);
        }

        /// <summary>
        /// Xxx405を取得
        /// </summary>
        /// <returns>Xxx405</returns>
        public override string GetJxx405()
        {
            return TBLMonitorStatus_Custom.GetJxx405(this.CustomKey4, this.CustomKey5);
        }

        /// <summary>
        /// Xxx404をデコード
        /// </summary>
        /// <param name="inJxx404">Hexadecimal string</param>
        /// <param name="inJxx405">Hexadecimal string</param>
        /// <param name="outCustomKeyString">Custom key string</param>
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outCustomKeyString)
        {
            // Recovers the key string by hex-decoding inJxx404.
            outCustomKeyString = ConvertMethod.HexString2String(inJxx404);
        }
    }
}
