/*
 * Static console helpers that print one labelled value per line, with the title left-padded into a
 * 36-character column. Most overloads print nothing for null or empty input, so absent optional
 * values leave no line. Several enum overloads format the value as text and pass it to the string
 * overload. ShowStepSelects and ShowStepRelays print a white section header followed by one line
 * per entry. ShowStepSelects resolves node keys to node codes with one REST call per entry.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Json;
using lorrevia.com.UCS.Json;
using lorrevia.com.UCS.Rest;

namespace lorrevia.com.LB4.Common
{
    public class ShowCommon
    {
        /// <summary>
        /// Titles shorter than this are padded with spaces; longer titles are left as they are, so
        /// the value follows them directly.
        /// </summary>
        private const int c_TitleLength = 36;

        /// <summary>
        /// Null or empty text prints no line at all, not even the title.
        /// </summary>
        public static void Write(string inTitle, string inValue)
        {
            if (string.IsNullOrEmpty(inValue))
            {
                return;
            }

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            Console.Write(inValue);
            Console.WriteLine();
        }

        public static void Write(string inTitle, int? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            // Formatted with digit grouping, e.g. 1234567 becomes 1,234,567 in a culture that uses
            // comma grouping.
            Console.Write(inValue.Value.ToString("#,##0"));
            Console.WriteLine();
        }

        public static void Write(string inTitle, bool? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            Console.Write(inValue.ToString());
            Console.WriteLine();
        }

        public static void Write(string inTitle, JsonAgentTypeCode? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            // The nullable's ToString gives the enum member name, which then goes through the
            // string overload's empty check.
            Write(inTitle, inValue.ToString());
        }

        public static void Write(string inTitle, JsonRunNodeTypeCode? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Write(inTitle, inValue.ToString());
        }

        public static void Write(string inTitle, JsonScriptTypeCode? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Write(inTitle, inValue.ToString());
        }

        public static void Write(string inTitle, JsonShutdownRequestCode? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Write(inTitle, inValue.ToString());
        }

        public static void Write(string inTitle, JsonAccessKeyTypeCode? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Write(inTitle, inValue.ToString());
        }

        /// <summary>
        /// Unlike the other nullable enum overloads, this one writes the line directly instead of
        /// going through the string overload.
        /// </summary>
        public static void Write(string inTitle, JsonConsoleEncodingCode? inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            Console.Write(inValue.ToString());
            Console.WriteLine();
        }

        /// <summary>
        /// Non-nullable, so this overload always prints a line.
        /// </summary>
        public static void Write(string inTitle, JsonScheduleTypeCode inValue)
        {
            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            Console.Write(inValue.ToString());
            Console.WriteLine();
        }

        /// <summary>
        /// Prints the names comma-separated on one line; null or empty input prints nothing.
        /// </summary>
        public static void Write(string inTitle, JsonWeekTypeCode[] inValues)
        {
            if (inValues == null)
            {
                return;
            }

            if (inValues.Length == 0)
            {
                return;
            }

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));

            for (int i = 0; i < inValues.Length; i++)
            {
                if (i > 0)
                {
                    Console.Write(",");
                }

                Console.Write(inValues[i].ToString());
            }
            Console.WriteLine();
        }

        public static void Write(string inTitle, JsonHolidayShiftTypeCode inValue)
        {
            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            Console.Write(inValue.ToString());
            Console.WriteLine();
        }

        public static void Write(string inTitle, UTCDateTime inValue)
        {
            if (inValue == null)
            {
                return;
            }

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            Console.Write(inValue.ToDisplayDateTimeWithMillisec() + " [UTC]");
            Console.WriteLine();
        }

        /// <summary>
        /// Unlike the other array overloads, an empty array still prints a line with the text
        /// NoNumber; only null prints nothing.
        /// </summary>
        public static void Write(string inTitle, int[] inValues)
        {
            if (inValues == null)
            {
                return;
            }

            if (inValues.Length == 0)
            {
                Console.Write(inTitle.PadRight(c_TitleLength, ' '));
                Console.Write("NoNumber");
                Console.WriteLine();
                return;
            }

            string[] paramValues = new string[inValues.Length];
            for (int i = 0; i < inValues.Length; i++)
            {
                paramValues[i] = inValues[i].ToString();
            }

            CSV csv = new CSV(paramValues);

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));
            Console.Write(csv.Plain);
            Console.WriteLine();
        }

        public static void Write(string inTitle, string[] inValues)
        {
            if (inValues == null)
            {
                return;
            }

            if (inValues.Length == 0)
            {
                return;
            }

            Console.Write(inTitle.PadRight(c_TitleLength, ' '));

            for (int i = 0; i < inValues.Length; i++)
            {
                if (i > 0)
                {
                    Console.Write(",");
                }

                Console.Write(inValues[i]);
            }
            Console.WriteLine();
        }

        /// <summary>
        /// The title appears only on the first line, and later lines get a blank, padded title
        /// column. Example: title Vars with values a and b prints "Vars" padded to 36 then a, then
        /// 36 spaces then b.
        /// </summary>
        public static void Write_MultiLine(string inTitle, string[] inValues)
        {
            if (inValues == null)
            {
                return;
            }

            if (inValues.Length == 0)
            {
                return;
            }

            string paramTitle = inTitle;
            foreach (string paramValue in inValues)
            {
                Console.Write(paramTitle.PadRight(c_TitleLength, ' '));
                Console.Write(paramValue.ToString());
                Console.WriteLine();
                paramTitle = string.Empty;
            }
        }

        /// <summary>
        /// Each variable is formatted as Key:Value and printed one per line; an empty array prints
        /// nothing.
        /// </summary>
        public static void Write(string inTitle, JsonVariable[] inVariables)
        {
            if (inVariables.Length == 0)
            {
                return;
            }

            string[] paramAllVariables = new string[inVariables.Length];
            for (int i = 0; i < paramAllVariables.Length; i++)
            {
                paramAllVariables[i] = inVariables[i].Key + ":" + inVariables[i].Value;
            }

            Write_MultiLine(inTitle, paramAllVariables);
        }

        /// <summary>
        /// An empty array skips the header as well. For Node entries, the key is a node ID that is
        /// shown as its node code, and other types print their key as it is.
        /// </summary>
        public static void ShowStepSelects(UCSRestClient inUCSRestClient, string inOwnerID, JsonStepSelect[] inStepSelects)
        {
            if (inStepSelects.Length == 0)
            {
                return;
            }

            Console.WriteLine();
            ConsoleCommon.WriteLine("Step Select Info", ConsoleColor.White);

            foreach (JsonStepSelect paramStepSelect in inStepSelects)
            {
                if (paramStepSelect.StepSelectType == JsonStepSelectTypeCode.Node)
                {
                    Write(paramStepSelect.StepSelectType.ToString(), doGetNodeCD(inUCSRestClient, inOwnerID, paramStepSelect.StepSelectKey));
                }
                else
                {
                    Write(paramStepSelect.StepSelectType.ToString(), paramStepSelect.StepSelectKey);
                }
            }
        }

        /// <summary>
        /// Fetches the node for this owner and ID; a BadRequest with error code E9212 yields the
        /// placeholder *UnknownNode*, while any other BadRequest error code is rethrown.
        /// </summary>
        private static string doGetNodeCD(UCSRestClient inUCSRestClient, string inOwnerID, string inNodeID)
        {
            UCSResultInfo paramUCSResultInfo = inUCSRestClient.Get(string.Format("/api/2014-11-23/Owners/{0}/Nodes/{1}", inOwnerID, inNodeID));
            if (paramUCSResultInfo.HttpStatus == System.Net.HttpStatusCode.BadRequest)
            {
                if (paramUCSResultInfo.BadRequest_ErrorCD != UCS.Common.BadRequest_ErrorCD.E9212)
                {
                    throw paramUCSResultInfo.UCSBadRequestException;
                }

                return "*UnknownNode*";
            }

            JsonNode paramJsonNode = JsonNode.GetObject(paramUCSResultInfo.Content);

            return paramJsonNode.NodeCD;
        }

        /// <summary>
        /// Each relay prints its previous step code as the title and its SelectReturnCDs through
        /// the matching Write overload; an empty array skips the header.
        /// </summary>
        public static void ShowStepRelays(JsonStepRelay[] inStepRelays)
        {
            if (inStepRelays.Length == 0)
            {
                return;
            }

            Console.WriteLine();
            ConsoleCommon.WriteLine("Previous Step Info", ConsoleColor.White);

            foreach (JsonStepRelay paramStepRelay in inStepRelays)
            {
                Write(paramStepRelay.PreviousStepCD, paramStepRelay.SelectReturnCDs);
            }
        }
    }
}
