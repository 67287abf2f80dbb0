/*
 * A fixed-size version dialog built in code. The constructor creates the label and the OK button.
 * OnLoad fills the label with the program's name and version, optionally adds this library's, then
 * sizes the window to fit the text.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace lorrevia.com.LB4.Resource
{
	/// <summary>
	/// LB4プログラムのバージョン情報ダイアログ。
	/// </summary>
	public class FormLB4Version : Form
	{
		#region コンストラクタ

		/// <summary>
		/// 本クラスのインスタンスを生成します。
		/// </summary>
		/// <param name="inShowLibraryVersion">
		/// trueの場合は、プログラムに加えてライブラリ（lorrevia.com）のバージョンも表示します。
		/// </param>
		public FormLB4Version(bool inShowLibraryVersion)
		{
			m_ShowLibraryVersion = inShowLibraryVersion;

			this.labelVersion = new Label();
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new Point(16, 16);
			this.labelVersion.Name = "labelVersion";

			this.buttonOK = new Button();
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(80, 26);
			this.buttonOK.Text = "OK";

			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonOK);
			// Enter and Esc both press the same button, so the dialog always closes with
			// DialogResult.OK.
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Version Info";
		}

		#endregion

		#region 内部フィールド

		/// <summary>ライブラリのバージョンも表示するかどうか</summary>
		private bool m_ShowLibraryVersion;

		/// <summary>バージョン表示ラベル</summary>
		private Label labelVersion;

		/// <summary>OKボタン</summary>
		private Button buttonOK;

		#endregion

		#region OnLoad

		/// <summary>
		/// 表示する時に、プログラム（オーナーフォームのアセンブリ、無い場合は起動アセンブリ）のバージョンを設定します。
		/// </summary>
		/// <param name="e">イベント情報</param>
		protected override void OnLoad(EventArgs e)
		{
			// The text is built in OnLoad rather than the constructor because Owner, set by
			// ShowDialog or by the caller, is only available after construction.
			Assembly wProgram = (this.Owner != null) ? this.Owner.GetType().Assembly : Assembly.GetEntryAssembly();

			string wText = GetVersionString(wProgram);
			if (m_ShowLibraryVersion)
			{
				wText += Environment.NewLine + GetVersionString(typeof(FormLB4Version).Assembly);
			}
			this.labelVersion.Text = wText;

			// The width is the label plus 16 px on each side, but at least 240; the height adds 74
			// for the button row. Example: a 150 x 30 label gives a 240 x 104 client area and puts
			// the 80 x 26 button at (144, 64), 16 px from the right edge and 14 px from the
			// bottom.
			Size wSize = this.labelVersion.PreferredSize;
			this.ClientSize = new Size(Math.Max(wSize.Width + 32, 240), wSize.Height + 74);
			this.buttonOK.Location = new Point(this.ClientSize.Width - 96, this.ClientSize.Height - 40);

			// This is called after sizing, so Load handlers see the final size.
			base.OnLoad(e);
		}

		#endregion

		#region GetVersionString

		/// <summary>
		/// アセンブリの名前とバージョンの文字列を取得します。
		/// </summary>
		/// <param name="inAssembly">対象のアセンブリ</param>
		/// <returns>「名前 Version x.x.x.x」の文字列</returns>
		private static string GetVersionString(Assembly inAssembly)
		{
			AssemblyName wName = inAssembly.GetName();
			return wName.Name + " Version " + wName.Version.ToString();
		}

		#endregion
	}
}
