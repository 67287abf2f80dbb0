/*
 * Thrown by INIRelayENV.CheckSetting2Throw when relay settings are incomplete. It carries only a
 * message.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    public class RelaySettingErrorException : UserException
    {
        public RelaySettingErrorException(String inMessage) : base(inMessage)
        {
        }
    }
}
