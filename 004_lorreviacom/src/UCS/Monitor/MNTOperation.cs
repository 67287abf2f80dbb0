/*
 * MNTOperation is a monitor record carrying a function code and a string argument list; the list
 * is packed as a nested plain BSTRX in one slot. MNTOperation_ChangeNotification gives typed
 * access to the ChangeNotification function by mapping Arguments[0], [1] and [2] to WriteMessage,
 * UseMail and UsePhone. It can wrap an existing operation or build one lazily, and it rebuilds the
 * cached operation whenever its properties differ from the cached arguments.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  /// <summary>
  /// 監視からの操作メッセージを起動するためのメッセージ形式を表現します。
  /// </summary>
  public class MNTOperation : MNTBase
  {
    /// <summary>
    /// 監視に依頼する動作（機能）を表します。
    /// </summary>
    public enum FunctionCode
    {
      /// <summary>
      /// 通知契機の動作を変更する機能を表します。
      /// </summary>
      ChangeNotification = 100,
    }

    /// <summary>
    /// 監視に依頼する動作（機能）種別を取得または設定します。
    /// </summary>
    public FunctionCode Function { get; private set; }

    /// <summary>
    /// 監視が機能を実行する際に必要な情報を取得または設定します。
    /// </summary>
    /// <value>
    /// 監視が機能を実行する際に必要な情報です。
    /// 内容は機能により異なります。
    /// </value>
    public string[] Arguments { get; private set; }

    /// <summary>
    /// Owner, node and occurred time are passed to the base as null. The arguments array is stored
    /// as given, not copied.
    /// </summary>
    public MNTOperation(FunctionCode inFunction, WatcherTypeCode inWatcherType, string[] inArguments)
      : base(MonitorRecTypeCode.Operation, inWatcherType, NewestVersionBaseItemCount + 2, null, null, null, null)
    {
      Function = inFunction;
      Arguments = inArguments;
    }

    public MNTOperation(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // The function is stored as its integer value, such as 100 for ChangeNotification. A C# enum
      // cast accepts any integer, even one with no named member.
      Function = (FunctionCode)int.Parse(inBSTRX[BaseItemCount]);
      // Slot +1 holds the whole argument list as one plain-style BSTRX string, so each argument
      // becomes one item.
      BSTRX tmpBSTRX = new BSTRX(inBSTRX[BaseItemCount + 1], BSTRX.StringStyle.Plain);
      Arguments = tmpBSTRX.Items;
    }

    public override void SetItem()
    {
      BSTRX[BaseItemCount] = ((int)Function).ToString();
      {
        // Packs the argument list back into a single plain string, mirroring the reading in the
        // BSTRX constructor.
        BSTRX tmpBSTRX = new BSTRX(Arguments);
        BSTRX[BaseItemCount + 1] = tmpBSTRX.Plain;
      }
    }

    public override AlterString[] GetAlterStrings()
    {
      throw new NotImplementedException();
    }

    public override string MessageCD_A
    {
      get { throw new NotImplementedException(); }
    }

    public override string MessageCD_B
    {
      get { throw new NotImplementedException(); }
    }

    public override string MessageCD_C
    {
      get { throw new NotImplementedException(); }
    }

    public override string MessageCD_D
    {
      get { throw new NotImplementedException(); }
    }
  }


  /// <summary>
  /// 監視からの操作メッセージを起動するためのメッセージ形式を表現します。
  /// </summary>
  public class MNTOperation_ChangeNotification
  {
    /// <summary>
    /// 通知契機の動作を変更する機能のためのメッセージ形式を取得します。
    /// </summary>
    /// <value>
    /// 通知契機の動作を変更する機能のためのメッセージ形式を現します。
    /// </value>
    public MNTOperation MNTOperation
    {
      get
      {
        // The operation is cached, and rebuilt when WatcherType or the flags no longer match the
        // cached MNTOperation.
        if (m_MNTOperation == null
          || m_MNTOperation.WatcherType != WatcherType
          || m_MNTOperation.Arguments[0] != WriteMessage.ToString()
          || m_MNTOperation.Arguments[1] != UseMail.ToString()
          || m_MNTOperation.Arguments[2] != UsePhone.ToString())
        {
          // The order is fixed: the write flag, then mail, then phone. The constructor that wraps
          // an operation reads them back in the same order.
          var arguments = new string[]
          {
            WriteMessage.ToString(),
            UseMail.ToString(),
            UsePhone.ToString(),
          };

          m_MNTOperation = new MNTOperation(MNTOperation.FunctionCode.ChangeNotification, WatcherType, arguments);
        }

        return m_MNTOperation;
      }

    }

    /// <summary>
    /// バッファに格納する監視情報のソースとなる監視部種別を取得または設定します。
    /// </summary>
    /// <value>
    /// バッファに格納する監視情報のソースとなる監視部種別です。
    /// </value>
    public WatcherTypeCode WatcherType { get; set; }

    /// <summary>
    /// メッセージの書き込みを行うかどうかを判定するフラグを取得または設定します。
    /// </summary>
    /// <value>
    /// 書き込みを行う場合は true 、行わない場合は false を返します。
    /// </value>
    public bool WriteMessage { get; set; }

    /// <summary>
    /// 通知契機のメール使用可否を取得または設定します。
    /// </summary>
    /// <value>
    /// 通知契機のメール使用情報です。
    /// </value>
    public bool UseMail { get; set; }

    /// <summary>
    /// 通知契機の電話使用可否を取得または設定します。
    /// </summary>
    /// <value>
    /// 通知契機の電話使用情報です。
    /// </value>
    public bool UsePhone { get; set; }

    private MNTOperation m_MNTOperation;

    public MNTOperation_ChangeNotification(WatcherTypeCode inWatcherType, bool inWriteMessage, bool inUseMail, bool inUsePhone)
    {
      // Starting with no cache forces the first read of MNTOperation to build one from the flags
      // set below.
      m_MNTOperation = null;

      WatcherType = inWatcherType;
      WriteMessage = inWriteMessage;
      UseMail = inUseMail;
      UsePhone = inUsePhone;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the record is not an MNTOperation.
    /// </summary>
    public MNTOperation_ChangeNotification(MNTBase inMNTBase)
      : this((MNTOperation)inMNTBase)
    {
    }

    /// <summary>
    /// Needs at least three arguments that bool.Parse accepts, case-insensitively. The wrapped
    /// instance becomes the cache. For example, an argument of "true" parses as true but differs
    /// from true.ToString(), which is "True", so the first read of MNTOperation builds a new
    /// operation instead of returning this one.
    /// </summary>
    public MNTOperation_ChangeNotification(MNTOperation inMNTOperation)
    {
      m_MNTOperation = inMNTOperation;

      WatcherType = m_MNTOperation.WatcherType;
      WriteMessage = bool.Parse(m_MNTOperation.Arguments[0]);
      UseMail = bool.Parse(m_MNTOperation.Arguments[1]);
      UsePhone = bool.Parse(m_MNTOperation.Arguments[2]);
    }
  }
}
