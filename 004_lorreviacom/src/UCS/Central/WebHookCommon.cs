/*
 * Validates and normalizes webhook destination addresses, which are dot-separated parts led by a
 * prefix. CheckWebHookAddr tries the Teams, Slack and Kicker formats in that order and returns the
 * first match rebuilt in a normalized form. Each format check returns false at once when its
 * feature flag is off in the INI settings. The two relay-point helpers fill placeholders in
 * configured URL templates.
 */
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.UCS.Central
{
    public class WebHookCommon
    {
        /// <summary>
        /// Returns true and a normalized address for the first format that matches, otherwise false
        /// and an empty string. For example, with Slack enabled, "SLACK.chan.tok" fails the Teams
        /// prefix test. If its parts pass the Slack patterns, it becomes "slack.chan.tok".
        /// </summary>
        public static bool CheckWebHookAddr(string inToAddr, out string outToAddr)
        {
            string[] tArray;
            if (CheckTeamsAddr(inToAddr, out tArray))
            {
                outToAddr = string.Format("{0}.{1}", tArray[0], tArray[1]);
                return true;
            }
            if (CheckSlackAddr(inToAddr, out tArray))
            {
                outToAddr = string.Format("{0}.{1}.{2}", tArray[0], tArray[1], tArray[2]);
                return true;
            }
            LB4_Additional_SelectNode_WebHook[] tLB4_Additional_SelectNodes;
            LB4_Additional_SelectTag_WebHook[] tLB4_Additional_SelectTags;
            if (CheckKickerAddr(inToAddr, out tArray, out tLB4_Additional_SelectNodes, out tLB4_Additional_SelectTags))
            {
                // Rebuilds kicker.taskcode.nodes.tags from the parsed parts, re-encoding each node
                // and tag selection and joining each group as CSV.
                StringBuilder tSB = new StringBuilder();
                tSB.Append(tArray[0]);
                tSB.Append(".");
                tSB.Append(tArray[1]);
                tSB.Append(".");

                CSV tCSV = new CSV(tLB4_Additional_SelectNodes.Length);
                for (int i = 0; i < tLB4_Additional_SelectNodes.Length; ++i)
                {
                    tCSV.Items[i] = tLB4_Additional_SelectNodes[i].EncodeString;
                }
                tSB.Append(tCSV.Plain);
                tSB.Append(".");

                CSV tCSV1 = new CSV(tLB4_Additional_SelectTags.Length);
                for (int i = 0; i < tLB4_Additional_SelectTags.Length; ++i)
                {
                    tCSV1.Items[i] = tLB4_Additional_SelectTags[i].EncodeString;
                }
                tSB.Append(tCSV1.Plain);

                outToAddr = tSB.ToString();
                // If both CSV groups render as empty text, the address ends in two dots and both
                // are dropped. If only the tags group is empty, one dot is dropped.
                if (outToAddr.EndsWith(".."))
                {
                    outToAddr = outToAddr.Substring(0, (outToAddr.Length - 2));
                }
                else if (outToAddr.EndsWith("."))
                {
                    outToAddr = outToAddr.Substring(0, (outToAddr.Length - 1));
                }
                return true;
            }

            outToAddr = string.Empty;
            return false;
        }

        /// <summary>
        /// Accepts teams.&lt;rest&gt;, with the prefix matched case-insensitively. The rest may
        /// itself contain dots and must match Teams_Pattern. For "Teams.a.b" the out array is
        /// {"teams", "a.b"}.
        /// </summary>
        public static bool CheckTeamsAddr(string inToAddr, out string[] outToItems)
        {
            if (!INISystemValues.INIInstance.Teams_Enable)
            {
                outToItems = new string[] { };
                return false;
            }
            // The split only confirms that at least one dot exists; the remainder is taken whole
            // from the original string.
            var tItems = inToAddr.Split(new char[] { '.' });
            if (tItems.Length <= 1)
            {
                outToItems = new string[] { };
                return false;
            }

            // On a prefix or pattern mismatch, this partly filled two-element array is still
            // returned along with false.
            outToItems = new string[2];
            outToItems[0] = tItems[0].ToLower();
            if (outToItems[0] != "teams")
            {
                return false;
            }
            // Offset 6 skips the five-letter prefix and its dot, which the checks above guarantee
            // are present.
            outToItems[1] = inToAddr.Substring(6);
            if (!CheckMethod.RegularExpression(outToItems[1], INISystemValues.INIInstance.Teams_Pattern, false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts exactly slack.channel.token. The prefix is matched case-insensitively and
        /// lowercased in place, and the channel must match Slack_Channel_Pattern. The token is
        /// accepted if it matches either the user-token or the bot-token pattern.
        /// </summary>
        public static bool CheckSlackAddr(string inToAddr, out string[] outToItems)
        {
            if (!INISystemValues.INIInstance.Slack_Enable)
            {
                outToItems = new string[] { };
                return false;
            }
            outToItems = inToAddr.Split(new char[] { '.' });
            // A channel or token containing a dot changes the part count and is rejected here.
            if (outToItems.Length != 3)
            {
                return false;
            }
            outToItems[0] = outToItems[0].ToLower();
            if (outToItems[0] != "slack")
            {
                return false;
            }
            if (!CheckMethod.RegularExpression(outToItems[1], INISystemValues.INIInstance.Slack_Channel_Pattern, true))
            {
                return false;
            }
            if (!(CheckMethod.RegularExpression(outToItems[2], INISystemValues.INIInstance.Slack_UserToken_Pattern, true) ||
                  CheckMethod.RegularExpression(outToItems[2], INISystemValues.INIInstance.Slack_BotToken_Pattern, true)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function does not check authentication.
        /// 注意：認証チェックは行いません
        /// </summary>
        public static bool CheckKickerAddr(string inToAddr, out string[] outToItems, out LB4_Additional_SelectNode_WebHook[] outLB4_Additional_SelectNodes, out LB4_Additional_SelectTag_WebHook[] outLB4_Additional_SelectTags)
        {
            // Gated by LB4_Enable from INICentralValues, unlike the other two checks, which read
            // INISystemValues.
            if (!INICentralValues.INIInstance.LB4_Enable)
            {
                outToItems = new string[] { };
                outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
                outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
                return false;
            }
            try
            {
                outToItems = inToAddr.Split(new char[] { '.' });
                // Two to four parts are accepted: kicker and the task code are required, then
                // optional node selections and optional tag selections in that order. Any other
                // count returns false with empty outputs.
                if (outToItems.Length == 4)
                {
                    outToItems[0] = doGetKicker(outToItems[0]);
                    outToItems[1] = doGetTaskCD(outToItems[1]);
                    outLB4_Additional_SelectNodes = LB4_Additionals<LB4_Additional_SelectNode_WebHook>.GetMembers(outToItems[2]);
                    outLB4_Additional_SelectTags = LB4_Additionals<LB4_Additional_SelectTag_WebHook>.GetMembers(outToItems[3]);
                    return true;
                }
                else if (outToItems.Length == 3)
                {
                    outToItems[0] = doGetKicker(outToItems[0]);
                    outToItems[1] = doGetTaskCD(outToItems[1]);
                    outLB4_Additional_SelectNodes = LB4_Additionals<LB4_Additional_SelectNode_WebHook>.GetMembers(outToItems[2]);
                    outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
                    return true;
                }
                else if (outToItems.Length == 2)
                {
                    outToItems[0] = doGetKicker(outToItems[0]);
                    outToItems[1] = doGetTaskCD(outToItems[1]);
                    outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
                    outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
                    return true;
                }
                else
                {
                    outToItems = new string[] { };
                    outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
                    outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
                    return false;
                }
            }
            catch (UserException e)
            {
                outToItems = new string[] { };
                outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
                outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lowercases the first part and throws UserException unless it is kicker.
        /// </summary>
        private static string doGetKicker(string inItem)
        {
            string tIitem = inItem.ToLower();
            if (tIitem != "kicker")
            {
                throw new UserException("Invalid 1st Item(Not Kicker)");
            }
            return tIitem;
        }

        /// <summary>
        /// Returns the code produced by Code_LB4TaskCD.Check rather than the input text, so the
        /// normalized address carries that form.
        /// </summary>
        private static string doGetTaskCD(string inItem)
        {
            string tCode;
            if (Code_LB4TaskCD.CheckResultCode.OK != Code_LB4TaskCD.Check(inItem, out tCode))
            {
                throw new UserException("Invalid TaskCD");
            }
            return tCode;
        }
        /// <summary>
        /// Substitutes every %OwnerCD% and %Token% in the configured CloudWatch template.
        /// string.Replace matches ordinally, so the placeholders are case-sensitive.
        /// </summary>
        public static string GetCloudWatchRelayPoint(string inOwnerCD, string inToken)
        {
            return INISystemValues.GetInstance().WebHook_RelayPoint_CloudWatch.Replace("%OwnerCD%", inOwnerCD).Replace("%Token%", inToken);
        }
        /// <summary>
        /// Substitutes %Token% into the e-mail relay template in the same way.
        /// </summary>
        public static string GetSendGridRelayPoint(string inToken)
        {
            return INISystemValues.GetInstance().WebHook_RelayPoint_EMail.Replace("%Token%", inToken);
        }
    }
}
