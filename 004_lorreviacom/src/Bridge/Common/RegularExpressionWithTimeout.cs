/*
 * Runs CheckMethod.RegularExpression on a worker thread and waits up to a timeout for it to
 * finish. The worker stores Match, Unmatch or Exception in a field, together with any caught
 * exception, and then sets an event. Check returns Timeout if the event is not set in time;
 * otherwise it joins the worker and returns the stored result. Each Check call resets the event
 * and the exception first, so one instance can be checked more than once.
 */
using System;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
	public class RegularExpressionWithTimeout
	{
		public enum RegularExpressionResult
			: int
		{
			Match = 100
			,Unmatch = 200
			,Timeout = 300
			,Exception = 900
		}

		public string Data
		{
			get;
			private set;
		}
		public string Regular
		{
			get;
			private set;
		}
		public bool IgnoreCase
		{
			get;
			private set;
		}
		public bool SlimText
		{
			get;
			private set;
		}
		public Exception OccurredException
		{
			get;
			private set;
		}
		public RegularExpressionWithTimeout(string inData, string inRegular)
			: this(inData, inRegular, false, false)
		{ 
		}
		public RegularExpressionWithTimeout(string inData, string inRegular, bool inIgnoreCase)
			: this(inData, inRegular, inIgnoreCase, false)
		{
		}
		public RegularExpressionWithTimeout(string inData, string inRegular, bool inIgnoreCase, bool inSlimText)
		{
			this.Data = inData;
			this.Regular = inRegular;
			this.IgnoreCase = inIgnoreCase;
			this.SlimText = inSlimText;
			this.m_ManualResetEvent = new ManualResetEvent(false);
			this.OccurredException = null;
		}
		private ManualResetEvent m_ManualResetEvent;
		private RegularExpressionResult m_RegularExpressionResult;
		public RegularExpressionResult Check(int inTimeoutMilliseconds)
		{
			this.OccurredException = null;
			this.m_ManualResetEvent.Reset();
			System.Threading.Thread tmpThread = new Thread(this.doRegularException);
			tmpThread.Start();
			// A negative timeout other than Timeout.Infinite makes WaitOne throw
			// ArgumentOutOfRangeException.
			if (this.m_ManualResetEvent.WaitOne(inTimeoutMilliseconds) == false)
			{
				tmpThread.Abort();
				return RegularExpressionResult.Timeout;
			}
			// Joining ensures the worker has fully exited before its result field is read.
			tmpThread.Join();
			return this.m_RegularExpressionResult;
		}
		private void doRegularException()
		{
			try
			{
				if (CheckMethod.RegularExpression(this.Data, this.Regular, this.IgnoreCase, this.SlimText))
				{
					this.m_RegularExpressionResult = RegularExpressionResult.Match;
				}
				else
				{
					this.m_RegularExpressionResult = RegularExpressionResult.Unmatch;
				}
			}
			catch (Exception tmpException)
			{
				this.OccurredException = tmpException;
				this.m_RegularExpressionResult = RegularExpressionResult.Exception;
			}
			// Set only after the result and exception are stored, so a caller that wakes up reads
			// final values.
			this.m_ManualResetEvent.Set();
		}
	}
}
