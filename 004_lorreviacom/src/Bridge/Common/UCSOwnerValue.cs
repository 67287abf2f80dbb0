/*
 * Per-owner limits read from one plain CSV line: a validated owner code, then an optional maximum
 * number of notifications per minute and an optional minimum heartbeat-watch time in minutes.
 * Missing or empty numeric items fall back to system-wide values from INISystemValues. Numbers
 * that are present must be integers of at least 2.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// UCSOwnerValue
    /// </summary>
    public class UCSOwnerValue
    {
        /// <summary>
        /// OwnerCD
        /// </summary>
        public string OwnerCD { get; internal set; }

        /// <summary>
        /// MaximumNotificationPerMinutes
        /// </summary>
        public int MaximumNotificationPerMinutes { get; internal set; }

        /// <summary>
        /// MinimumHeartBeatWatchMunutes
        /// </summary>
        public int MinimumHeartBeatWatchMunutes { get; internal set; }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="inCSVString"></param>
        internal UCSOwnerValue(string inCSVString)
        {
            CSV L_CSV = new CSV(inCSVString, CSV.StringStyle.Plain);

            // The stored OwnerCD is the value Check_All hands back, not the raw text, and lookups
            // in INIRefreshValues compare against it.
            OwnerCD = doGetOwnerCD(L_CSV);
            // Both defaults are read from INISystemValues.INIInstance as arguments, so that
            // instance is consulted even when the line supplies both numbers.
            MaximumNotificationPerMinutes = doGetInt("MaximumNotificationPerMinutes", L_CSV, 1, lorrevia.com.UCS.Central.INISystemValues.INIInstance.SkipMessage_MaximumCountPerMinutes);
            MinimumHeartBeatWatchMunutes = doGetInt("MinimumHeartBeatWatchMunutes", L_CSV, 2, lorrevia.com.UCS.Central.INISystemValues.INIInstance.Node_HeartBeatWatchMinimumMinutes);
        }

        /// <summary>
        /// OwnerCD取得
        /// </summary>
        /// <param name="inCSV"></param>
        /// <returns></returns>
        private string doGetOwnerCD(CSV inCSV)
        {
            // An empty line has no code and is rejected outright.
            if (inCSV.Items.Length == 0)
            {
                throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid ItemLength]");
            }
            string L_OwnerCD = inCSV[0];
            string L_CheckOwnerCD;

            if (Code_OwnerCD.Check_All(L_OwnerCD, out L_CheckOwnerCD) != Code_OwnerCD.CheckResultCode.OK)
            {
                throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid OwnerCD]" + L_OwnerCD);
            }
            return L_CheckOwnerCD;
        }

        /// <summary>
        /// int取得
        /// </summary>
        /// <param name="inTitle"></param>
        /// <param name="inCSV"></param>
        /// <param name="inIndex"></param>
        /// <param name="inDefault"></param>
        /// <returns></returns>
        private int doGetInt(string inTitle, CSV inCSV, int inIndex, int inDefault)
        {
            // For "CD,,5", index 1 is empty and takes the default while index 2 gives 5; for "CD"
            // alone, both indexes are past the end and take defaults.
            if (inCSV.Items.Length <= inIndex)
            {
                return inDefault;
            }
            string L_Value = inCSV[inIndex];

            if (string.IsNullOrEmpty(L_Value))
            {
                return inDefault;
            }

            int L_Return;

            if (!int.TryParse(L_Value, out L_Return))
            {
                throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid " + inTitle + "]" + L_Value);
            }

            // Values of 0, 1 and below throw; a default returned above is not held to this limit.
            if (L_Return < 2)
            {
                throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid " + inTitle + "]" + L_Value);
            }

            return L_Return;
        }
    }
}
