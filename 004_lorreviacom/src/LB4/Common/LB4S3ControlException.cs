/*
 * UserException type that LB4S3Control throws once its S3 retries run out.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	public class LB4S3ControlException : UserException
	{
		public LB4S3ControlException(string inMessage) : base(inMessage)
		{
		}
	}
}
