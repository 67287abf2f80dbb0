/*
 * Holds a named group of month-day entries that round-trips through a plain CSV line. The first
 * item is the group name and every later item is one MMDD entry, so parsing in the constructor and
 * rebuilding in the CSVString getter share one layout.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Holidays
    /// </summary>
    public class Holidays
    {
        /// <summary>
        /// 区分名
        /// </summary>
        public string HolidayName { get; set; }

        /// <summary>
        /// 期間群
        /// </summary>
        public string[] MMDDs { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="inCSVString"></param>
        public Holidays(string inCSVString)
        {
            CSVString = inCSVString;
        }
        /// <summary>
        /// CSVstring
        /// </summary>
        public string CSVString
        {
            get
            {
                // One slot more than MMDDs is needed for the name at index 0; with no entries the
                // line is just the name.
                CSV L_CSV = new CSV(MMDDs.Length + 1);

                L_CSV[0] = HolidayName;

                for (int i = 0; i < MMDDs.Length; i++)
                {
                    L_CSV[i + 1] = MMDDs[i];
                }

                return L_CSV.Plain;
            }
            private set
            {
                CSV L_CSV = new CSV(value, CSV.StringStyle.Plain);
                HolidayName = L_CSV[0];
                // Everything after the name becomes MMDDs, so a line with three items gives two
                // entries and a line with one item gives none.
                MMDDs = new string[L_CSV.Items.Length - 1];

                for (int i = 0; i < MMDDs.Length; i++)
                {
                    MMDDs[i] = L_CSV[i + 1];
                }
            }
        }
    }
}
