/*
 * Loads the central environment settings from the INI file "UCSCentralENV.ini" once and exposes
 * them as read-only static integers. The file is opened from the folder given by
 * INISystem.INIFileFolderPath. Each setting is read under the key named by its constant, with a
 * built-in number passed to GetIntSingleValue. For example, 600 is passed for the clean command
 * timeout and 5120 for the shared owner DB size.
 */
namespace lorrevia.com.UCS.Central
{
  public class INICentralENV
  {
    private const string c_FileName = "UCSCentralENV.ini";

    private static lorrevia.com.Bridge.Common.INIFile s_INIFile;

    private const string c_DBCleanCommandTimeoutSeconds = "DBCleanCommandTimeoutSeconds";
    private static int s_DBCleanCommandTimeoutSeconds;

    private const string c_DefaultCommonDBSizeMB = "DefaultCommonDBSizeMB";
    private static int s_DefaultCommonDBSizeMB;

    private const string c_DefaultCommonDBLogSizeMB = "DefaultCommonDBLogSizeMB";
    private static int s_DefaultCommonDBLogSizeMB;

    private const string c_DefaultOwnerDBSizeMB = "DefaultOwnerDBSizeMB";
    private static int s_DefaultOwnerDBSizeMB;

    private const string c_DefaultOwnerDBLogSizeMB = "DefaultOwnerDBLogSizeMB";
    private static int s_DefaultOwnerDBLogSizeMB;

    private const string c_DefaultSharedOwnerDBSizeMB = "DefaultSharedOwnerDBSizeMB";
    private static int s_DefaultSharedOwnerDBSizeMB;

    private const string c_DefaultSharedOwnerDBLogSizeMB = "DefaultSharedOwnerDBLogSizeMB";
    private static int s_DefaultSharedOwnerDBLogSizeMB;



    /// <summary>
    /// 読み込み後に編集可能
    /// </summary>
    public static Bridge.Common.INIFile INIFile { get { return s_INIFile; } }

    /// <summary>
    /// These return the integers copied into the static fields during doLoad, so editing INIFile
    /// afterwards does not change them.
    /// </summary>
    public static int DBCleanCommandTimeoutSeconds { get { return s_DBCleanCommandTimeoutSeconds; } }

    public static int DefaultCommonDBSizeMB { get { return s_DefaultCommonDBSizeMB; } }
    public static int DefaultCommonDBLogSizeMB { get { return s_DefaultCommonDBLogSizeMB; } }

    public static int DefaultOwnerDBSizeMB { get { return s_DefaultOwnerDBSizeMB; } }
    public static int DefaultOwnerDBLogSizeMB { get { return s_DefaultOwnerDBLogSizeMB; } }

    public static int DefaultSharedOwnerDBSizeMB { get { return s_DefaultSharedOwnerDBSizeMB; } }
    public static int DefaultSharedOwnerDBLogSizeMB { get { return s_DefaultSharedOwnerDBLogSizeMB; } }

    /// <summary>
    /// The runtime runs this once, before the first use of any static member. If doLoad throws,
    /// every later access to the type fails with a TypeInitializationException.
    /// </summary>
    static INICentralENV()
    {
      doLoad();
    }

    private static void doLoad()
    {
      // The INIFile object is kept in s_INIFile, so the INIFile property returns this same
      // instance to callers.
      s_INIFile = new Bridge.Common.INIFile(UCS.Common.INISystem.INIFileFolderPath, c_FileName, false, false);

      // Every read below uses the same pattern: the key name from its constant, and the number
      // passed in for that key. Units follow the key names: seconds here, megabytes for the size
      // keys.
      s_DBCleanCommandTimeoutSeconds = s_INIFile[c_DBCleanCommandTimeoutSeconds].GetIntSingleValue(600);
      s_DefaultCommonDBSizeMB = s_INIFile[c_DefaultCommonDBSizeMB].GetIntSingleValue(1024);
      s_DefaultCommonDBLogSizeMB = s_INIFile[c_DefaultCommonDBLogSizeMB].GetIntSingleValue(512);
      s_DefaultOwnerDBSizeMB = s_INIFile[c_DefaultOwnerDBSizeMB].GetIntSingleValue(512);
      s_DefaultOwnerDBLogSizeMB = s_INIFile[c_DefaultOwnerDBLogSizeMB].GetIntSingleValue(256);
      s_DefaultSharedOwnerDBSizeMB = s_INIFile[c_DefaultSharedOwnerDBSizeMB].GetIntSingleValue(5120);
      s_DefaultSharedOwnerDBLogSizeMB = s_INIFile[c_DefaultSharedOwnerDBLogSizeMB].GetIntSingleValue(1024);
    }
  }
}
