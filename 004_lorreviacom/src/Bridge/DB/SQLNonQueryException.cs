/*
 * Signals that an insert, update or delete did not affect exactly one row.
 */
using System;

namespace lorrevia.com.Bridge.DB
{
	public class SQLNonQueryException : ApplicationException
	{
		public SQLNonQueryException( string inMessage ) : base( inMessage ) { }
	}
}
