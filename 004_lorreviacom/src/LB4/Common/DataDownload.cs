/*
 * Downloads a file as numbered pieces from an S3 bucket, decodes each piece with BaseKey and
 * writes them into one local file in piece order. Ready must run before Transport, because it
 * sizes the slot array that S3After locks on. Transport creates the output file and hands over to
 * the base transport, and the overrides supply per-piece behaviour. Workers that finish out of
 * order park their piece in a shared slot array, one slot per worker. The worker holding the next
 * expected piece writes it and then drains any parked pieces that follow it.
 */
using System.IO;
using System.Net;
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using BinaryWriter = lorrevia.com.Bridge.Common.BinaryWriter;

namespace lorrevia.com.LB4.Common
{
    public class DataDownload : DataTransportBase
    {
        /// <summary>
        /// Valid only inside Transport's using block; S3After writes through it from worker
        /// threads.
        /// </summary>
        private BinaryWriter m_BinaryWriter;
        /// <summary>
        /// Number of the next piece that may be written; it is reset to 0 at the start of each
        /// Transport and only advances while the slot array is locked.
        /// </summary>
        private int m_WritePieceNumber;

        /// <summary>
        /// Parking slots for decoded pieces that arrived before their turn; null marks a free slot.
        /// The array also serves as the lock object for all ordered writes.
        /// </summary>
        private WorkerInstance[] m_WorkerInstanceStack;

        public DataDownload(CancelControllerSimple inCancelController, string inAccessKey, string inSecretAccessKey, string inSystemName, string inBucketName)
            : base(inCancelController, inAccessKey, inSecretAccessKey, inSystemName, inBucketName)
        { }


        internal override string GetThreadName()
        {
            return "DataDownload";
        }

        public override void Ready(string inOwnerID, string inOwnerCD, string inID1, string inID2, int inMaximumBandwidth, int inPieceSizeMB, string inBaseKey, long inFileSize, FileInfo inFileInfo)
        {
            base.Ready(inOwnerID, inOwnerCD, inID1, inID2, inMaximumBandwidth, inPieceSizeMB, inBaseKey, inFileSize, inFileInfo);

            // One slot per worker thread.
            m_WorkerInstanceStack = new WorkerInstance[WorkerThreadCount];
        }

        public override void Transport()
        {
            m_WritePieceNumber = 0;

            // FileMode.Create truncates any existing file; the writer is disposed once the base
            // transport returns.
            using (m_BinaryWriter = new BinaryWriter(FileInfo.FullName, System.IO.FileShare.ReadWrite, FileMode.Create))
            {
                base.Transport();
            }
        }

        /// <summary>
        /// No data is prepared before a download request, so this returns null.
        /// </summary>
        internal override byte[] S3Before(WorkerInstance inWorkerInstance)
        {
            return null;
        }

        internal override byte[] S3Transport(S3Client inS3Client, string inDataName, byte[] inPiece)
        {
            // On cancellation this returns null without sending a request; reading CancelRequest
            // may itself sleep.
            if (CancelController.CancelRequest)
            {
                return null;
            }

            S3ResultInfo paramS3ResultInfo = inS3Client.Get(BucketName, inDataName);
            // Any status other than 200 OK aborts the piece with a TransportException built from
            // the S3 result.
            if (paramS3ResultInfo.HttpStatus != HttpStatusCode.OK)
            {
                throw new TransportException(AWSRestException.GetExceptionMessage(paramS3ResultInfo));
            }

            return Piece.Decode(inDataName, BaseKey, paramS3ResultInfo.Content);
        }

        internal override void S3After(WorkerInstance inWorkerInstance, byte[] inBinary)
        {
            inWorkerInstance.Binary = inBinary;
            // Retries until the piece is either written or parked. If it is not next and every
            // slot is full, the lock is released and the worker sleeps 100 ms. Example: with
            // m_WritePieceNumber 2, piece 4 parks, while piece 2 is written at once.
            while (true)
            {
                lock (m_WorkerInstanceStack)
                {
                    if (inWorkerInstance.PieceNumber == m_WritePieceNumber)
                    {
                        doMatchBinary(inWorkerInstance);
                        break;
                    }
                    else
                    {
                        if (doUnmatchBinary(inWorkerInstance))
                        {
                            break;
                        }
                    }
                }

                System.Threading.Thread.Sleep(100);
            }
        }

        private void doMatchBinary(WorkerInstance inWorkerInstance)
        {
            m_BinaryWriter.Write(inWorkerInstance.Binary);
            System.Threading.Interlocked.Add(ref m_WritePieceNumber, 1);

            // Drains parked pieces in sequence. Example: pieces 3 and 4 are parked and piece 2 has
            // just been written, so 3 and then 4 are written, and the loop stops because no slot
            // holds 5.
            while (true)
            {
                WorkerInstance paramWorkerInstance = doGetBinary();
                if (paramWorkerInstance == null)
                {
                    break;
                }

                m_BinaryWriter.Write(paramWorkerInstance.Binary);
                System.Threading.Interlocked.Add(ref m_WritePieceNumber, 1);
            }
        }

        private WorkerInstance doGetBinary()
        {
            // Linear scan; a found slot is cleared so it can be reused by another waiting worker.
            for (int i = 0; i < m_WorkerInstanceStack.Length; i++)
            {
                if (m_WorkerInstanceStack[i] != null)
                {
                    if (m_WorkerInstanceStack[i].PieceNumber == m_WritePieceNumber)
                    {
                        WorkerInstance paramWorkerInstance = m_WorkerInstanceStack[i];
                        m_WorkerInstanceStack[i] = null;
                        return paramWorkerInstance;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false when all slots are occupied, which makes S3After wait and retry.
        /// </summary>
        private bool doUnmatchBinary(WorkerInstance inWorkerInstance)
        {
            for (int i = 0; i < m_WorkerInstanceStack.Length; i++)
            {
                if (m_WorkerInstanceStack[i] == null)
                {
                    m_WorkerInstanceStack[i] = inWorkerInstance;
                    return true;
                }
            }

            return false;
        }
    }
}
