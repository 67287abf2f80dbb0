/*
 * Holds fixed length limits, a deprecation message and separator strings. The UNC, registry and
 * directory separators each return the platform's directory separator character, while the drive
 * separator returns the volume separator character.
 */
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public class Constants
    {
        public const int MaxLengthOfFilePath = 259;
        public const int MaxLengthOfUserName = 20;
        public const int MaxLengthOfComputerName = 20;

        public const string c_ObsoleteMessage = "Use of this method is not recommended.It may be removed in the future version.";

		/// <summary>
		/// UNC
		/// </summary>
		public static string UNCSeparator { get { return Path.DirectorySeparatorChar.ToString(); ; } }
		/// <summary>
		/// Same value as DirectorySeparator; only the name differs.
		/// </summary>
		public static string RegistrySeparator { get { return Path.DirectorySeparatorChar.ToString(); ; } }
		public static string DriveSeparator { get { return Path.VolumeSeparatorChar.ToString(); ; } }
		public static string DirectorySeparator { get { return Path.DirectorySeparatorChar.ToString(); ; } }
	}
}
