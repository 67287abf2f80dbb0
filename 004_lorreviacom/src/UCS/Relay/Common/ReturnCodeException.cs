/*
 * Exception holding a message plus a NotRelay flag that is set once at construction.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    public class ReturnCodeException : UserException
    {
        public Boolean NotRelay { get; private set; }
        public ReturnCodeException(String inMessage, Boolean inNotRelay) : base(inMessage)
        {
            this.NotRelay = inNotRelay;
        }
    }
}
