/*
 * Holds the mail attachment size limits as static values read from their own INI file, in the
 * folder given by INISystem.INIFileFolderPath. The defaults are 10240 KB for the maximum and 256
 * KB for the split size. Setters only flag changed values. Nothing reaches disk until Save, which
 * writes the flagged keys and clears the flags.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;


namespace lorrevia.com.UCS.Common
{
    public class INIUCSMail
    {
        // INI
        private const string c_INIFileName = "UCSMail.ini";
        private static INIFile s_INIFile;

        // AttachFileMaximumSizeKB
        private const string c_AttachFileMaximumSizeKB = "AttachFileMaximumSizeKB";
        private static long s_AttachFileMaximumSizeKB;
        private static bool s_UpdateAttachFileMaximumSizeKB;

        // AttachFileSeparateSizeKB
        private const string c_AttachFileSeparateSizeKB = "AttachFileSeparateSizeKB";
        private static int s_AttachFileSeparateSizeKB;
        private static bool s_UpdateAttachFileSeparateSizeKB;

        static INIUCSMail()
        {
            Reload();
        }

        public static void Reload()
        {
            // Reading INISystem.INIFileFolderPath runs that class's static load first and creates
            // the folder on first access.
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_INIFileName, false, false);
            doLoad();
        }
        private static void doLoad()
        {
            // AttachFileMaximumSizeKB
            s_AttachFileMaximumSizeKB = s_INIFile[c_AttachFileMaximumSizeKB].GetLongSingleValue(10240);

            // AttachFileSeparateSizeKB
            s_AttachFileSeparateSizeKB = s_INIFile[c_AttachFileSeparateSizeKB].GetIntSingleValue(256);
        }

        public static void Save()
        {
            // AttachFileMaximumSizeKB
            if (s_UpdateAttachFileMaximumSizeKB)
            {
                s_INIFile[c_AttachFileMaximumSizeKB].SetLongSingleValue(s_AttachFileMaximumSizeKB);
            }

            // AttachFileSeparateSizeKB
            if (s_UpdateAttachFileSeparateSizeKB)
            {
                s_INIFile[c_AttachFileSeparateSizeKB].SetIntSingleValue(s_AttachFileSeparateSizeKB);
            }

            // INI
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // 更新情報
            s_UpdateAttachFileMaximumSizeKB = false;
            s_UpdateAttachFileSeparateSizeKB = false;
        }

        public static long AttachFileMaximumSizeKB
        {
            get
            {
                return s_AttachFileMaximumSizeKB;
            }
            set
            {
                // Assigning the current value does nothing, so Save does not rewrite an unchanged
                // key.
                if (s_AttachFileMaximumSizeKB != value)
                {
                    s_UpdateAttachFileMaximumSizeKB = true;
                    s_AttachFileMaximumSizeKB = value;
                }
            }
        }
        public static long AttachFileMaximumSizeBytes
        {
            get
            {
                // Converts KB to bytes. The default 10240 gives 10240 × 1024 = 10485760 bytes, the
                // limit MailFile checks each attachment against.
                return (long)(s_AttachFileMaximumSizeKB * 1024);
            }
        }

        public static int AttachFileSeparateSizeKB
        {
            get
            {
                return s_AttachFileSeparateSizeKB;
            }
            set
            {
                if (s_AttachFileSeparateSizeKB != value)
                {
                    s_UpdateAttachFileSeparateSizeKB = true;
                    s_AttachFileSeparateSizeKB = value;
                }
            }
        }
        public static int AttachFileSeparateSizeBytes
        {
            get
            {
                // Computed in int arithmetic, so the result only fits for values up to 2097151 KB.
                // The default 256 gives 262144 bytes per chunk read by MailFile.
                return s_AttachFileSeparateSizeKB * 1024;
            }
        }
    }
}
