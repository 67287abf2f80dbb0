/*
 * Per-owner maintenance switches for six channels: the web site, the API, and the Agent4CU,
 * Condition4CU, LB4Agent4CU and Stats web screens. They are keyed by an owner code from which the
 * OwnerID is derived. An instance is built either from explicit values or from a seven-item plain
 * CSV line, and CSVString writes the same layout back. INIRefreshValues stores one such line per
 * owner and drops an owner once AllOff reports every switch off.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Maintenance_Owner群
    /// </summary>
    public class Maintenance_Owner
    {
        /// <summary>
        /// 管理者
        /// </summary>
        public string OwnerID { get; private set; }

        /// <summary>
        /// 管理者
        /// </summary>
        public string OwnerCD { get; private set; }

        /// <summary>
        /// WEBでのメンテナンス
        /// </summary>
        public bool InMaintenance_Web { get; set; }

        /// <summary>
        /// APIでのメンテナンス
        /// </summary>
        public bool InMaintenance_API { get; set; }

        /// <summary>
        /// 協力者4CU Web画面でのメンテナンス
        /// </summary>
        public bool InMaintenance_Agent4CU { get; set; }

        /// <summary>
        /// 漏水センサー4CU Web画面でのメンテナンス
        /// </summary>
        public bool InMaintenance_Condition4CU { get; set; }

        /// <summary>
        /// トラブル通報4CU Web画面でのメンテナンス
        /// </summary>
        public bool InMaintenance_LB4Agent4CU { get; set; }

        /// <summary>
        /// Stats Web画面でのメンテナンス
        /// </summary>
        public bool InMaintenance_Stats { get; set; }

        /// <summary>
        /// 全てOffか
        /// </summary>
        public bool AllOff
        {
            get
            {
                // Any single flag that is on makes the answer false; only all six off gives true.
                if (InMaintenance_Web)
                {
                    return false;
                }
                if (InMaintenance_API)
                {
                    return false;
                }
                if (InMaintenance_Agent4CU)
                {
                    return false;
                }
                if (InMaintenance_Condition4CU)
                {
                    return false;
                }
                if (InMaintenance_LB4Agent4CU)
                {
                    return false;
                }
                if (InMaintenance_Stats)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inOwnerCD"></param>
        public Maintenance_Owner(string inOwnerCD, bool inWeb, bool inAPI, bool inAgent4CU, bool inCondition4CU, bool inLB4Agent4CU, bool inStats)
        {
            OwnerCD = inOwnerCD;
            // OwnerID is never taken from input: both constructors compute it from OwnerCD with
            // Code_OwnerCD.GetID, which keeps the two in step.
            OwnerID = Code_OwnerCD.GetID(OwnerCD);
            InMaintenance_Web = inWeb;
            InMaintenance_API = inAPI;
            InMaintenance_Agent4CU = inAgent4CU;
            InMaintenance_Condition4CU = inCondition4CU;
            InMaintenance_LB4Agent4CU = inLB4Agent4CU;
            InMaintenance_Stats = inStats;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="inCSVString"></param>
        public Maintenance_Owner(string inCSVString)
        {
            // All parsing happens in the private CSVString setter.
            CSVString = inCSVString;
        }

        /// <summary>
        /// CSVString
        /// </summary>
        public string CSVString
        {
            get
            {
                // OwnerID is not written out; only the code and the six flags are, in the order
                // web, API, Agent4CU, Condition4CU, LB4Agent4CU, Stats.
                CSV L_CSV = new CSV(7);
                L_CSV[0] = OwnerCD;
                L_CSV[1] = InMaintenance_Web.ToString();
                L_CSV[2] = InMaintenance_API.ToString();
                L_CSV[3] = InMaintenance_Agent4CU.ToString();
                L_CSV[4] = InMaintenance_Condition4CU.ToString();
                L_CSV[5] = InMaintenance_LB4Agent4CU.ToString();
                L_CSV[6] = InMaintenance_Stats.ToString();

                return L_CSV.Plain;
            }
            private set
            {
                // Positions 0 to 6 must match the getter. bool.Parse accepts only True or False,
                // ignoring case and surrounding spaces, so a damaged line aborts construction.
                CSV L_CSV = new CSV(value, CSV.StringStyle.Plain);
                OwnerCD = L_CSV[0];
                // Because it is recomputed on every parse, the ID follows whatever GetID returns
                // for the stored code.
                OwnerID = Code_OwnerCD.GetID(OwnerCD);
                InMaintenance_Web = bool.Parse(L_CSV[1]);
                InMaintenance_API = bool.Parse(L_CSV[2]);
                InMaintenance_Agent4CU = bool.Parse(L_CSV[3]);
                InMaintenance_Condition4CU = bool.Parse(L_CSV[4]);
                InMaintenance_LB4Agent4CU = bool.Parse(L_CSV[5]);
                InMaintenance_Stats = bool.Parse(L_CSV[6]);
            }
        }
    }
}
