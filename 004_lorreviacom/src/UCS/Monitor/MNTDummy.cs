/*
 * Defines a monitor record of type Dummy that carries only the base items. It adds no fields and
 * SetItem writes nothing, while its message codes and GetAlterStrings throw
 * NotImplementedException, so none of these members can turn it into a message.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    public class MNTDummy : MNTBase
    {
        #region コンストラクタ
        /// <summary>
        /// Owner ID, owner code and node ID are left null when only the watcher type is given.
        /// </summary>
        public MNTDummy(WatcherTypeCode inWatcherType) : this(inWatcherType, null, null, null)
        {
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MNTDummy(WatcherTypeCode inWatcherType,
            string inOwnerID,
            string inOwnerCD,
            string inNodeID)
            : base(MonitorRecTypeCode.Dummy,
                inWatcherType,
                NewestVersionBaseItemCount,
                inOwnerID,
                inOwnerCD,
                inNodeID,
                null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MNTDummy(BSTRX inBSTRX) : base(inBSTRX)
        {
        }

        /// <summary>
        /// Nothing to write, since the item count passed to the base is NewestVersionBaseItemCount
        /// alone.
        /// </summary>
        public override void SetItem()
        {
        }

        public override AlterString[] GetAlterStrings()
        {
            throw new System.NotImplementedException();
        }

        public override string MessageCD_A
        {
            get { throw new System.NotImplementedException(); }
        }

        public override string MessageCD_B
        {
            get { throw new System.NotImplementedException(); }
        }

        public override string MessageCD_C
        {
            get { throw new System.NotImplementedException(); }
        }

        public override string MessageCD_D
        {
            get { throw new System.NotImplementedException(); }
        }
    }
}
