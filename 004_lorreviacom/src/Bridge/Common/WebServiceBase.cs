namespace lorrevia.com.Bridge.Common {
	using System;

	using lorrevia.com.Bridge.Common.Resource;

	/// <summary>
	/// Web サービスを検証するための基底クラスです。
	/// </summary>
	public class WebServiceBase : System.Web.Services.WebService {
		#region 定数
		/// <summary>
		/// Resource name used only for the exception entries below; every other message is looked
		/// up in the resource passed to the constructor.
		/// </summary>
		private const string c_ResourceName = "BRGWebForm";
		#endregion /* 定数 */

		#region 内部変数
		private BRGEnvironments m_BRGEnvironments;
		private ResourceBase m_MyResource;
		private BRGLogWriter m_BRGLogWriter;
		#endregion

		#region プロパティ
		/// <summary>
		/// 環境を取得します。
		/// </summary>
		public BRGEnvironments BRGEnvironments {
			get { return m_BRGEnvironments; }
		}

		/// <summary>
		/// リソースを取得します。
		/// </summary>
		public ResourceBase MyResource {
			get { return m_MyResource; }
		}

		/// <summary>
		/// ログファイルに書き込みを行います。
		/// </summary>
		public BRGLogWriter BRGLogWriter {
			get { return m_BRGLogWriter; }
		}

		/// <summary>
		/// 業務コードを取得します。
		/// </summary>
		public string SystemCD {
			// The business code is read back from the log writer, so it always matches the code
			// the writer was built with.
			get { return m_BRGLogWriter.SystemCD; }
		}

		/// <summary>
		/// 利用する BRG 標準リソースを取得します。
		/// </summary>
		public string ResourceName {
			get { return m_MyResource.ResourceName; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// リソースを設定します。
		/// </summary>
		/// <param name="inSystemCD">業務コード</param>
		/// <param name="inMyResource">リソース</param>
		public WebServiceBase(string inSystemCD, ResourceBase inMyResource) {
			// The resource must be assigned before the log writer is built, because the writer
			// receives m_MyResource; reversing the two lines would pass null.
			m_MyResource = inMyResource;
			m_BRGLogWriter = new BRGLogWriter(inSystemCD, m_MyResource);
			// Built from the same business code as the log writer, so environment paths and log
			// entries refer to one system.
			m_BRGEnvironments = new BRGEnvironments(inSystemCD);
			return;
		}
		#endregion /* コンストラクタ */

		#region ユーザー追加メソッド
		/// <summary>
		/// デバッグ情報を追加書き込みします。<br/>
		/// </summary>
		/// <param name="inMessage">デバッグ情報</param>
		public void WriteDebugMessage(string inMessage) {
			m_BRGLogWriter.WriteLogDebugMessage(inMessage);
			return;
		}

		/// <summary>
		/// デバッグ情報を追加書き込みします。<br/>
		/// </summary>
		/// <param name="inSubModule">サブモジュール名</param>
		/// <param name="inOwnerCD">管理コード</param>
		/// <param name="inMessage">デバッグ情報</param>
		public void WriteDebugMessage(string inSubModule, string inOwnerCD, string inMessage) {
			m_BRGLogWriter.WriteLogDebugMessage(inSubModule, inOwnerCD, inMessage);
			return;
		}

		/// <summary>
		/// リソースメッセージID から情報のメッセージを取得し、ログ情報を追加登録します。
		/// </summary>
		/// <param name="inMessageCD">リソースメッセージID</param>
		/// <param name="inMessageValues">リソースの情報メッセージ中の引数と置き換えられる可変引数</param>
		public void WriteInformationMessage(int inMessageCD, params string[] inMessageValues) {
			// inMessageValues replace the placeholders of the message that inMessageCD selects in
			// MyResource, in order.
			m_BRGLogWriter.WriteLogInformationMessage(inMessageCD, inMessageValues);
			return;
		}

		/// <summary>
		/// リソースメッセージID から情報のメッセージを取得し、ログ情報を追加登録します。
		/// </summary>
		/// <param name="inSubModule">サブモジュール名称</param>
		/// <param name="inOwnerCD">管理コード</param>
		/// <param name="inMessageCD">リソースメッセージID</param>
		/// <param name="inMessageValues">リソースの情報メッセージ中の引数と置き換えられる可変引数</param>
		public void WriteInformationMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues) {
			m_BRGLogWriter.WriteLogInformationMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
			return;
		}

		/// <summary>
		/// リソースメッセージID から警告エラーのメッセージを取得し、ログ情報を追加登録します。
		/// </summary>
		/// <param name="inMessageCD">リソースメッセージID</param>
		/// <param name="inMessageValues">リソースの警告メッセージ中の引数と置き換えられる可変引数</param>
		public void WriteWarningMessage(int inMessageCD, params string[] inMessageValues) {
			m_BRGLogWriter.WriteLogWarningMessage(inMessageCD, inMessageValues);
			return;
		}

		/// <summary>
		/// リソースメッセージID から警告エラーのメッセージを取得し、ログ情報を追加登録します。
		/// </summary>
		/// <param name="inSubModule">サブモジュール名称</param>
		/// <param name="inOwnerCD">管理コード</param>
		/// <param name="inMessageCD">リソースメッセージID</param>
		/// <param name="inMessageValues">リソースの警告メッセージ中の引数と置き換えられる可変引数</param>
		public void WriteWarningMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues) {
			m_BRGLogWriter.WriteLogWarningMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
			return;
		}

		/// <summary>
		/// リソースメッセージID から非致命的エラーのメッセージを取得し、ログ情報を追加登録します。
		/// </summary>
		/// <param name="inMessageCD">リソースメッセージID</param>
		/// <param name="inMessageValues">リソースの非致命的エラーメッセージ中の引数と置き換えられる可変引数</param>
		public void WriteErrorMessage(int inMessageCD, params string[] inMessageValues) {
			m_BRGLogWriter.WriteLogErrorMessage(inMessageCD, inMessageValues);
			return;
		}

		/// <summary>
		/// リソースメッセージID から非致命的エラーのメッセージを取得し、ログ情報を追加登録します。
		/// </summary>
		/// <param name="inSubModule">サブモジュール名称</param>
		/// <param name="inOwnerCD">管理コード</param>
		/// <param name="inMessageCD">リソースメッセージID</param>
		/// <param name="inMessageValues">リソースの非致命的エラーメッセージ中の引数と置き換えられる可変引数</param>
		public void WriteErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues) {
			m_BRGLogWriter.WriteLogErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
			return;
		}

		/// <summary>
		/// 例外発生を登録します。<br/>
		/// </summary>
		/// <param name="inException">例外オブジェクト</param>
		public void WriteExceptionMessage(Exception inException) {
			// A new standard resource is built on every call, so exception entries always use
			// message 1001 of that resource, whatever resource the service was given. Message 1001
			// receives the computer name and the exception text as its two values.
			ResourceBase inResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
			m_BRGLogWriter.WriteLogCriticalMessage(inResource, 1001, BRGEnvironments.ComputerName, UserException.GetExceptionMessage(inException));
			return;		
		}

		/// <summary>
		/// 例外発生を登録します。<br/>
		/// </summary>
		/// <param name="inOwnerCD">管理コード</param>
		/// <param name="inException">例外オブジェクト</param>
		public void WriteExeptionMessage(string inOwnerCD, Exception inException) {
			ResourceBase inResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
			// Passes an empty sub-module name, so this overload writes the same entry as the
			// three-argument form with no sub-module.
			m_BRGLogWriter.WriteLogCriticalMessage(string.Empty, inOwnerCD, inResource, 1001, BRGEnvironments.ComputerName, UserException.GetExceptionMessage(inException));
			return;
		}

		/// <summary>
		/// 例外発生を登録します。<br/>
		/// </summary>
		/// <param name="inSubModule">サブモジュール名称</param>
		/// <param name="inOwnerCD">管理コード</param>
		/// <param name="inException">例外オブジェクト</param>
		public void WriteExeptionMessage(string inSubModule, string inOwnerCD, Exception inException) {
			ResourceBase inResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
			// Same entry as WriteExceptionMessage, with the sub-module and owner code attached.
			m_BRGLogWriter.WriteLogCriticalMessage(inSubModule, inOwnerCD, inResource, 1001, BRGEnvironments.ComputerName, UserException.GetExceptionMessage(inException));
			return;
		}
		#endregion /* ユーザー追加メソッド */
		
	} // class WebServiceBase
} // namespace lorrevia.com.Bridge.Common
