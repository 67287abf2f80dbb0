/*
 * Base for classes that write coded messages, looked up in the "LB4Common" resource, to the first
 * registered BRGLogWriter. Each message is tagged with the subclass's MethodName, the caller's
 * thread name and the managed thread id. Information and warning messages are dropped when no
 * writer exists, while error messages fall back to a colored console line. The exception variants
 * pass the caller's message and the exception text as the two values of a fixed message code.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Threading;

namespace lorrevia.com.LB4.Common
{
	public abstract class LB4WriteMessageBase : DisposeBase
	{
		public abstract string MethodName { get; }

		/// <summary>
		/// A null writer is allowed, and every Write method checks for it; OmitSubModuleInEventLog
		/// is set only on an existing writer.
		/// </summary>
		public LB4WriteMessageBase()
		{
			this.LB4Resource_LB4Common = new LB4Resource("LB4Common");
			this.BRGLogWriter = BRGLogWriter.FirstBRGLogWriter;
			if (this.BRGLogWriter == null)
				return;
			this.BRGLogWriter.OmitSubModuleInEventLog = true;
		}

		public BRGLogWriter BRGLogWriter { get; protected set; }

		public LB4Resource LB4Resource_LB4Common { get; protected set; }

		public void WriteInformationMessage(string inThreadName, int inMessageCD, params string[] inMessageValues)
		{
			if (this.BRGLogWriter == null)
				return;
			this.BRGLogWriter.WriteLogInformationMessage(this.doGetMessageSubModule(inThreadName), null, this.LB4Resource_LB4Common, inMessageCD, inMessageValues);
		}

		/// <summary>
		/// Resolves the same resource message the log writer would use and prints it after a blank
		/// line.
		/// </summary>
		private void doWriteConsole(ConsoleColor inConsoleColor, int inMessageCD, params string[] inMessageValues)
		{
			string message = this.LB4Resource_LB4Common.GetMessage(inMessageCD, inMessageValues);
			Console.WriteLine();
			ConsoleCommon.WriteLine(message, inConsoleColor);
		}

		public void WriteWarningMessage(string inThreadName, int inMessageCD, params string[] inMessageValues)
		{
			if (this.BRGLogWriter == null)
				return;
			this.BRGLogWriter.WriteLogWarningMessage(this.doGetMessageSubModule(inThreadName), null, this.LB4Resource_LB4Common, inMessageCD, inMessageValues);
		}

		/// <summary>
		/// Uses message code 9998 with two values. A UserException contributes only its Message,
		/// and other exceptions are formatted by UserException.GetExceptionMessage.
		/// </summary>
		public void WriteWarningExceptionMessage(string inThreadName, string inMessage, Exception inException)
		{
			if (inException is UserException)
			{
				if (this.BRGLogWriter == null)
					return;
				this.BRGLogWriter.WriteLogWarningMessage(this.doGetMessageSubModule(inThreadName), null, this.LB4Resource_LB4Common, 9998, inMessage, inException.Message);
			}
			else
			{
				if (this.BRGLogWriter == null)
					return;
				this.BRGLogWriter.WriteLogWarningMessage(this.doGetMessageSubModule(inThreadName), null, this.LB4Resource_LB4Common, 9998, inMessage, UserException.GetExceptionMessage(inException));
			}
		}

		/// <summary>
		/// Unlike information and warning messages, errors are not lost without a writer: they go
		/// to the console in yellow.
		/// </summary>
		public void WriteErrorMessage(string inThreadName, int inMessageCD, params string[] inMessageValues)
		{
			if (this.BRGLogWriter == null)
			{
				this.doWriteConsole(ConsoleColor.Yellow, inMessageCD, inMessageValues);
			}
			else
			{
				this.BRGLogWriter.WriteLogErrorMessage(this.doGetMessageSubModule(inThreadName), null, this.LB4Resource_LB4Common, inMessageCD, inMessageValues);
			}
		}

		/// <summary>
		/// Same split as the warning variant but with code 9999, and it prints a red console line
		/// when no writer exists.
		/// </summary>
		public void WriteErrorExceptionMessage(string inThreadName, string inMessage, Exception inException)
		{
			if (inException is UserException)
			{
				if (this.BRGLogWriter == null)
					this.doWriteConsole(ConsoleColor.Red, 9999, inMessage, inException.Message);
				else
					this.BRGLogWriter.WriteLogErrorMessage(this.doGetMessageSubModule(inThreadName), null, this.LB4Resource_LB4Common, 9999, inMessage, inException.Message);
			}
			else if (this.BRGLogWriter == null)
				this.doWriteConsole(ConsoleColor.Red, 9999, inMessage, UserException.GetExceptionMessage(inException));
			else
				this.BRGLogWriter.WriteLogErrorMessage(this.doGetMessageSubModule(inThreadName), null, this.LB4Resource_LB4Common, 9999, inMessage, UserException.GetExceptionMessage(inException));
		}

		private string doGetMessageSubModule(string inThreadName)
		{
			// With MethodName "Run", thread name "Main" and thread id 5, this yields
			// "Run/Main(5)".
			return string.Format("{0}/{1}({2})", this.MethodName, inThreadName, Thread.CurrentThread.ManagedThreadId);
		}
	}
}
