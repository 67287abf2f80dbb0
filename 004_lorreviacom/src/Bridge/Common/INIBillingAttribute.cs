/*
 * Billing-attribute settings for one BillingAttributeTypeCode: an auto-code permission, prefixes
 * for normal and trial use, month-start and month-end date flags for each, and a trial day count.
 * Values come from defaults in the type-only constructor or from a nine-item plain CSV line.
 * CSVString writes the same nine items back in the same order, so a string produced by the getter
 * can be fed to the string constructor.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// INIBillingAttribute
    /// </summary>
    public class INIBillingAttribute
    {
        /// <summary>
        /// 請求属性コード
        /// </summary>
        public BillingAttributeTypeCode BillingAttributeType { get; private set; }

        /// <summary>
        /// 利用者が入力欄自由入力無しでの登録を許可するか
        /// </summary>
        public bool AllowAutoCD { get; private set; }

        /// <summary>
        /// 自動的付加する Prefix
        /// </summary>
        public string AutoCD_Prefix { get; private set; }

        /// <summary>
        /// 自動的付加する Prefix Trial
        /// </summary>
        public string AutoCD_Prefix_Trial { get; private set; }

        /// <summary>
        /// 一律日付指定1：Start日付を開始月1日とする 2015/09/16追加
        /// </summary>
        public bool DateLimitation_1st { get; private set; }

        /// <summary>
        /// 一律日付指定1：Start日付を開始月1日とする 2015/09/16追加
        /// </summary>
        public bool DateLimitation_1st_Trial { get; private set; }

        /// <summary>
        /// 一律日付指定2：Last日付を最終日とする 2015/09/16追加
        /// </summary>
        public bool DateLimitation_Last { get; private set; }

        /// <summary>
        /// 一律日付指定2：Last日付を最終日とする 2015/09/16追加
        /// </summary>
        public bool DateLimitation_Last_Trial { get; private set; }

        /// <summary>
        /// ユーザ試用制限日数
        /// </summary>
        public int TrialDays { get; private set; }

        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="inBillingAttributeType">請求属性種類</param>
        public INIBillingAttribute(BillingAttributeTypeCode inBillingAttributeType)
        {
            BillingAttributeType = inBillingAttributeType;
            AllowAutoCD = false;
            AutoCD_Prefix = string.Empty;
            AutoCD_Prefix_Trial = string.Empty;
            DateLimitation_1st = false;
            DateLimitation_1st_Trial = false;
            DateLimitation_Last = false;
            DateLimitation_Last_Trial = false;
            // -1 is the day count when only the type is given; it is written out as "-1" and read
            // back unchanged.
            TrialDays = -1;
        }

        /// <summary>
        /// 設定文字列からの初期化コンストラクタ
        /// </summary>
        /// <param name="inCSVString"></param>
        public INIBillingAttribute(string inCSVString)
        {
            // The private setter of CSVString does all the parsing, so this constructor and the
            // getter depend on one field layout.
            CSVString = inCSVString;
        }

        /// <summary>
        /// 設定文字列
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV L_CSV = new CSV(9);

                L_CSV[0] = BillingAttributeType.ToString();
                // bool.ToString gives "True" or "False", which bool.Parse in the setter accepts,
                // so the round trip is exact.
                L_CSV[1] = AllowAutoCD.ToString();
                L_CSV[2] = AutoCD_Prefix;
                L_CSV[3] = AutoCD_Prefix_Trial;
                L_CSV[4] = DateLimitation_1st.ToString();
                L_CSV[5] = DateLimitation_1st_Trial.ToString();
                L_CSV[6] = DateLimitation_Last.ToString();
                L_CSV[7] = DateLimitation_Last_Trial.ToString();
                // TrialDays is last, at index 8. Adding a field means changing both the count of 9
                // above and the positions read by the setter.
                L_CSV[8] = TrialDays.ToString();

                return L_CSV.Plain;
            }
            private set
            {
                // Items are read by fixed positions 0 to 8. bool.Parse and int.Parse throw a
                // FormatException on text they cannot read, so one bad field aborts the whole
                // construction.
                CSV L_CSV = new CSV(value, CSV.StringStyle.Plain);
                BillingAttributeType = EnumMethod.Parse<BillingAttributeTypeCode>(L_CSV[0]);
                AllowAutoCD = bool.Parse(L_CSV[1]);
                AutoCD_Prefix = L_CSV[2];
                AutoCD_Prefix_Trial = L_CSV[3];
                DateLimitation_1st = bool.Parse(L_CSV[4]);
                DateLimitation_1st_Trial = bool.Parse(L_CSV[5]);
                DateLimitation_Last = bool.Parse(L_CSV[6]);
                DateLimitation_Last_Trial = bool.Parse(L_CSV[7]);
                TrialDays = int.Parse(L_CSV[8]);
            }
        }
    }
}
