/*
 * Stores a text message in S3 in fixed-size pieces and reads it back, so that only a short
 * reference needs to be kept elsewhere. Write generates a MessageID and a BaseKey, splits the
 * string, and passes doWriteS3 to LB4S3Control.CallAPI_RetryControl for each piece; it returns
 * MessageID followed by BaseKey. Read splits that reference apart again, fetches pieces 0, 1, 2
 * and so on through doReadS3 until one is not found, and joins them. Both methods store the IDs in
 * instance properties that the callbacks read, so these are set before any piece is sent.
 */
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using System.Net;
using System.Text;

namespace lorrevia.com.LB4.Common
{
    public class MessageTransport : DisposeBase
    {
        public string AccessKey { get; private set; }
        public string SecretAccessKey { get; private set; }
        public string SystemName { get; private set; }
        public string BucketName { get; private set; }
        public int DBMaximumLength { get; private set; } // 擬似UTF-8文字列の最大長。多分32Kだがもう少し多く取っても良い
        public int PieceStringSize { get; private set; } // UTF-16LEのPiece用base64バイナリのサイズ

        public string OwnerID { get; private set; } // 書き込み時やエラーメッセージで使う
        public string OwnerCD { get; private set; } // 書き込み時やエラーメッセージで使う
        public string TaskInstanceID { get; private set; }
        public string MessageID { get; private set; }
        public string BaseKey { get; private set; }
        public int PieceCount { get; private set; }

        public MessageTransport(string inAccessKey, string inSecretAccessKey, string inSystemName, string inBucketName, int inDBMaximumLength, int inPieceSize)
        {
            AddRelease(doRelease);

            AccessKey = inAccessKey;
            SecretAccessKey = inSecretAccessKey;
            SystemName = inSystemName;
            BucketName = inBucketName;
            DBMaximumLength = inDBMaximumLength;
            // Piece sizes are counted in characters: an inPieceSize of 1000 gives 500 characters
            // per piece.
            PieceStringSize = inPieceSize / 2; // UTF-16の文字の配列になるので2で割る。
        }

        private void doRelease()
        {
        }

        public string Write(string inOwnerID, string inOwnerCD, string inTaskInstanceID, string inMessage)
        {
            OwnerID = inOwnerID;
            OwnerCD = inOwnerCD;
            TaskInstanceID = inTaskInstanceID;
            MessageID = GUID.GetGUID();
            BaseKey = GUID.GetGUID();
            // The returned reference is the two IDs concatenated; Read splits it at 32 characters,
            // so it depends on each ID being 32 characters long.
            string ret = MessageID + BaseKey;

            // Rounds the piece count up. For example, 1200 characters at 500 per piece gives 2,
            // and since 2 × 500 ≠ 1200 it becomes 3 pieces of 500, 500 and 200 characters. An
            // empty message gives 0 pieces, so nothing is uploaded and Read later returns an empty
            // string.
            int pieceCount = inMessage.Length / PieceStringSize;
            if (pieceCount * PieceStringSize != inMessage.Length)
            {
                // yobi
                pieceCount += 1;
            }

            int index = 0;
            using (LB4S3Control inLB4S3Control = new LB4S3Control(AccessKey, SecretAccessKey, SystemName))
            {
                for (int i = 0; i < pieceCount; i++)
                {
                    int len = inMessage.Length - index;
                    if (len > PieceStringSize)
                    {
                        len = PieceStringSize;
                    }
                    byte[] msg = ConvertMethod.String2UnicodeByte(inMessage.Substring(index, len));
                    inLB4S3Control.CallAPI_RetryControl(doWriteS3, OwnerID, OwnerCD, TaskInstanceID, MessageID, i, msg);
                    index += len;
                }
            }
            return ret;
        }

        private byte[] doWriteS3(S3Client inS3Client, string inDataName, byte[] inPiece)
        {
            // Each piece is encoded with this message's BaseKey before upload; any status other
            // than OK throws TransportException, and the null return carries no data back.
            byte[] encodedPiece = Piece.Encode(BaseKey, inPiece);
            S3ResultInfo result = inS3Client.Put(BucketName, inDataName, encodedPiece);
            if (result.HttpStatus != HttpStatusCode.OK)
            {
                throw new TransportException(AWSRestException.GetExceptionMessage(result));
            }
            return null;
        }

        // DBに保存されているメッセージ(本体はS3)を読み込む
        public string Read(string inOwnerID, string inOwnerCD, string inTaskInstanceID, string inDBMessage)
        {
            OwnerID = inOwnerID;
            OwnerCD = inOwnerCD;
            TaskInstanceID = inTaskInstanceID;
            MessageID = inDBMessage.Substring(0, 32);
            BaseKey = inDBMessage.Substring(32, 32);

            int pieceNumber = 0;
            StringBuilder buff = new StringBuilder();

            using (LB4S3Control inLB4S3Control = new LB4S3Control(AccessKey, SecretAccessKey, SystemName))
            {
                while (true)
                {
                    byte[] data = inLB4S3Control.CallAPI_RetryControl(doReadS3, OwnerID, OwnerCD, TaskInstanceID, MessageID, pieceNumber, null);
                    if (data == null)
                    {
                        // HTTPレスポンスコードが404以外の場合は例外。
                        // 404の場合、これ以上のデータはない。
                        break;
                    }
                    buff.Append(ConvertMethod.UnicodeByte2String(data));
                    pieceNumber++;
                }
            }


            return buff.ToString();
        }

        private byte[] doReadS3(S3Client inS3Client, string inDataName, byte[] inPiece)
        {
            S3ResultInfo result = inS3Client.Get(BucketName, inDataName);
            if (result.HttpStatus == HttpStatusCode.OK)
            {
                // A found piece is decoded with its data name and the BaseKey taken from the
                // reference. NotFound returns null, which Read treats as the end of the message,
                // and any other status throws.
                return Piece.Decode(inDataName, BaseKey, result.Content);
            }
            else if (result.HttpStatus == HttpStatusCode.NotFound)
            {
                return null;
            }
            throw new TransportException(AWSRestException.GetExceptionMessage(result));
        }
    }
}
