using System;
using System.Windows.Forms;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Windowsフォームの基底クラス。
	/// メッセージはリソース クラスの msg[メッセージ識別ID] を MessageBox で表示します。
	/// </summary>
	public class FormBase : Form
	{
		#region メンバー変数

		/// <summary>リソース クラス</summary>
		private ResourceBase m_MyResource;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デザイナー用のコンストラクタ
		/// </summary>
		public FormBase()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
		/// <param name="inMyResource">リソース クラス</param>
		public FormBase(string inSystemCD, ResourceBase inMyResource)
		{
			m_MyResource = inMyResource;
		}

		#endregion

		#region カーソル

		/// <summary>
		/// カーソルを砂時計にします。
		/// </summary>
		public void SetCursorWait()
		{
			this.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// カーソルを通常に戻します。
		/// </summary>
		public void SetCursorNormal()
		{
			this.Cursor = Cursors.Default;
		}

		#endregion

		#region メッセージ

		/// <summary>
		/// エラーメッセージを表示します。
		/// </summary>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列（{1}から）</param>
		public void ErrorMessage(int inMessageCD, params string[] inMessageValues)
		{
			ResultMessage(MessageBoxButtons.OK, MessageBoxIcon.Error, inMessageCD, inMessageValues);
		}

		/// <summary>
		/// 情報メッセージを表示します。
		/// </summary>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列（{1}から）</param>
		public void InformationMessage(int inMessageCD, params string[] inMessageValues)
		{
			ResultMessage(MessageBoxButtons.OK, MessageBoxIcon.Information, inMessageCD, inMessageValues);
		}

		/// <summary>
		/// 指定したボタンとアイコンでメッセージを表示し、押されたボタンを返します。
		/// </summary>
		/// <param name="inButtons">表示するボタン</param>
		/// <param name="inIcon">表示するアイコン</param>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列（{1}から）</param>
		/// <returns>押されたボタン</returns>
		public DialogResult ResultMessage(MessageBoxButtons inButtons, MessageBoxIcon inIcon, int inMessageCD, params string[] inMessageValues)
		{
			return MessageBox.Show(this, m_MyResource.GetMessage(inMessageCD, inMessageValues), this.Text, inButtons, inIcon);
		}

		/// <summary>
		/// 例外の内容を表示します。
		/// </summary>
		/// <param name="inException">例外</param>
		public void ExceptionMessage(Exception inException)
		{
			MessageBox.Show(this, UserException.GetExceptionMessage(inException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion
	}
}
