/*
 * Draws a console progress bar for a long task and handles Ctrl+C cancellation. The constructor
 * prints the title and a scale, then starts a background thread that redraws the bar every 500 ms
 * from BaseCount and CurrentCount. Callers update the counts from any thread. Each count access
 * calls CheckCancel, so a caught Ctrl+C surfaces there as a ConsoleProgressCancelAcceptException.
 * Disposing runs doRelease, which stops the thread after it writes the final bar and the total
 * time, then removes the Ctrl+C handler.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ConsoleProgress
	/// </summary>
	public class ConsoleProgress : DisposeBase
	{
		/// <summary>
		/// ConsoleProgress
		/// Exception
		/// </summary>
		public Exception OccurredException { get; private set; }

		/// <summary>
		/// Set just before the drawing thread starts; stays null in quiet mode without cancel
		/// control, since no thread is started then.
		/// </summary>
		public UTCDateTime StartTime { get; private set; }

		public UTCDateTime StopTime { get; private set; }

		/// <summary>
		/// Zero until the drawing thread has written its closing line and set StopTime.
		/// </summary>
		public TimeSpan TimeSpan
		{
			get
			{
				if (this.StartTime == null) return TimeSpan.Zero;
				if (this.StopTime == null) return TimeSpan.Zero;
				return this.StopTime.DateTime - this.StartTime.DateTime;
			}
 		}

		/// <summary>
		/// Percentage of CurrentCount over BaseCount, e.g. 25 of 200 gives 12.5; equal counts give
		/// exactly 100.
		/// </summary>
		public double ProgressRate 
		{
			get 
			{
				if (this.m_CurrentCount == 0) return 0;
				if (this.m_BaseCount == this.m_CurrentCount) return 100;
				return (this.m_CurrentCount * (double)100) / this.m_BaseCount;
			}
		}
        #region BaseCount
        private long m_BaseCount;
        /// <summary>
        /// BaseCount
        /// </summary>
        public long BaseCount
        {
            get
            {
                this.CheckCancel();
                return this.m_BaseCount;
            }
            set
            {
                this.m_BaseCount = value;
                this.CheckCancel();
            }
        }
        /// <summary>
        /// Interlocked.Add lets several worker threads add to the count at once without losing
        /// updates.
        /// </summary>
        public void AddBaseCount(long inIncrementValue)
        {
            System.Threading.Interlocked.Add(ref m_BaseCount, inIncrementValue);
            this.CheckCancel();
        }
        #endregion BaseCount

        #region CurrentCount
        private long m_CurrentCount;
        public long CurrentCount
        {
            get
            {
                this.CheckCancel();
                return this.m_CurrentCount;
            }
            set
            {
                this.m_CurrentCount = value;
                this.CheckCancel();
            }
        }
        public void AddCurrentCount(long inIncrementValue)
        {
            System.Threading.Interlocked.Add(ref m_CurrentCount, inIncrementValue);
            this.CheckCancel();
        }
        #endregion CurrentCount

        #region Cancel
        /// <summary>
        /// Receives the exception object when Ctrl+C is caught; it is passed to the callback, not
        /// thrown.
        /// </summary>
        public delegate void ConsoleProgressCancelAcceptMethod(ConsoleProgressCancelAcceptException inCancelAcceptException);
        private System.ConsoleCancelEventHandler m_ConsoleCancelEventHandler;
        public ConsoleProgressCancelAcceptMethod ConsoleProgressCancelAccept { get; set; }
        #endregion Cancel


        #region Console
        private bool m_Close;
		/// <summary>
		/// Number of characters written on the current progress line, which the next redraw
		/// backspaces over.
		/// </summary>
		private int m_BeforeWriteChars;
		public string Title { get; private set; }

		public bool Quiet { get; set; }

		public bool AcceptCancel { get; private set; }

		/// <summary>
		/// Setting e.Cancel stops Ctrl+C from ending the process, so the running work can react
		/// through CheckCancel instead.
		/// </summary>
		private void CancelEvent(object sender, ConsoleCancelEventArgs e)
		{
			e.Cancel = true;
            this.AcceptCancel = true;
            if (this.ConsoleProgressCancelAccept != null)
            {
                this.ConsoleProgressCancelAccept(new ConsoleProgressCancelAcceptException(this.Title));
            }
		}

		/// <summary>
		/// Called by every count getter, setter and Add method, so the working code stops at its
		/// next progress update after Ctrl+C.
		/// </summary>
		public void CheckCancel()
		{
            if (this.AcceptCancel) 
            {
               throw new ConsoleProgressCancelAcceptException(this.Title);
            }
		}

		/// <summary>
		/// Index of the moving marker inside the filled part of the bar; -1 means it restarts from
		/// the left.
		/// </summary>
		private int m_Point;
        private System.Threading.Thread m_Thread;
		public ConsoleProgress(string inTitle, long inBaseCount) : this(false, inTitle, inBaseCount, false)
		{
		}
		public ConsoleProgress(string inTitle, long inBaseCount, bool inQuiet) : this(false, inTitle, inBaseCount, inQuiet) 
		{
		}

		public ConsoleProgress(bool inCancelControl, string inTitle, long inBaseCount) : this(inCancelControl, inTitle, inBaseCount, false)
		{
		}
		public ConsoleProgress(bool inCancelControl, string inTitle, long inBaseCount, bool inQuiet)
		{
            // doRelease joins the drawing thread, so disposing waits for the final bar to be
            // written.
            this.AddRelease(this.doRelease);
            this.OccurredException = null;
			m_Close = false;
			this.Title = inTitle;
			this.AcceptCancel = false;
			if (inCancelControl) 
			{
                m_ConsoleCancelEventHandler = this.CancelEvent;
				Console.CancelKeyPress += m_ConsoleCancelEventHandler;
			}
			m_BaseCount = inBaseCount;
			m_CurrentCount = 0;
			this.Quiet = inQuiet;
			m_BeforeWriteChars = 0;
			m_Point = -1;
			// In quiet mode without cancel control, the method returns here and no thread is
			// started.
			if (this.Quiet) 
			{
				if (inCancelControl == false) return;
			} 
			else 
			{
				if (string.IsNullOrEmpty(this.Title) == false) 
				{
					Console.WriteLine();
					ConsoleCommon.WriteLine(this.Title, ConsoleColor.Cyan);
				}
				ConsoleCommon.WriteLine("|----1----2----3----4----5----6----7----8----9----*|", ConsoleColor.White);
			}
			this.StartTime = UTCDateTime.NowDateTime;

			this.m_Thread = new System.Threading.Thread(this.doProgress);
			this.m_Thread.Start();
		}
		private void doRelease() 
		{
			m_Close = true;
			// m_Close is set first, so the loop leaves on its next pass and writes the closing
			// line before Join returns.
			if (this.m_Thread != null) this.m_Thread.Join();

			if (this.m_ConsoleCancelEventHandler != null) Console.CancelKeyPress -= m_ConsoleCancelEventHandler;
		}

		/// <summary>
		/// Any exception in the loop ends the thread and is kept in OccurredException instead of
		/// being thrown.
		/// </summary>
		private void doProgress()
		{
			try
			{
				while (true)
				{
					if (m_Close)
					{
						this.doWriteProgress();
						Console.WriteLine();
						this.StopTime = UTCDateTime.NowDateTime;
						ConsoleCommon.Write("Total Time " + this.TimeSpan.ToString(), ConsoleColor.Green);
						if (this.AcceptCancel) 
						{
							ConsoleCommon.Write(" Accept [Ctrl]+[C]", ConsoleColor.Red);
						}
						Console.WriteLine();
						break;
					}
					this.doWriteProgress();
					System.Threading.Thread.Sleep(500);
				}
			}
			catch (Exception x)
			{
				this.OccurredException = x;
				return;
			}
		}
		private void doWriteProgress()
		{
			// Returns before m_BeforeWriteChars changes, so quiet mode never backspaces.
			if (this.Quiet) return;
			if (m_BaseCount == 0)
			{
				// The trailing spaces cover the rate text left by an earlier redraw.
				this.doWrite("|                                                  |               ", ConsoleColor.White);
				return;
			}
			if (m_BaseCount == m_CurrentCount)
			{
				this.doWrite("|**************************************************|", ConsoleColor.White);
				this.doWriteApend(" Complete Rate ", ConsoleColor.Cyan);
				// Trailing spaces cover leftover digits, since "12.34 %" is shorter than this text
				// plus padding.
				this.doWriteApend("100 %    ", ConsoleColor.Yellow);

				return;
			}

			double s;
			s = m_CurrentCount * (double)(100);
			s /= m_BaseCount;

			bool scrollFrontMove = false;
			bool scrollBack = false;
			bool first = true;

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("|");
			for (int i = 0; i < 50; i++)
			{
				// Cell i is filled when (i+1)*2 < s; at s = 31, cells 0 to 14 are filled and cell
				// 15 shows the leading '>'.
				if ((i + 1) * 2 < s)
				{
					if (i == m_Point)
					{
						sb.Append(">");
						scrollFrontMove = true;
					}
					else
					{
						sb.Append("=");
					}
				}
				else
				{
					if (first)
					{
						sb.Append(">");
						first = false;
						// With 15 filled cells, a marker at 15 or beyond has passed the filled
						// part, so it resets to -1; otherwise it moves one cell on each 500 ms
						// redraw.
						if (i <= m_Point)
						{
							scrollBack = true;
						}
					}
					else
					{
						sb.Append(" ");
					}
				}
			}
			sb.Append("|");

			if (scrollFrontMove)
			{
				m_Point++;
			}
			else if (scrollBack)
			{
				m_Point = -1;
			}
			else if (m_Point == -1)
			{
				m_Point = 0;
			}
			this.doWrite(sb.ToString(), ConsoleColor.White);
			this.doWriteApend(" Complete Rate ", ConsoleColor.Cyan);
			this.doWriteApend(s.ToString("0.00") + " %", ConsoleColor.Yellow);
		}

		/// <summary>
		/// Backspaces return the cursor to the start of the line, so the new text overwrites the
		/// old line.
		/// </summary>
		private void doWrite(string inString, ConsoleColor inConsoleColor) 
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < m_BeforeWriteChars; i++)
			{
				sb.Append("\b");
			}
			Console.Write(sb.ToString());
			ConsoleCommon.Write(inString, inConsoleColor);
			m_BeforeWriteChars = inString.Length;
		}
		/// <summary>
		/// Adds to the count so the next doWrite also backspaces over the appended text.
		/// </summary>
		private void doWriteApend(string inString, ConsoleColor inConsoleColor) 
		{
			ConsoleCommon.Write(inString, inConsoleColor);
			m_BeforeWriteChars += inString.Length;
		}
        #endregion Console
    }

    public class ConsoleProgressCancelAcceptException : UserException
    {
        public string Title { get; private set; }
        internal ConsoleProgressCancelAcceptException(string inTitle) : base("Accept [Ctrl]+[C]")
        {
            this.Title = inTitle;
        }
    }

}
