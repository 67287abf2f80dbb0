/*
 * Runs one background thread that takes pieces from a DataTransportBase's WorkerQueue and moves
 * each through S3Before, a retried S3 call and S3After, then adds the piece's Length to the
 * transfer's progress. The thread starts in the constructor, and each worker owns its own
 * LB4S3Control. The first exception ends the thread after being passed to
 * DataTransport.AddException and kept in Exception. Cancel or stop requests are checked between
 * every step, so a piece in progress is dropped without counting toward progress.
 */
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using System;
using System.Threading;

namespace lorrevia.com.LB4.Common
{
    public class WorkerThread : LB4WriteMessageBase
    {
        public override string MethodName
        {
            // The thread name comes from the transport, for example "DataUpload" for an upload.
            get { return DataTransport.GetThreadName(); }
        }

        public DataTransportBase DataTransport
        {
            get;
            private set;
        }

        public WorkerInstance WorkerInstance
        {
            get;
            private set;
        }

        public LB4S3Control LB4S3Control
        {
            get;
            private set;
        }

        public Exception Exception
        {
            get;
            private set;
        }
        public Thread Thread
        {
            get;
            private set;
        }

        public WorkerThread(DataTransportBase inDataTransport)
        {
            AddRelease(doRelease);

            DataTransport = inDataTransport;
            WorkerInstance = null;
            LB4S3Control = new LB4S3Control(DataTransport.AccessKey, DataTransport.SecretAccessKey, DataTransport.SystemName);
            Exception = null;

            Thread = new Thread(doTransport);
            Thread.Start();
        }

        /// <summary>
        /// Disposes this worker's LB4S3Control; setting it to null makes a second release do
        /// nothing.
        /// </summary>
        private void doRelease()
        {
            if (LB4S3Control != null)
            {
                LB4S3Control.Dispose();
                LB4S3Control = null;
            }
        }

        private void doTransport()
        {
            try
            {
                while (true)
                {
                    if (DataTransport.CancelOrStopRequest)
                    {
                        // Tハンドリング:DataTransportのプロパティをアクセス
                        return;
                    }

                    // The queue is shared by every WorkerThread built on the same DataTransport,
                    // so the empty check and the Dequeue happen under one lock. An empty queue
                    // ends this thread normally.
                    lock (DataTransport.WorkerQueue)
                    {
                        if (DataTransport.WorkerQueue.Count == 0)
                        {
                            return;
                        }
                        WorkerInstance = DataTransport.WorkerQueue.Dequeue();
                    }

                    // S3通信前の確認処理
                    byte[] sentData = DataTransport.S3Before(WorkerInstance);

                    if (DataTransport.CancelOrStopRequest)
                    {
                        // Tハンドリング:DataTransportのプロパティをアクセス
                        return;
                    }

                    // S3通信を行う
                    byte[] receivedData = LB4S3Control.CallAPI_RetryControl(doCallS3, DataTransport.OwnerID, DataTransport.OwnerCD, DataTransport.ID1, DataTransport.ID2, WorkerInstance.PieceNumber, sentData);

                    if (DataTransport.CancelOrStopRequest)
                    {
                        // Tハンドリング:DataTransportのプロパティをアクセス
                        return;
                    }

                    // S3通信後の確認処理
                    DataTransport.S3After(WorkerInstance, receivedData);

                    if (DataTransport.CancelOrStopRequest)
                    {
                        // Tハンドリング:DataTransportのプロパティをアクセス
                        return;
                    }

                    // 進捗の更新
                    DataTransport.AddCurrentTransportSize(WorkerInstance.Length);
                }
            }
            catch (Exception ex)
            {
                // Catching every exception keeps it on this thread, so callers find it through
                // AddException or the Exception property instead of having it end the process.
                DataTransport.AddException(ex);
                Exception = ex;
            }
        }

        /// <summary>
        /// Paces each S3 call to at least one second: a call that takes 300 ms is followed by a 700
        /// ms sleep, while one that takes 1200 ms gives -200 and no sleep. After a cancel or stop
        /// request it returns null instead of the transport result.
        /// </summary>
        private byte[] doCallS3(S3Client inS3Client, string inDataName, byte[] inPiece)
        {
            if (DataTransport.CancelOrStopRequest)
            {
                // Tハンドリング:DataTransportのプロパティをアクセス
                return null;
            }

            UTCDateTime startdate = UTCDateTime.NowDateTime;

            byte[] returnData = DataTransport.S3Transport(inS3Client, inDataName, inPiece);

            UTCDateTime endDate = UTCDateTime.NowDateTime;

            if (DataTransport.CancelOrStopRequest)
            {
                // Tハンドリング:DataTransportのプロパティをアクセス
                return null;
            }

            TimeSpan timespan = endDate.DateTime - startdate.DateTime;
            int waitMilliseconds = (int)Math.Truncate(timespan.TotalMilliseconds);
            waitMilliseconds = 1000 - waitMilliseconds;

            if (waitMilliseconds > 0)
            {
                Thread.Sleep(waitMilliseconds);
            }

            if (DataTransport.CancelOrStopRequest)
            {
                // Tハンドリング:DataTransportのプロパティをアクセス
                return null;
            }

            return returnData;
        }
    }
}
