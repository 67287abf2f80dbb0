using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4APIControlException 
	/// </summary>
	public class LB4APIControlException : UserException
	{
		/// <summary>
		/// LB4APIControlExceptionクラスを初期化
		/// </summary>
		/// <param name="inMessage">メッセージ文字列</param>
        public LB4APIControlException(String inMessage)
            : base(inMessage)
        { }

        /// <summary>
        /// LB4APIControlExceptionクラスを初期化
        /// </summary>
        /// <param name="inMessage">メッセージ文字列</param>
        /// <param name="inException">Exception</param>
        public LB4APIControlException(String inMessage, Exception inException)
            : base(inMessage, inException)
        { }
	}
}
