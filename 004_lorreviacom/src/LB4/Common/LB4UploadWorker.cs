/*
 * Supplies the upload steps that a worker thread runs for each file piece. S3Before reads the
 * piece's byte range from the source file and encodes it with the transfer's BaseKey, S3Transport
 * puts the encoded bytes into the bucket, and S3After has nothing left to do. Failures surface as
 * TransportException, which is a UserException.
 */
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using System.IO;
using System.Net;

namespace lorrevia.com.LB4.Common
{
    public class DataUpload : DataTransportBase
    {
        public DataUpload(CancelControllerSimple inCancelController, string inAccessKey, string inSecretAccessKey, string inSystemName, string inBucketName)
            : base(inCancelController, inAccessKey, inSecretAccessKey, inSystemName, inBucketName)
        {
            // Nothing
        }

        internal override string GetThreadName()
        {
            return "DataUpload";
        }

        internal override byte[] S3Before(WorkerInstance inWorkerInstance)
        {
            byte[] bin;
            // The file is opened with read, write and delete sharing so that other handles can
            // keep using it. If Read returns false for the requested length, the piece fails with
            // a TransportException naming the file.
            using (lorrevia.com.Bridge.Common.BinaryReader binRead = new lorrevia.com.Bridge.Common.BinaryReader(FileInfo.FullName, inWorkerInstance.Position, FileShare.Read | FileShare.Write | FileShare.Delete))
            {
                if (!binRead.Read(inWorkerInstance.Length))
                {
                    throw new TransportException("Read Error(EOF)" + FileInfo.FullName);
                }
                bin = binRead.Binary;
            }
            return Piece.Encode(BaseKey, bin);
        }

        internal override byte[] S3Transport(S3Client inS3Client, string inDataName, byte[] inPiece)
        {
            S3ResultInfo result = inS3Client.Put(BucketName, inDataName, inPiece);
            if (result.HttpStatus != HttpStatusCode.OK)
            {
                throw new TransportException(AWSRestException.GetExceptionMessage(result));
            }
            return null;
        }

        internal override void S3After(WorkerInstance inWorkerInstance, byte[] inBinary)
        {
            // Nothing
        }
    }

    public class TransportException : UserException
    {
        public TransportException(string inMessage)
            : base(inMessage)
        {
            // Nothing
        }
    }
}
