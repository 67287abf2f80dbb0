/*
 * Builds a relay REST client from an INI file chosen by command-line arguments.
 * SetArgumentDictionary supplies default -ifp and -ini values, the constructor reads them back
 * from EXEArguments, and the settings and client are created lazily on first access. It loads its
 * own INIRelayENV from that path rather than the shared instance.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Rest;
using System;
using System.Collections.Generic;
using System.IO;


namespace lorrevia.com.UCS.Relay.Common
{
    public class INIRestClient : DisposeBase
    {
        public const String c_INIFileFolderPath = "-ifp";
        public const String c_INIFileName = "-ini";

        /// <summary>
        /// Dictionary.Add throws if either key is already present, so this can run only once per
        /// dictionary.
        /// </summary>
        public static void SetArgumentDictionary(Dictionary<String, String> inArgumentDictionary)
        {
            inArgumentDictionary.Add(INIRestClient.c_INIFileFolderPath, UCSEnvironments.BRGEnvironments.INIFileFolderPath);
            inArgumentDictionary.Add(INIRestClient.c_INIFileName, INIRelayENV.DefaultFileName);
        }


        public String INIFileFolderPath { get; private set; }
        public String INIFileName { get; private set; }


        private INIRelayENV m_INIRelayENV;
        public INIRelayENV INIRelayENV
        {
            get
            {
                if (m_INIRelayENV == null)
                {
                    m_INIRelayENV = doGetINIRelayENV();
                }
                return m_INIRelayENV;
            }
        }

        private INIRelayENV doGetINIRelayENV()
        {
            DirectoryInfo tFolderInfo;
            // The folder and then the file are each checked first for a valid path and then for
            // existence. Each failure raises its own EXEArgumentsErrorException message.
            if (FileControl.CheckFolderPath(this.INIFileFolderPath, out tFolderInfo) != CheckPathResultCode.OK) throw new EXEArgumentsErrorException("Invalid -ifp");
            if (!tFolderInfo.Exists) throw new EXEArgumentsErrorException("Not Found -ifp");

            FileInfo tFileInfo;
            if (FileControl.CheckFilePath(Path.Combine(tFolderInfo.FullName, this.INIFileName), out tFileInfo) != CheckPathResultCode.OK) throw new EXEArgumentsErrorException("Invalid -ini");
            if (!tFileInfo.Exists) throw new EXEArgumentsErrorException("Not Found -ini");


            INIRelayENV tINIRelayENV = new INIRelayENV(tFileInfo);
            // Throws when the file has no FQDN. Because this happens before the result is cached,
            // the next access reads the file again.
            tINIRelayENV.CheckSetting2Throw();
            return tINIRelayENV;
        }



        private UCSRestClient m_UCSRestClient;
        public UCSRestClient UCSRestClient
        {
            get
            {
                if (m_UCSRestClient == null)
                {
                    // Built once from the loaded settings and reused until ReleaseClient clears
                    // it.
                    m_UCSRestClient = this.INIRelayENV.GetUCSRestClient();
                }
                return m_UCSRestClient;
            }
        }

        public INIRestClient(EXEArguments inEXEArguments) {
            this.AddRelease(this.doRelease);
            this.INIFileFolderPath = inEXEArguments[INIRestClient.c_INIFileFolderPath];
            this.INIFileName = inEXEArguments[INIRestClient.c_INIFileName];
        }

        private void doRelease()
        {
            this.ReleaseClient();
        }

        public void ReleaseClient()
        {
            // Returns at once when no client exists, so the method can run more than once.
            if (m_UCSRestClient == null) return;
            m_UCSRestClient.Dispose();
            m_UCSRestClient = null;
        }
    }
}
