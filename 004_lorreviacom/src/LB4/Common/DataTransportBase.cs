/*
 * Splits a file of FileSize bytes into fixed-size pieces, queues one WorkerInstance per piece, and
 * runs a pool of WorkerThread objects over that shared queue, then rethrows the first exception
 * any of them recorded. Ready must run before Transport, because it fills in the piece size, the
 * piece count and the thread count that Transport uses. Subclasses supply the per-piece steps
 * through GetThreadName, S3Before, S3Transport and S3After. Progress goes out through the callback
 * set by SetCallBack. AddException records a failure and sets StopRequest, which makes
 * CancelOrStopRequest true and ends Transport's queueing and thread-creation loops.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.AWS.Common;

namespace lorrevia.com.LB4.Common
{
	public abstract class DataTransportBase : DisposeBase
	{
		public CancelControllerSimple CancelController { get; private set; }

		public bool StopRequest { get; set; }
		/// <summary>
		/// True when either the shared cancel controller has a cancel request or StopRequest has
		/// been set, for example by AddException.
		/// </summary>
		public bool CancelOrStopRequest
		{
			get
			{
				if (CancelController.CancelRequest) return true;
				if (StopRequest) return true;
				
				return false;
			}
		}
		public INILB4API INILB4API { get; private set; }
		public string AccessKey { get; private set; }
		public string SecretAccessKey { get; private set; }
		public string SystemName { get; private set; }
		public string BucketName { get; private set; }

		public int WorkerThreadCount { get; private set; }

		public DataTransportBase(CancelControllerSimple inCancelController, string inAccessKey, string inSecretAccessKey, string inSystemName, string inBucketName)
		{
			AddRelease(doRelease);

			CancelController = inCancelController;

			this.INILB4API = INILB4API.INIInstance;
			AccessKey = inAccessKey;
			SecretAccessKey = inSecretAccessKey;
			SystemName = inSystemName;
			BucketName = inBucketName;
		}
		private void doRelease()
		{
		}

		public string OwnerID { get; private set; }
		public string OwnerCD { get; private set; }
		public string ID1 { get; private set; }
		public string ID2 { get; private set; }
		public string BaseKey { get; private set; }
		public long FileSize { get; private set; }
		public delegate void IncrementCallBack(long inIncrementLength);
		private IncrementCallBack m_IncrementCallBack;
		public void SetCallBack(IncrementCallBack inIncrementCallBack)
		{
			m_IncrementCallBack = inIncrementCallBack;
		}
		/// <summary>
		/// Passes the byte count to the callback under a lock on the delegate instance, so calls
		/// from several threads reach it one at a time; with no callback set the count is dropped.
		/// </summary>
		public void AddCurrentTransportSize(long inSize)
		{
			if (m_IncrementCallBack != null)
			{
				lock (m_IncrementCallBack)
				{
					m_IncrementCallBack(inSize);
				}
			}
		}
		public FileInfo FileInfo { get; private set; }

		public int PieceCount { get; private set; }
		public int PieceSizeMB { get; private set; }
		public int PieceSize { get; private set; }
		public List<Exception> ExceptionList { get; private set; }
		/// <summary>
		/// ExceptionList only exists once Transport has created it. Setting StopRequest here makes
		/// CancelOrStopRequest true for everything that checks it.
		/// </summary>
		public void AddException(Exception inException)
		{
			lock (ExceptionList)
			{
				ExceptionList.Add(inException);
				StopRequest = true;
			}
		}
		internal Queue<WorkerInstance> WorkerQueue { get; private set; }

		private List<WorkerThread> m_WorkerThreadList;
		
		public virtual void Ready(string inOwnerID, string inOwnerCD, string inID1, string inID2, int inMaximumBandwidth, int inPieceSizeMB, string inBaseKey, long inFileSize, FileInfo inFileInfo)
		{
			OwnerID = inOwnerID;
			OwnerCD = inOwnerCD;
			
			ID1 = inID1;
			ID2 = inID2;

			BaseKey = inBaseKey;

			FileSize = inFileSize;
			FileInfo = inFileInfo;

			PieceSizeMB = inPieceSizeMB;
			// Megabytes to bytes, e.g. 5 MB gives 5,242,880.
			PieceSize = PieceSizeMB * 1024 * 1024;

			long FileSize64 = PieceSize;
			// Ceiling division. With a 12 MB file and 5 MB pieces the quotient is 2 with a
			// remainder, so the count becomes 3; a zero-byte file gives 0 pieces. A PieceSizeMB of
			// 0 throws DivideByZeroException here. The 999999 cap keeps piece numbers within the
			// six digits LB4S3Control puts in object keys.
			long QPieceCount = FileSize / FileSize64;
			if (FileSize64 * QPieceCount != FileSize)
			{
				QPieceCount++;
			}
			if (QPieceCount > 999999)
			{
				throw new TransportException("Maximum PieceSize Over : " + QPieceCount.ToString("#,##0"));
			}
			PieceCount = (int)QPieceCount;

			// Example: a bandwidth of 800 gives 100, and 5 MB pieces give 20 threads. The result
			// is raised to at least 1 and then capped at PieceCount, so a file with 0 pieces ends
			// up with 0 threads.
			int BandwidthKB = inMaximumBandwidth / 8;
			WorkerThreadCount = BandwidthKB / inPieceSizeMB;

			if (WorkerThreadCount < 1) WorkerThreadCount = 1;
			if (WorkerThreadCount > PieceCount) WorkerThreadCount = PieceCount;
		}
		public virtual void Transport()
		{
			// Clears any stop left from a previous run so it does not end this one.
			StopRequest = false;

			WorkerQueue = new Queue<WorkerInstance>();
			long Position = 0L;
			// Pieces are queued in file order, and the last one is shorter. A 12 MB file with 5 MB
			// pieces queues 5, 5 and 2 MB at offsets 0, 5 and 10 MB. A cancel during this loop
			// returns without starting threads or throwing.
			for (int PieceNumber = 0; PieceNumber < PieceCount; PieceNumber++)
			{
				if (CancelOrStopRequest) return;

				long Length = FileSize - Position;
				if (Length > PieceSize) Length = PieceSize;

				WorkerQueue.Enqueue(new WorkerInstance(this, PieceNumber, Position, (int)Length));
				Position = Position + Length;
			}

			// The exception list is created before any WorkerThread exists, so AddException has
			// somewhere to store failures.
			ExceptionList = new List<Exception>();
			m_WorkerThreadList = new List<WorkerThread>();
			for (int Count = 0; Count < WorkerThreadCount; Count++)
			{
				if (CancelOrStopRequest) break;

				WorkerThread WT = new WorkerThread(this);
				m_WorkerThreadList.Add(WT);
			}

			// Every thread is joined and disposed before any exception is rethrown, so no worker
			// is still running when Transport leaves.
			foreach (WorkerThread WT in m_WorkerThreadList)
			{
				WT.Thread.Join();
				WT.Dispose();
			}

			// Only the first recorded exception is thrown; any others stay in ExceptionList.
			if (ExceptionList.Count > 0)
			{
				throw ExceptionList[0];
			}
		}
		internal abstract string GetThreadName();        
        internal abstract byte[] S3Before(WorkerInstance inWorkerInstance);
        internal abstract byte[] S3Transport(S3Client inS3Client, string inDataName, byte[] inPiece);
		internal abstract void S3After(WorkerInstance inWorkerInstance, byte[] inBinary);
	}
}
