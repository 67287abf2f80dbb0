/*
 * Collects the OS product name, service pack, version and build in the constructor. It reads them
 * from the HKLM "Windows NT\CurrentVersion" key, or from Environment.OSVersion when that key
 * cannot be opened, and GetVersionType records which source and registry layout were used. The
 * properties combine these values into display strings; StandardDisplayString is built on first
 * access and cached, and the inputs are set only in the constructor.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace lorrevia.com.Bridge.Common
{
    public class WindowsOSVersion
    {
        public enum GetVersionTypeCode
        {
            /// <summary>
            /// Besides recording the source, Reg_2016 switches the separator in Version_Build from
            /// "." to "-".
            /// </summary>
            doNet = 100,
            Reg_2012R2 = 200,
            Reg_2016 = 300,
        }

        private string m_ProductName;
        private string m_StandardDisplayString;

        public GetVersionTypeCode GetVersionType { get; private set; }

        public string ProductName
        {
            get
            {
                if (string.IsNullOrEmpty(m_ProductName))
                {
                    // doGetOldVersion sets the name to null, so the fallback path always shows
                    // this placeholder.
                    return "Windows ???";
                }
                else
                {
                    return m_ProductName;
                }
            }
        }

        public string CSDVersion { get; private set; }

        public string CSDVersion_Short
        {
            get
            {
                // The comparison ignores case; for example, "Service Pack 1" becomes "SP1", and
                // any other text, including "", passes through unchanged.
                if (CSDVersion.ToLower().StartsWith("service pack "))
                {
                    return "SP" + CSDVersion.Substring("service pack ".Length);
                }
                else
                {
                    return CSDVersion;
                }
            }
        }

        public string CurrentVersion { get; private set; }

        public string CurrentBuild { get; private set; }

        public string ProductName_CSDVersdion
        {
            get
            {
                if (CSDVersion.Length == 0)
                {
                    return ProductName;
                }
                else
                {
                    return ProductName + " " + CSDVersion;
                }
            }
        }

        public string ProductName_CSDVersdion_Short
        {
            get
            {
                // CSDVersion_Short is empty only when CSDVersion is empty, so this returns the
                // bare product name in the same cases as ProductName_CSDVersdion.
                if (CSDVersion_Short.Length == 0)
                {
                    return ProductName;
                }
                else
                {
                    return ProductName + " " + CSDVersion_Short;
                }
            }
        }

        public string Version_Build
        {
            get
            {
                // When both parts are present, they are joined by "-" for Reg_2016 (ReleaseID
                // "1607" and build "14393.1234" give "1607-14393.1234") and by "." otherwise
                // ("6.3" and "9600" give "6.3.9600"). When only one part is present, it is
                // returned alone.
                if (CurrentVersion.Length == 0)
                {
                    if (CurrentBuild.Length == 0)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CurrentBuild;
                    }
                }
                else
                {
                    if (CurrentBuild.Length == 0)
                    {
                        return CurrentVersion;
                    }
                    else
                    {
                        if (GetVersionType == GetVersionTypeCode.Reg_2016)
                        {
                            return CurrentVersion + "-" + CurrentBuild;
                        }
                        else
                        {
                            return CurrentVersion + "." + CurrentBuild;
                        }
                    }
                }
            }
        }

        public string StandardDisplayString
        {
            get
            {
                if (m_StandardDisplayString == null)
                {
                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                    tempDic.Add("%pss%", ProductName_CSDVersdion_Short);
                    tempDic.Add("%vb%", Version_Build);
                    // Built from the product and service-pack text and Version_Build in the form
                    // "name (version)"; the value is cached on first use.
                    m_StandardDisplayString = ConvertMethod.StringReplace("%pss% (%vb%)", tempDic, true);
                }

                return m_StandardDisplayString;
            }
        }

        public WindowsOSVersion()
        {
            // The key is opened read-only; a null result sends the constructor to the
            // Environment.OSVersion path.
            RegistryKey tempRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false);

            if (tempRegKey == null)
            {
                //取得できなかったらdotNet経由で取得
                GetVersionType = GetVersionTypeCode.doNet;
                // Returns early, so none of the registry values is read on this path.
                doGetOldVersion();

                return;
            }

            m_ProductName = doGetReg(tempRegKey, "ProductName");
            CSDVersion = doGetReg(tempRegKey, "CSDVersion");

            //Windows Server 2016対応
            CurrentVersion = doGetReg(tempRegKey, "ReleaseID");

            // A missing ReleaseID selects the older layout, where the version comes from the
            // "CurrentVersion" value instead.
            if (string.IsNullOrEmpty(CurrentVersion))
            {
                //～Windows Server 2012R2
                GetVersionType = GetVersionTypeCode.Reg_2012R2;
                CurrentVersion = doGetReg(tempRegKey, "CurrentVersion");
            }
            else
            {
                //Windows Server 2016～
                GetVersionType = GetVersionTypeCode.Reg_2016;
            }

            CurrentBuild = doGetReg(tempRegKey, "CurrentBuild");

            //Windows Server 2016対応
            int? tempUBR = doGetRegInt(tempRegKey, "UBR");
            // When UBR is present, it is appended as a fourth part; for example, build "14393"
            // with UBR 1234 becomes "14393.1234".
            if (tempUBR != null)
            {
                CurrentBuild = CurrentBuild + "." + tempUBR;
            }

            tempRegKey.Close();
        }

        private void doGetOldVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            m_ProductName = null;
            CSDVersion = os.ServicePack;
            CurrentVersion = os.Version.Major.ToString() + "." + os.Version.Minor.ToString();
            CurrentBuild = os.Version.Build.ToString();
        }

        private static string doGetReg(RegistryKey inRegKey, string inKey)
        {
            object tempObj = inRegKey.GetValue(inKey);

            if (tempObj == null)
            {
                return string.Empty;
            }

            // The cast expects a string (REG_SZ) value; a value of another type throws
            // InvalidCastException.
            string tempStr = (string)tempObj;

            if (string.IsNullOrEmpty(tempStr))
            {
                return string.Empty;
            }
            else
            {
                return tempStr;
            }
        }

        private static int? doGetRegInt(RegistryKey inRegKey, string inKey)
        {
            object tempObj = inRegKey.GetValue(inKey);

            if (tempObj == null)
            {
                return null;
            }

            // Unboxing expects a DWORD stored as int; a value of any other type throws
            // InvalidCastException.
            return (int)tempObj;
        }

    }
}
