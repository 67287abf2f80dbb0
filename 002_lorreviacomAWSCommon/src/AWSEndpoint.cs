/*
 * Describes AWS regions read from INIAWSEnvironments' Endpoints lines and serves them as cached
 * arrays, built on first access. Both arrays are sorted case-insensitively by SystemName: one
 * holds every entry and the other only those flagged S3Standard. The private CSVString setter
 * parses each line, filling in defaults for missing fields, and lookups by system name scan the
 * full array.
 */
using System;
using System.Collections.Generic;

namespace lorrevia.com.AWS.Common {

	public class AWSEndpoint {
		private static AWSEndpoint[] s_AWSEndpoints;
		private static AWSEndpoint[] s_AWSEndpoints_S3Standard;
		public static string SystemName_Tokyo { get { return "ap-northeast-1"; } }
		public static string SystemName_Singapore { get { return "ap-southeast-1"; } }

		public static AWSEndpoint[] AWSEndpoints {
			get {
				if (AWSEndpoint.s_AWSEndpoints == null) {
					List<AWSEndpoint> list = new List<AWSEndpoint>();
					foreach (string endpointString in INIAWSEnvironments.INIInstance.Endpoints) {
						list.Add(new AWSEndpoint(endpointString));
					}
					list.Sort(new Comparison<AWSEndpoint>(AWSEndpoint.Compare));
					AWSEndpoint.s_AWSEndpoints = list.ToArray();
				}
				return AWSEndpoint.s_AWSEndpoints;
			}
		}
		public static AWSEndpoint[] AWSEndpoints_S3Standard {
			get {
				if (AWSEndpoint.s_AWSEndpoints_S3Standard == null) {
					List<AWSEndpoint> list = new List<AWSEndpoint>();
					foreach (string endpointString in INIAWSEnvironments.INIInstance.Endpoints) {
						AWSEndpoint endpoint = new AWSEndpoint(endpointString);
						if (endpoint.S3Standard) {
							list.Add(endpoint);
						}
					}
					list.Sort(new Comparison<AWSEndpoint>(AWSEndpoint.Compare));
					AWSEndpoint.s_AWSEndpoints_S3Standard = list.ToArray();
				}
				return AWSEndpoint.s_AWSEndpoints_S3Standard;
			}
		}
		/// <summary>
		/// Linear, case-insensitive match on SystemName; the first match wins.
		/// </summary>
		public static AWSEndpoint GetAWSEndpoint(string inRegionSystemName) {
			foreach (AWSEndpoint endpoint in AWSEndpoint.AWSEndpoints) {
				if (string.Compare(endpoint.SystemName, inRegionSystemName, true) == 0) {
					return endpoint;
				}
			}
			return null;
		}
		public static string GetAWSRegionDisplayName(string inRegionSystemName) {
			AWSEndpoint endpoint = AWSEndpoint.GetAWSEndpoint(inRegionSystemName);
			// An unknown region shows as its own system name instead of failing.
			if (endpoint == null) {
				return inRegionSystemName;
			}
			return endpoint.DisplayName;
		}
		public string DisplayName { get; private set; }
		public string SystemName { get; private set; }
		public string EditedAWSEndpoint { get { return this.SystemName + "/" + this.DisplayName; } }
		public bool S3Standard { get; private set; }
		public string S3Endpoint { get; private set; }
		public AWSEndpoint(string inEndpointString) {
			this.CSVString = inEndpointString;
		}
		public string CSVString {
			get {
				// Writes all four fields, so a parsed endpoint round-trips with its defaulted
				// S3Standard and S3Endpoint made explicit.
				Bridge.Common.CSV csv = new Bridge.Common.CSV(4);
				csv[0] = this.DisplayName;
				csv[1] = this.SystemName;
				csv[2] = this.S3Standard.ToString();
				csv[3] = this.S3Endpoint;
				return csv.Plain;
			}
			private set {
				Bridge.Common.CSV csv = new Bridge.Common.CSV(value, Bridge.Common.CSV.StringStyle.Enhanced);
				this.DisplayName = csv[0];
				this.SystemName = csv[1];
				// Two fields mean S3Standard defaults to true. "Asia Pacific
				// (Osaka),ap-northeast-3,False" has three fields, so bool.Parse reads False; it
				// throws on text it cannot parse.
				if (csv.Items.Length == 2) {
					this.S3Standard = true;
				} else {
					this.S3Standard = bool.Parse(csv[2]);
				}
				// Without a fourth field the S3 host is built from the system name; for example,
				// us-west-2 gives s3-us-west-2.amazonaws.com.
				if (csv.Items.Length < 4) {
					this.S3Endpoint = "s3-" + this.SystemName + ".amazonaws.com";
				} else {
					this.S3Endpoint = csv[3];
				}
			}
		}
		public static int Compare(AWSEndpoint inX, AWSEndpoint inY) {
			return string.Compare(inX.SystemName, inY.SystemName, true);
		}
	}
}
