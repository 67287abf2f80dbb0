/*
 * Describes one piece of a transfer for a worker thread: the DataTransportBase it belongs to, its
 * piece number, and the byte Position and Length it covers in the source file. Binary is the only
 * property that stays writable after construction.
 */
namespace lorrevia.com.LB4.Common
{
    public class WorkerInstance
    {
        public DataTransportBase DataTransport
        {
            get;
            private set;
        }

        public string DataName
        {
            get;
            private set;
        }

        public int PieceNumber
        {
            get;
            private set;
        }

        public long Position
        {
            get;
            private set;
        }

        public int Length
        {
            get;
            private set;
        }

        public byte[] Binary
        {
            get;
            set;
        }

        public WorkerInstance(DataTransportBase inDataTransport, int inPieceNumber, long inPosition, int inLength)
        {
            DataTransport = inDataTransport;
            PieceNumber = inPieceNumber;
            Position = inPosition;
            Length = inLength;
        }
    }
}
