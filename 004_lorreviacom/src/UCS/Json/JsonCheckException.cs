/*
 * Raised when incoming JSON fails a field check, passing its message to UserException.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
	public class JsonCheckException : UserException
	{
		public JsonCheckException(String inMessage)
			: base(inMessage)
		{
		}
	}
}
