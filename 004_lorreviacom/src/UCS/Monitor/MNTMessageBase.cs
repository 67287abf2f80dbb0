/*
 * Abstract base for monitor records that carry a message: the body text, the owner, node and
 * instance the notification came from, an optional notification code, a subject and substitution
 * strings. The three field-based constructors take the notification origin from the local
 * INIAgentENV and INIInstanceENV settings. The BSTRX constructor reads the same values back from
 * the slots after BaseItemCount and falls back for records that have fewer slots. SetItem writes
 * them into those slots, either overwriting or appending. GetMessageCD, IsCustomizableMessage and
 * GetAlterStrings4MNTMessageBase all branch on NotificationCD: an empty code means a general
 * message that is sent under the subclass's owner-link or node-link code.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  /// <summary>
  /// 監視のメッセージを表す情報です。
  /// </summary>
  public abstract class MNTMessageBase : MNTBase
  {
    /// ------------------------------
    /// パブリック クラス定数のコーナー
    ///
    /// <summary>
    /// システムメッセージ：監視開始 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_100_C { get { return "9901-100-C"; } }
    /// <summary>
    /// システムメッセージ：オーナー通知発動 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_200_A { get { return "9901-200-A"; } }
    /// <summary>
    /// システムメッセージ：オーナー通知発動 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_210_A { get { return "9901-210-A"; } }
    /// <summary>
    /// システムメッセージ：コール元操作実行要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_300_A { get { return "9901-300-A"; } }
    /// <summary>
    /// システムメッセージ：コール元操作実行要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_300_B { get { return "9901-300-B"; } }
    /// <summary>
    /// システムメッセージ：オーナー操作実行要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_400_A { get { return "9901-400-A"; } }
    /// <summary>
    /// システムメッセージ：オーナー操作実行要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_410_A { get { return "9901-410-A"; } }
    /// <summary>
    /// システムメッセージ：すべての層への実行要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_500_A { get { return "9901-500-A"; } }
    /// <summary>
    /// システムメッセージ：コール元呼び出し要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_600_A { get { return "9901-600-A"; } }
    /// <summary>
    /// システムメッセージ：コール元呼び出し要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_600_B { get { return "9901-600-B"; } }
    /// <summary>
    /// システムメッセージ：コール元呼び出し要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_601_A { get { return "9901-601-A"; } }
    /// <summary>
    /// システムメッセージ：コール元呼び出し要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_601_B { get { return "9901-601-B"; } }
    /// <summary>
    /// システムメッセージ：オーナー層全てへの実行要求呼び出し の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_610_A { get { return "9901-610-A"; } }
    /// <summary>
    /// システムメッセージ：全ての層へ実行要求呼び出し の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_620_A { get { return "9901-620-A"; } }
    /// <summary>
    /// システムメッセージ：オーナー層を指定した実行要求呼び出し の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_630_A { get { return "9901-630-A"; } }
    /// <summary>
    /// システムメッセージ：オーナー層を指定した実行要求呼び出し の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_631_C { get { return "9901-631-C"; } }
    /// <summary>
    /// システムメッセージ：オーナー層を指定した実行要求呼び出し の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_632_A { get { return "9901-632-A"; } }
    /// <summary>
    /// システムメッセージ：全層指定の実行要求呼び出し の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_640_A { get { return "9901-640-A"; } }
    /// <summary>
    /// システムメッセージ：バックアップ要求  の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_690_B { get { return "9901-690-B"; } }
    /// <summary>
    /// システムメッセージ：バックアップ要求  の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_691_A { get { return "9901-691-A"; } }
    /// <summary>
    /// システムメッセージ：状態報告要求 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_900_A { get { return "9901-900-A"; } }
    /// <summary>
    /// システムメッセージ：オペレーション開始 の指定時に使用するメッセージCDの文字列です。
    /// </summary>
    public static string SystemMessageCD_9901_901_C { get { return "9901-901-C"; } }

    /// <summary>
    /// Matches codes such as "9901-FCM-A": "99" followed by two digits, "-FCM-" and one capital
    /// letter. System codes like "9901-100-C" do not match; IsCustomizableMessage uses this pattern
    /// to exclude the matching centre codes.
    /// </summary>
    const string c_Pattern_MessageCD_FCM_Special = "^99[0-9]{2,2}-FCM-[A-Z]{1,1}$";

    /// ------------------------------
    /// プライベート インスタンス変数のコーナー
    ///
    string m_MessageText;

    /// <summary>
    /// These notification-origin fields are filled from local settings on creation or from BSTRX
    /// slots +1 to +4 on reading, and are written back by SetItem.
    /// </summary>
    string m_NotificationOwnerID;

    string m_NotificationOwnerCD;

    string m_NotificationNodeID;

    string m_NotificationNodeInstanceID;

    /// <summary>
    /// Holds the result of MessageCDType. It is null until the first read, then keeps that value,
    /// so a later change to NotificationCD does not change the type already returned.
    /// </summary>
    Code_MessageCD.MessageCDTypeCode? m_MessageCDType;

    /// ------------------------------
    /// 抽象プロパティのコーナー
    ///
    /// <summary>
    /// 通知先を参照する場合に使用する固有のメッセージCDを取得します。
    /// </summary>
    /// 引数で指定値が指定されなかった時に使用します
    /// これを、MessageCDに代入してデフォルト値として使用します。
    /// <value>
    /// 通知先を参照する場合に使用する固有のメッセージCDです。
    /// </value>
    public abstract string MessageCD_NodeLink { get; }

    /// <summary>
    /// オーナーを参照する場合に使用する固有のメッセージCDを取得します。
    /// </summary>
    /// これを、MessageCDに代入してデフォルト値として使用します。
    /// <value>
    /// オーナーを参照する場合に使用する固有のメッセージCDです。
    /// </value>
    public abstract string MessageCD_OwnerLink { get; }

    /// ------------------------------
    /// publicプロパティのコーナー
    ///

    public string MessageText
    {
      get
      {
        return m_MessageText;
      }
      set
      {
        m_MessageText = value;
      }
    }

    /// <summary>
    /// 通知先監視情報ファイルに設定されているオーナー情報（ノードID）を取得します。(Ownerオプション)
    /// </summary>
    public string NotificationOwnerID
    {
      get
      {
        return m_NotificationOwnerID;
      }
    }

    /// <summary>
    /// 通知先監視情報ファイルに設定されているオーナー情報（UCSオーナーコード）を取得します。(Ownerオプション)
    /// </summary>
    public string NotificationOwnerCD
    {
      get
      {
        return m_NotificationOwnerCD;
      }
    }

    /// <summary>
    /// 通知先監視情報ファイルに設定されているUCSノードID情報を取得します。(Nodeオプション)
    /// </summary>
    public string NotificationNodeID
    {
      get
      {
        return m_NotificationNodeID;
      }
    }

    /// <summary>
    /// 通知先監視情報ファイルに設定されているインスタンスID情報を取得します。(NodeInstanceオプション)
    /// </summary>
    public string NotificationNodeInstanceID
    {
      get
      {
        return m_NotificationNodeInstanceID;
      }
    }
    /// <summary>
    /// An empty value selects the default code path in GetMessageCD. Any non-empty value makes
    /// IsExtentionFormat true and is sent as the message code itself.
    /// </summary>
    public string NotificationCD { get; set; }
    /// <summary>
    /// 件名を取得します。
    /// </summary>
    /// <value>
    /// 件名の文字列
    /// </value>
    public string Subject { get; set; }

    /// <summary>
    /// Only the code-plus-substitution constructor and the BSTRX constructor fill this array. Every
    /// other path leaves it empty rather than null.
    /// </summary>
    public AlterString[] AlterStrings { get; private set; }

    /// <summary>
    /// Returns true only when NotificationCD is neither null nor empty. For example, "" gives false
    /// and "9901-600-A" gives true.
    /// </summary>
    public bool IsExtentionFormat
    {
      get
      {
        if (string.IsNullOrEmpty(NotificationCD))
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }

    public Code_MessageCD.MessageCDTypeCode MessageCDType
    {
      get
      {
        if (m_MessageCDType == null)
        {
          // Only an extended-format record asks Code_MessageCD.Check for a type; an empty
          // NotificationCD is treated as a general message without any check.
          if (IsExtentionFormat)
          {
            Code_MessageCD.MessageCDTypeCode messageCDType;
            Code_MessageCD.Check(NotificationCD, out messageCDType);
            m_MessageCDType = messageCDType;
          }
          else
          {
            m_MessageCDType = Code_MessageCD.MessageCDTypeCode.GeneralMessageCD;
          }
        }
        return m_MessageCDType.Value;
      }
    }

    /// <summary>
    /// Static, so callers can test any code string against the FCM pattern without an instance.
    /// </summary>
    public static bool CheckFCMSpecialCode(string inMessageCD)
    {
      return CheckMethod.RegularExpression(inMessageCD, c_Pattern_MessageCD_FCM_Special, false);
    }

    /// <summary>
    /// General messages are customizable. Centre messages are customizable unless their code
    /// matches the FCM pattern. Every other type is not.
    /// </summary>
    public bool IsCustomizableMessage
    {
      get
      {
        if (this.MessageCDType == Code_MessageCD.MessageCDTypeCode.GeneralMessageCD)
        {
          return true;
        }
        // 中央スペシャルコード
        if (this.MessageCDType == Code_MessageCD.MessageCDTypeCode.CenterMessageCD)
        {
          if (CheckFCMSpecialCode(this.NotificationCD))
          {
            return false;
          }
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Text-only form: NotificationCD and Subject start empty, so the record is a general message
    /// sent under the default link code. The notification origin comes from local settings, not
    /// from the owner and node arguments.
    /// </summary>
    public MNTMessageBase(MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText, UTCDateTime inOccurredTime)
      : base(true, inMonitorRecType, inWatcherType, NewestVersionBaseItemCount + 9, inOwnerID, inOwnerCD, inNodeID, inOccurredTime)
    {
      // The message body is stored exactly as passed; CleanupData and ShrinkData change it later.
      m_MessageText = inMessageText;

      // The owner ID, owner code and node ID come from INIAgentENV and the instance ID from
      // INIInstanceENV. These are read once here, so later setting changes do not affect this
      // record.
      m_NotificationOwnerID = INIAgentENV.OwnerID;
      m_NotificationOwnerCD = INIAgentENV.OwnerCD;
      m_NotificationNodeID = INIAgentENV.NodeID;
      m_NotificationNodeInstanceID = INIInstanceENV.NodeInstanceID;

      NotificationCD = string.Empty;
      Subject = string.Empty;
      AlterStrings = new AlterString[0];
    }

    /// <summary>
    /// 決められた値を使用したMessageCDを指定し、メッセージを生成します。
    /// </summary>
    /// <param name="inWatcherType">監視部種別</param>
    /// <param name="inOwnerID">オーナーホストのノードID</param>
    /// <param name="inOwnerCD">オーナーホストのオーナーコード</param>
    /// <param name="inNodeID">自システムのノードID</param>
    /// <param name="inSubject">件名文字列</param>
    /// <param name="inMessageText">エレメントを含まないメッセージ文字列</param>
    /// <param name="inOccurredTime">発生日時</param>
    public MNTMessageBase(MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, string inSubject, string inMessageText, UTCDateTime inOccurredTime)
      : base(true, inMonitorRecType, inWatcherType, NewestVersionBaseItemCount + 8, inOwnerID, inOwnerCD, inNodeID, inOccurredTime)
    {
      m_MessageText = inMessageText;

      m_NotificationOwnerID = INIAgentENV.OwnerID;
      m_NotificationOwnerCD = INIAgentENV.OwnerCD;
      m_NotificationNodeID = INIAgentENV.NodeID;
      m_NotificationNodeInstanceID = INIInstanceENV.NodeInstanceID;

      // A non-empty code given here makes the record extended format, and GetMessageCD then
      // returns this code instead of a link code.
      NotificationCD = inNotificationCD;
      Subject = inSubject;
      AlterStrings = new AlterString[0];
    }

    /// <summary>
    /// 決められた値を使用したMessageCDを指定し、メッセージを生成します。
    /// </summary>
    /// <param name="inWatcherType">監視部種別</param>
    /// <param name="inOwnerID">オーナーホストのノードID</param>
    /// <param name="inOwnerCD">オーナーホストのオーナーコード</param>
    /// <param name="inNodeID">自システムのノードID</param>
    /// <param name="inOccurredTime">発生日時</param>
    /// <param name="inAlterStrings">置換文字列の配列</param>
    public MNTMessageBase(MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, UTCDateTime inOccurredTime, AlterString[] inAlterStrings)
      : base(true, inMonitorRecType, inWatcherType, NewestVersionBaseItemCount + 8, inOwnerID, inOwnerCD, inNodeID, inOccurredTime)
    {
      // This form carries its content as substitution strings, so the body and subject are left
      // empty.
      m_MessageText = string.Empty;

      m_NotificationOwnerID = INIAgentENV.OwnerID;
      m_NotificationOwnerCD = INIAgentENV.OwnerCD;
      m_NotificationNodeID = INIAgentENV.NodeID;
      m_NotificationNodeInstanceID = INIInstanceENV.NodeInstanceID;

      NotificationCD = inNotificationCD;
      Subject = string.Empty;
      AlterStrings = inAlterStrings;
    }

    /// <summary>
    /// 基本メッセージ情報からこのクラスのインスタンスを作成します。
    /// </summary>
    /// <param name="inBSTRX">
    /// メッセージ要素文字列を含んだBSTRXインスタンス
    /// </param>
    public MNTMessageBase(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // Slot layout after BaseItemCount: +0 text, +1 owner ID, +2 owner code, +3 node ID, +4
      // instance ID, +5 notification code, +6 subject, +7 encoded substitution strings.
      m_MessageText = inBSTRX[BaseItemCount];
      // A record with fewer than four extra slots has no notification origin, so the record's own
      // OwnerID, OwnerCD and NodeID from the base are used in its place.
      if (inBSTRX.Items.Length < BaseItemCount + 4)
      {
        m_NotificationOwnerID = OwnerID;
        m_NotificationOwnerCD = OwnerCD;
        m_NotificationNodeID = NodeID;
      }
      else
      {
        m_NotificationOwnerID = inBSTRX[BaseItemCount + 1];
        m_NotificationOwnerCD = inBSTRX[BaseItemCount + 2];
        m_NotificationNodeID = inBSTRX[BaseItemCount + 3];
      }
      // For example, a record with BaseItemCount + 5 items reads the instance ID but gets an empty
      // NotificationCD and Subject, plus an empty substitution array.
      if (inBSTRX.Items.Length < BaseItemCount + 5)
      {
        m_NotificationNodeInstanceID = string.Empty;
      }
      else
      {
        m_NotificationNodeInstanceID = inBSTRX[BaseItemCount + 4];
      }
      if (inBSTRX.Items.Length < BaseItemCount + 7)
      {
        NotificationCD = string.Empty;
        Subject = string.Empty;
      }
      else
      {
        NotificationCD = inBSTRX[BaseItemCount + 5];
        Subject = inBSTRX[BaseItemCount + 6];
      }
      if (inBSTRX.Items.Length < BaseItemCount + 8)
      {
        AlterStrings = new AlterString[0];
      }
      else
      {
        // Slot +7 is itself a plain-style BSTRX string. Each of its items is rebuilt with the
        // AlterString string constructor, which mirrors the EncodeString output written by
        // SetItem.
        var LocalAlterStrings = new BSTRX(inBSTRX[BaseItemCount + 7], BSTRX.StringStyle.Plain);
        AlterStrings = new AlterString[LocalAlterStrings.Items.Length];
        for (int i = 0; i < AlterStrings.Length; i++)
        {
          AlterStrings[i] = new AlterString(LocalAlterStrings[i]);
        }
      }
    }

    /// <summary>
    /// 基本メッセージ情報を設定します。
    /// </summary>
    public override void SetItem()
    {
      // Each check below either overwrites an existing slot or appends with ItemList.Add in slot
      // order. This keeps the layout read by the BSTRX constructor.
      BSTRX[BaseItemCount] = m_MessageText;
      if (BSTRX.Items.Length < BaseItemCount + 4)
      {
        BSTRX.ItemList.Add(m_NotificationOwnerID);
        BSTRX.ItemList.Add(m_NotificationOwnerCD);
        BSTRX.ItemList.Add(m_NotificationNodeID);
      }
      else
      {
        BSTRX[BaseItemCount + 1] = m_NotificationOwnerID;
        BSTRX[BaseItemCount + 2] = m_NotificationOwnerCD;
        BSTRX[BaseItemCount + 3] = m_NotificationNodeID;
      }
      // When the slot is missing, the field is cleared before it is appended, so the object holds
      // the same empty value that is written.
      if (BSTRX.Items.Length < BaseItemCount + 5)
      {
        m_NotificationNodeInstanceID = string.Empty;
        BSTRX.ItemList.Add(m_NotificationNodeInstanceID);
      }
      else
      {
        BSTRX[BaseItemCount + 4] = m_NotificationNodeInstanceID;
      }
      // NotificationCD and Subject are added or replaced as a pair. In the short case both are
      // reset to empty, which also makes IsExtentionFormat false for this instance.
      if (BSTRX.Items.Length < BaseItemCount + 7)
      {
        NotificationCD = string.Empty;
        Subject = string.Empty;
        BSTRX.ItemList.Add(NotificationCD);
        BSTRX.ItemList.Add(Subject);
      }
      else
      {
        BSTRX[BaseItemCount + 5] = NotificationCD;
        BSTRX[BaseItemCount + 6] = Subject;
      }
      // In the short case the array is cleared and an empty slot is appended in place of encoded
      // strings.
      if (BSTRX.Items.Length < BaseItemCount + 8)
      {
        AlterStrings = new AlterString[0];
        BSTRX.ItemList.Add(string.Empty);
      }
      else
      {
        // Each substitution string is encoded into its own item, and the whole list is stored as
        // one plain string in slot +7.
        var LocalAlterStrings = new BSTRX(AlterStrings.Length);
        for (int i = 0; i < AlterStrings.Length; i++)
        {
          LocalAlterStrings[i] = AlterStrings[i].EncodeString;
        }
        BSTRX[BaseItemCount + 7] = LocalAlterStrings.Plain;
      }
    }

    /// <summary>
    /// Cuts the subject and body to the UTF-8 byte limits in INIMonitorData, using the overflow
    /// strings configured for each.
    /// </summary>
    public override void ShrinkData()
    {
      Subject = ConvertMethod.ShrinkTextUseByteLength(Subject, INIMonitorData.INIInstance.OverflowString_Message_Subject, INIMonitorData.INIInstance.MaximumByteLengthInUTF8_Message_Subject);
      m_MessageText = ConvertMethod.ShrinkTextUseByteLength(m_MessageText, INIMonitorData.INIInstance.OverflowString_Message_Body, INIMonitorData.INIInstance.MaximumByteLengthInUTF8_Message_Body);
    }

    public override string MessageCD_A
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public override string MessageCD_B
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public override string MessageCD_C
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public override string MessageCD_D
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// 送信の際のMessageCDを取得します。
    /// </summary>
    /// <returns>
    /// 送信の際のMessageCD
    /// </returns>
    /// NotificationCDが指定されている場合は、その値を使用する。
    /// 指定されていない場合は、デフォルトのメッセージCDを使用する。
    public string GetMessageCD(SystemMessageVersionCode inSystemMessageVersion)
    {
      // For example, a NotificationCD of "9901-300-A" is returned unchanged; an empty one falls
      // through to the owner-link or node-link default.
      if (IsExtentionFormat)
      {
        return NotificationCD;
      }
      else
      {
        return GetDefaultMessageCD(inSystemMessageVersion);
      }
    }

    /// <summary>
    /// 送信の際のデフォルトのメッセージCDを取得する。
    /// </summary>
    /// オーナーへのメッセージの場合は代わりになるメッセージCD（MessageCD_OwnerLink）を、
    /// オーナーへのメッセージでない場合は代わりになるメッセージCD（MessageCD_NodeLink）を
    /// <returns>送信で使用するメッセージCD</returns>
    public string GetDefaultMessageCD(SystemMessageVersionCode inSystemMessageVersion)
    {
      // OwnerLinkMonitorRec from the base decides which of the two subclass codes applies.
      if (OwnerLinkMonitorRec)
      {
        return MessageCD_OwnerLink;
      }
      else
      {
        return MessageCD_NodeLink;
      }
    }

    /// <summary>
    /// A general message yields one pair that maps the given key to MessageText. A centre message
    /// returns its stored AlterStrings. Any other type returns an empty array.
    /// </summary>
    public AlterString[] GetAlterStrings4MNTMessageBase(string inGeneralMessageKey)
    {
      if (this.MessageCDType == Code_MessageCD.MessageCDTypeCode.GeneralMessageCD)
      {
        return new AlterString[] { new AlterString(inGeneralMessageKey, MessageText) };
      }
      else if (this.MessageCDType == Code_MessageCD.MessageCDTypeCode.CenterMessageCD)
      {
        return AlterStrings;
      }
      else
      {
        return new AlterString[0];
      }
    }

    /// <summary>
    /// エレメント文字列が渡される際に改行などを除去するために、クレンジングを実施します。
    /// </summary>
    public override void CleanupData()
    {
      base.CleanupData();
      // The base cleanup runs first. Here only the message body is passed through the multi-line
      // cleanup; Subject is left as it is.
      m_MessageText = ConvertMethod.CleanupString_MultiLine(m_MessageText);
    }
  }
}
