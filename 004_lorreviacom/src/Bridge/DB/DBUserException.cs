using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Raised by the data layer for a request it refuses, such as a bad settings line or a lock
	/// read without a transaction.
	/// </summary>
	public class DBUserException : UserException
	{
		public DBUserException( string inMessage ) : base( inMessage ) { }
	}
}
