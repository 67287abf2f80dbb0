/*
 * Adds a watcher status to monitor records; both constructors start the status at Unknown,
 * including when a record is decoded from a line.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    //概要 MNTBase のステータスを有するものを共有するひな形

    public abstract class MNTBase_WithStatus : MNTBase
    {
        #region プロパティ

        public WatcherStatusCode WatcherStatus { get ; internal set ; }

        /// <summary>
        /// Only Good reads as true. Setting true stores Good and setting false stores Error, so
        /// Unknown cannot be set through this property.
        /// </summary>
        public bool WatcherStatusIsGood
        {
            get
            {
                if ( this.WatcherStatus == WatcherStatusCode.Good ) { return true ; }
                return false ;
            }
            set
            {
                if ( value )
                {
                    this.WatcherStatus = WatcherStatusCode.Good ;
                }
                else
                {
                    this.WatcherStatus = WatcherStatusCode.Error ;
                }
            }
        }
        #endregion

        #region コンストラクタ
        public MNTBase_WithStatus( MonitorRecTypeCode inMonitorRecType , WatcherTypeCode inWatcherType , int inItemCount , string inOwnerID , string inOwnerCD , string inNodeID , UTCDateTime inOccurredTime )
            : base( inMonitorRecType , inWatcherType , inItemCount , inOwnerID , inOwnerCD , inNodeID , inOccurredTime )
        {
            this.WatcherStatus = WatcherStatusCode.Unknown ;
        }

        internal MNTBase_WithStatus( BSTRX inBSTRX )
            : base( inBSTRX )
        {
            // No status is read from the slots here, so a decoded record reports Unknown until a
            // subclass or assembly code sets it.
            this.WatcherStatus = WatcherStatusCode.Unknown ;
        }

        #endregion
    }
}
