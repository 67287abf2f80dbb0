/*
 * Holds one web gate route: a route code plus the host name and port an agent connects to, and the
 * host name and port a browser uses. A route can be built from explicit values or parsed from a
 * comma-separated entry of three or five fields. With three fields, or with the three-argument
 * constructor, the browser endpoint copies the agent endpoint. Only the CSV path validates the
 * route code.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class INIWebGateRoute
    {
        /// <summary>WebGateRouteCD</summary>
        public string WebGateRouteCD { get; private set; }

        /// <summary>Agent FQDN</summary>
        public string Agent_FQDN { get; private set; }

        /// <summary>Agent Port</summary>
        public int Agent_Port { get; private set; }

        /// <summary>Browser FQDN</summary>
        public string Browser_FQDN { get; private set; }

        /// <summary>Browser Port</summary>
        public int Browser_Port { get; private set; }

        /// <summary>
        /// Chains to the five-argument constructor, passing the same host and port for both the
        /// agent and the browser side.
        /// </summary>
        public INIWebGateRoute(string inWebGateRouteCD, string inFQDN, int inPort)
            : this(inWebGateRouteCD, inFQDN, inPort, inFQDN, inPort)
        {
        }

        public INIWebGateRoute(string inWebGateRouteCD, string inAgent_FQDN, int inAgent_Port, string inBrowser_FQDN, int inBrowser_Port)
        {
            this.WebGateRouteCD = inWebGateRouteCD;

            this.Agent_FQDN = inAgent_FQDN;
            this.Agent_Port = inAgent_Port;

            this.Browser_FQDN = inBrowser_FQDN;
            this.Browser_Port = inBrowser_Port;
        }

        public INIWebGateRoute(string inCSVString)
        {
            CSV csv = new CSV(inCSVString, CSV.StringStyle.Plain);

            // Only 3 fields (code, host, port) or 5 fields (also browser host and port) are
            // accepted. For example, "R1,host,8080,extra" has 4 fields and throws, with the whole
            // entry in the message.
            if (csv.Items.Length != 3 && csv.Items.Length != 5)
            {
                throw new UserException("WebGateRoute Error:" + inCSVString);
            }

            string allowChars;

            // The code is checked before any property is assigned, so a bad code fails without
            // leaving a half-filled object. The check result's name goes into the exception text.
            Code_WebGateRouteCD.CheckResultCode checkResult = Code_WebGateRouteCD.Check(csv[0], out allowChars);
            if (checkResult != Code_WebGateRouteCD.CheckResultCode.OK)
            {
                throw new UserException("WebGateRouteCD Error(" + checkResult.ToString() + "):" + inCSVString);
            }

            this.WebGateRouteCD = csv[0];
            this.Agent_FQDN = csv[1];
            // int.Parse throws for a non-numeric or out-of-range port. No further range check is
            // made on the value.
            this.Agent_Port = int.Parse(csv[2]);

            if (csv.Items.Length == 3)
            {
                this.Browser_FQDN = Agent_FQDN;
                this.Browser_Port = Agent_Port;
            }
            else
            {
                this.Browser_FQDN = csv[3];
                this.Browser_Port = int.Parse(csv[4]);
            }
        }

    }
}
