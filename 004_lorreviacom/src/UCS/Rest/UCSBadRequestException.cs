/*
 * Bad-request exception that passes the BRGResultInfo held in its UCSResultInfo to
 * BRGRestException and keeps the whole UCSResultInfo for callers.
 */
using lorrevia.com.Bridge.Rest;
using lorrevia.com.UCS.Common;
using System;

namespace lorrevia.com.UCS.Rest
{
    public class UCSBadRequestException : BRGRestException
    {
        public UCSResultInfo UCSResultInfo { get; private set; }

        public UCSBadRequestException(String inMessage, UCSResultInfo inUCSRestInfo)
            : base(inMessage, inUCSRestInfo.BRGResultInfo)
        {
            this.UCSResultInfo = inUCSRestInfo;
        }

    }
}
