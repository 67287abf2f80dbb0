/*
 * Holds a cancel flag that derived classes set and callers poll through CancelRequest. When
 * CancelRequestCheckWaitMilliseconds is positive, every read of the flag first blocks the calling
 * thread for that long, so polling loops slow down by that amount each time they check.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    public class CancelControllerSimple : DisposeBase
    {

        protected int CancelRequestCheckWaitMilliseconds;

        private bool m_CancelRequest;
        public bool CancelRequest
        {
            get
            {
                // Zero, the constructor's value, skips the sleep; any positive value delays every
                // caller of the getter, including worker threads that check for cancellation.
                if(CancelRequestCheckWaitMilliseconds > 0)
                {
                    System.Threading.Thread.Sleep(CancelRequestCheckWaitMilliseconds);
                }

                return m_CancelRequest;
            }

            protected set
            {
                m_CancelRequest = value;
            }
        }

        public CancelControllerSimple()
        {
            CancelRequest = false;
            CancelRequestCheckWaitMilliseconds = 0;
        }
    }
}
