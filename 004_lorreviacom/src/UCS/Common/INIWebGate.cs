/*
 * Holds two web gate settings, an interval in minutes (default 10) and a direct-access switch
 * (default true), read from their own INI file in the BRG INI folder. Each setter writes the file
 * at once through Save and then reloads, so after an assignment the in-memory value is the one
 * read back from disk. Refresh re-reads only when the file has changed.
 */
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Common
{
    public class INIWebGate
    {
        // INI
        private const string c_FileName = @"UCSWebGate.ini";
        private static INIFile s_INIFile;

        // PrimaryIntervalMinutes
        private const string c_PrimaryIntervalMinutes = "PrimaryIntervalMinutes";
        private static int s_PrimaryIntervalMinutes;
        private static bool s_UpdatedPrimaryIntervalMinutes;

        // UseDirectAnotherAccess
        private const string c_UseDirectAnotherAccess = "UseDirectAnotherAccess";
        private static bool s_UseDirectAnotherAccess;
        private static bool s_UpdatedUseDirectAnotherAccess;

        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }

        public static int PrimaryIntervalMinutes
        {
            get
            {
                return s_PrimaryIntervalMinutes;
            }
            set
            {
                // Any value is accepted, and it is written even when equal to the current one,
                // since the flag is set every time.
                s_PrimaryIntervalMinutes = value;
                s_UpdatedPrimaryIntervalMinutes = true;

                Save();
                Reload();
            }
        }

        public static bool UseDirectAnotherAccess
        {
            get
            {
                return s_UseDirectAnotherAccess;
            }
            set
            {
                s_UseDirectAnotherAccess = value;
                s_UpdatedUseDirectAnotherAccess = true;

                // Save must run before Reload: Reload builds a fresh INI object and doLoad clears
                // the flags, which would drop the unsaved change.
                Save();
                Reload();
            }
        }

        static INIWebGate()
        {
            Reload();
        }

        public static void Reload()
        {
            s_INIFile = new INIFile(UCSEnvironments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }
        private static void doLoad()
        {
            // PrimaryIntervalMinutes
            s_PrimaryIntervalMinutes = s_INIFile[c_PrimaryIntervalMinutes].GetIntSingleValue(10);

            // UseDirectAnotherAccess
            s_UseDirectAnotherAccess = s_INIFile[c_UseDirectAnotherAccess].GetBoolSingleValue(true);

            // Clearing the flags after a load means only later assignments mark keys for writing.
            doClear();
        }
        private static void doClear()
        {
            s_UpdatedPrimaryIntervalMinutes = false;
            s_UpdatedUseDirectAnotherAccess = false;
        }

        public static void Refresh()
        {
            // 変更が無いなら無視
            if (!s_INIFile.Refresh())
            {
                return;
            }
            doLoad();
        }
        /// <summary>
        /// Writes only the flagged keys into the INI object, saves the file under
        /// UCSEnvironments.SystemCD, and clears the flags.
        /// </summary>
        public static void Save()
        {
            // 変更部分のみ出力
            if (s_UpdatedPrimaryIntervalMinutes)
            {
                s_INIFile[c_PrimaryIntervalMinutes].SetIntSingleValue(s_PrimaryIntervalMinutes);
            }
            if (s_UpdatedUseDirectAnotherAccess)
            {
                s_INIFile[c_UseDirectAnotherAccess].SetBoolSingleValue(s_UseDirectAnotherAccess);
            }

            // 保存
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // 更新情報
            doClear();
        }
    }
}
