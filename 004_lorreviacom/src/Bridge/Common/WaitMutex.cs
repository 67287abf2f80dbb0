/*
 * Wraps a named operating-system mutex so that threads or processes take turns. The private
 * constructor builds a name from the given string, scope and range, then opens or creates the
 * mutex, sleeping and retrying while access is denied. By default it then blocks in WaitOne until
 * it owns the mutex. Ownership is kept in m_Ownership, which HasOwnership reports, and the release
 * step handed to the base class through AddRelease gives up ownership and closes the handle. Every
 * public constructor funnels into the private one, taking its defaults from BRGEnvironments.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace lorrevia.com.Bridge.Common{

	public class WaitMutex : DisposeBase{

		//*****************************************************************************
		//* Property
		//*****************************************************************************
		public static Process CurrentProcess{
			
			// Looked up on first read and kept in a static field shared by all instances; its id
			// feeds Process-range mutex names.
			get{
				if(s_CurrentProcess == null){
					s_CurrentProcess = Process.GetCurrentProcess();
				}
				
				return s_CurrentProcess;
			}//get()
		}//CurrentProcess()

		public String MutexString{

			get;
			private set;
		}//MutexString()

		public String MutexName{

			get;
			private set;
		}//MutexName()

		public Int32 MutexSleepIntervalMilliseconds{
			
			get;
			private set;
		}//MutexSleepIntervalMilliseconds()

		public Boolean IsGlobalMutex{

			get;
			private set;
		}//IsGlobalMutex()

		public MutexRangeCode MutexRange{

			get;
			private set;
		}//MutexRange()

		public Boolean HasOwnership{
			
			get{
				
				return m_Ownership;
			}//get()
		}//HasOwnership()

		/// <summary>
		/// Process puts the current process id into the name so that only this process shares the
		/// lock; Machine uses the bare string.
		/// </summary>
		public enum MutexRangeCode{

			Machine = 100,
			Process = 200,
		}//MutexRangeCode

		//*****************************************************************************
		//* Member
		//*****************************************************************************
		private static Process	s_CurrentProcess;

		private Mutex 				m_Mutex;
		private bool				m_Ownership;

		//*****************************************************************************
		//* Constructor
		//*****************************************************************************
		internal WaitMutex(String inMutexString, Int32 inMutexSleepIntervalMilliSeconds) : this(
			inMutexString,
			true,
			inMutexSleepIntervalMilliSeconds,
			MutexRangeCode.Machine,
			true
		){//call this
		}//costructor

		public WaitMutex(String inMutexString) : this(
			inMutexString,
			true,
			BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds,
			MutexRangeCode.Machine,
			true
		){//call this
		}//constructor

		public WaitMutex(String inMutexString, MutexRangeCode inMutexRange) : this(
			inMutexString,
			true,
			BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds,
			inMutexRange,
			true
		){//call this
		}//constructor

		public WaitMutex(String inMutexString, MutexRangeCode inMutexRange, Boolean inWait) : this(
			inMutexString,
			true,
			BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds,
			inMutexRange,
			inWait
		){//call this
		}//constructor

		public WaitMutex(String inMutexString, Boolean inIsGlobalMutex) : this(
			inMutexString,
			inIsGlobalMutex,
			BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds,
			MutexRangeCode.Machine,
			true
		){//call this
		}//constructor

		public WaitMutex(String inMutexString, Boolean inIsGlobalMutex, Boolean inWait) : this(
			inMutexString,
			inIsGlobalMutex,
			BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds,
			MutexRangeCode.Machine,
			inWait
		){//call this
		}//constructor

		public WaitMutex(String inMutexString, Boolean inIsGlobalMutex, MutexRangeCode inMutexRange) : this(
			inMutexString,
			inIsGlobalMutex,
			BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds,
			inMutexRange,
			true
		){//call this
		}//constructor

		public WaitMutex(String inMutexString, Boolean inIsGlobalMutex, MutexRangeCode inMutexRange, Boolean inWait) : this(
			inMutexString,
			inIsGlobalMutex,
			BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds,
			inMutexRange,
			inWait
		){//call this
		}//constructor

		private WaitMutex(String inMutexString, Boolean inIsGlobalMutex, Int32 inMutexSleepIntervalMilliSeconds, MutexRangeCode inMutexRange, Boolean inWait){

			// Registered before any mutex is opened; doReleaseMutex copes with m_Mutex still being
			// null.
			AddRelease(new ReleaseMethod(doRelease));
			
			m_Ownership = false;
			MutexString = inMutexString;
			IsGlobalMutex = inIsGlobalMutex;
			MutexSleepIntervalMilliseconds = inMutexSleepIntervalMilliSeconds;
			MutexRange = inMutexRange;
			// Must run after the three properties it reads have been assigned.
			MutexName = doGetMutexName();

			while(true){
				
				m_Ownership = false;

				try{

					// With initiallyOwned true, the out flag is true only when this call created
					// the mutex and so owns it; if someone else created it first, the flag is
					// false and ownership is taken later in WaitOne.
					m_Mutex = new Mutex(true, MutexName, out m_Ownership);
				}
				catch(UnauthorizedAccessException){
					//スタンバイ中のプロセスがミューテックスを開放する可能性を潰しておく
					doReleaseMutex();

					// Opening an existing mutex can be denied, for example one created under
					// another account; the loop sleeps MutexSleepIntervalMilliseconds and retries
					// with no limit on attempts.
					Thread.Sleep(MutexSleepIntervalMilliseconds);

					continue;
				}
				catch{

					throw;
				}

				break;
			}

			// With inWait false the object may not own the mutex; callers check HasOwnership and
			// can call WaitOne later.
			if(inWait){
				WaitOne();
			}
		}//constructor

		//*****************************************************************************
		//* My Method
		//*****************************************************************************
		public string doGetMutexName(){
			
			String tMutexName;

			// Names are lowercased, so strings differing only in case share one mutex, and cut to
			// 240 characters before the prefixes are added; e.g. "Job.A" with Process range in
			// process 1234 and global scope gives "Global\P#1234.job.a".
			if(MutexString.Length > 240){
				tMutexName = MutexString.Substring(0, 240).ToLower();
			}
			else{
				tMutexName = MutexString.ToLower();
			}

			if(MutexRange == MutexRangeCode.Process){
				tMutexName = "P#" + CurrentProcess.Id.ToString() + "." + tMutexName;
			}

			if(IsGlobalMutex){
				tMutexName = "Global\\" + tMutexName;
			}
			else{
				tMutexName = "Local\\" + tMutexName;
			}

			return tMutexName;
		}//doGetMutexName()

		private void doReleaseMutex(){

			// Releases only when owned, ignores errors from ReleaseMutex and Close, and nulls the
			// field so a second call does nothing.
			if(m_Mutex != null){
				
				//模範コード
				if(m_Ownership){
					
					try{
						
						m_Mutex.ReleaseMutex();
					}
					catch{
						//ミューテックス獲得確認済みにつき、ここでは何もしない
					}//強制的に処理継続
				}

				try{
			
					m_Mutex.Close();
				}
				catch{
					//ここでは何もしない
				}//強制的に処理継続
				
				m_Mutex = null;
			}
		}//doReleaseMutex()

		//開放メソッド
		private void doRelease(){

			doReleaseMutex();
		}//doRelease()

		//ミューテックス獲得待ち
		public void WaitOne(){

			// Already owned, from creation or an earlier wait, so waiting again is skipped.
			if(m_Ownership){
				return;
			}

			try{
				// Blocks with no timeout until the current holder releases the mutex.
				m_Mutex.WaitOne();
			}
			catch(AbandonedMutexException){
				//前の所有者が開放せずに終了した場合も所有権は獲得済み
			}
			
			m_Ownership = true;
		}//WaitOne()
	}//WaitMutex
}//lorrevia.com.Bridge.Common
