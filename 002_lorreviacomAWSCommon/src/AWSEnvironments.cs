/*
 * Creates and keeps one BRGEnvironments for system code "AWS" on first access; INIAWSEnvironments
 * takes its INIFileFolderPath to find its INI file.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common {

	public class AWSEnvironments {
		private static BRGEnvironments s_BRGEnvironments;
		public static string SystemCD { get { return "AWS"; } }
		public static BRGEnvironments BRGEnvironments {
			get {
				if (AWSEnvironments.s_BRGEnvironments == null) {
					AWSEnvironments.s_BRGEnvironments = new BRGEnvironments(AWSEnvironments.SystemCD);
				}
				return AWSEnvironments.s_BRGEnvironments;
			}
		}
	}
}
