using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// プロセス間通信用ベースクラス
    /// </summary>
    public class ProcessCommunication : MarshalByRefObject
    {
        /// <summary>
        /// Clientチャネル設定最終チェック用
        /// </summary>
        private static bool s_EnterdClientChannel = false;
        /// <summary>
        /// Holds the port names already mapped as client types in this AppDomain; FindChannelName
        /// scans it in order.
        /// </summary>
        private static List<string> s_ChannelNameList = new List<string>();

        /// <summary>
        /// Client側の登録
        /// </summary>
        /// <param name="inType"></param>
        /// <param name="inChannelName"></param>
        protected static void SetClientObject(Type inType)
        {
            //チャネル設定
            if(!s_EnterdClientChannel)
            {
                // The flag is checked once without the mutex to skip locking after the first call,
                // and again inside it, so the client channel is registered at most once.
                using (WaitMutex tempMutex = new WaitMutex("lorrevia.com.Bridge.Common.ProcessCommunication.ClientChannel"))
                {
                    if (!s_EnterdClientChannel)
                    {
                        ChannelServices.RegisterChannel(new IpcClientChannel(), true);
                        s_EnterdClientChannel = true;
                    }
                }
            }

            //ポート名チェック
            string tempChannelName = GetChannelName(inType);

            if (!FindChannelName(tempChannelName))
            {
                using (WaitMutex tempMutex = new WaitMutex("lorrevia.com.Bridge.Common.ProcessCommunication.ChannelName"))
                {
                    if (FindChannelName(tempChannelName))
                    {
                        return;
                    }

                    RemotingConfiguration.RegisterWellKnownClientType(inType, @"ipc://" + tempChannelName + "/action");
                    s_ChannelNameList.Add(tempChannelName);
                }
            }
        }

        private static bool FindChannelName(string inChannelName)
        {
            foreach (string tempName in s_ChannelNameList)
            {
                if (tempName == inChannelName)
                {
                    return true;
                }
            }
            return false;
        }

        private static string GetChannelName(Type inType)
        {
            // Only Type.Name is used, without the namespace, so types with the same short name map
            // to the same port name.
            return @"AppBridge_" + inType.Name;
        }

        /// <summary>
        /// Server側の登録
        /// </summary>
        /// <param name="inType"></param>
        /// <param name="inChannelName"></param>
        protected static void SetServerObject(Type inType)
        {
            Hashtable tempHash = new Hashtable();
            tempHash["portName"] = GetChannelName(inType);
            // This group lets processes running under any account connect to the port, which
            // matters when client and server run as different users.
            tempHash["authorizedGroup"] = "Everyone";

            ChannelServices.RegisterChannel(new IpcServerChannel(tempHash, null), true);
            RemotingConfiguration.RegisterWellKnownServiceType(inType, "action", WellKnownObjectMode.Singleton);
        }
    }
}
