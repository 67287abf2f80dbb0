/*
 * Runs the editor window for a module info file. The INILB4ModuleInfo object holds the last loaded
 * or saved values and the controls hold the user's edits: doLoad copies the object into the
 * controls, doSave copies the controls back, and doCheckUpdate compares the two to detect unsaved
 * changes. Form1_Shown sets up the relay settings and REST client, then loads either the file
 * named on the command line or a new empty object. Saving runs doCheckData before doSave and the
 * file write. Uploading requires a saved, unchanged file and a successful server check before it
 * starts an external batch file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;
using lorrevia.com.LB4.Json;
using lorrevia.com.LB4.Resource;
using lorrevia.com.UCS.Relay.Common;
using lorrevia.com.UCS.Rest;

namespace LB4ModuleInfo
{
    public partial class Form1 : FormBase
    {
        #region コンストラクタ

        /// <summary>
        /// 本クラスのインスタンスを生成します。
        /// </summary>
        public Form1()
        {
            // Builds the designer controls only; the system CD and resource are left to FormBase's
            // parameterless constructor.
            InitializeComponent();
        }

        /// <summary>
        /// 本クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="inSystemCD">
        /// 本プログラムのシステムCD。
        /// </param>
        /// <param name="inResource">
        /// リソースクラスのインスタンス。
        /// </param>
        public Form1(string inSystemCD, ResourceBase inResource)
            : base(inSystemCD, inResource)
        {
            // FormBase receives the system CD and resource before the controls exist, so the base
            // class is set up before InitializeComponent attaches the event handlers.
            InitializeComponent();
        }

        #endregion

        #region 内部フィールド

        /// <summary>
        /// “*** New File ***”の文字列定数
        /// </summary>
        const string c_NewFile = "*** New File ***";

        /// <summary>
        /// タブ制御：入力タブのインデックス定数。
        /// </summary>
        const int c_Tab_Input = 0;

        /// <summary>
        /// タブ制御：結果タブのインデックス定数。
        /// </summary>
        const int c_Tab_Result = 1;

        /// <summary>
        /// タブ制御：モジュール説明タブのインデックス定数。
        /// </summary>
        const int c_Tab_ModuleDescription = 2;

        /// <summary>
        /// タブ制御：リリースノートタブのインデックス定数。
        /// </summary>
        const int c_Tab_ReleaseNote = 3;

        #endregion

        #region プロパティ

        /// <summary>
        /// 中継環境設定ファイルにアクセスするクラスのインスタンスを取得します。
        /// </summary>
        public INIRelayENV INIRelayENV { get; private set; }

        /// <summary>
        /// Ucs Rest管理者コントローラにアクセスするクラスのインスタンスを取得します。
        /// </summary>
        public UCSRestClient UCSRestClient { get; private set; }

        /// <summary>
        /// LB4モジュール情報ファイルにアクセスするクラスのインスタンスを取得します。
        /// </summary>  
        public INILB4ModuleInfo4User INILB4ModuleInfo { get; private set; }

        #endregion

        #region Form1_Shown

        /// <summary>
        /// 本プログラムが表示された時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // Every handler pairs SetCursorWait with SetCursorNormal in a finally block, so the
            // wait cursor is reset on normal return, early return and exception alike.
            SetCursorWait();

            try
            {
                //リソース文字列の変換が必要なコントロールは、変換を行う。
                this.Text = INIResource.ReplaceResourceString(this.Text);

                //環境情報の取得
                INIRelayENV = new INIRelayENV();
                // A missing or invalid relay setting leaves this method as
                // RelaySettingErrorException, which the first catch turns into message 5000 and
                // closes the form.
                INIRelayENV.CheckSetting2Throw();
                // The REST client is created once here and reused by doCheckAPI for every upload
                // check.
                this.UCSRestClient = this.INIRelayENV.GetUCSRestClient();

                // The module executable picker always starts on the desktop, independent of where
                // the info file lives.
                this.openFileDialog2.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                //起動引数の確認
                if (this.doInputFileCheck() == false)
                {
                    // With no usable command-line file, both info-file dialogs start on the
                    // desktop and the form edits a new, unsaved object.
                    this.openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    this.saveFileDialog1.InitialDirectory = this.openFileDialog1.InitialDirectory;
                    this.INILB4ModuleInfo = new INILB4ModuleInfo4User();

                    this.StatusLabel1.Text = c_NewFile;
                }

                // doLoad needs INILB4ModuleInfo to be set, which both branches above guarantee
                // before this call.
                this.doLoad();
            }
            catch (RelaySettingErrorException)
            {
                //エラー表示
                this.ErrorMessage(5000);

                // Closing raises FormClosing; if the failure happened before INILB4ModuleInfo was
                // assigned, that handler returns at once and no unsaved-change prompt appears.
                this.Close();

                return;
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);

                this.Close();

                return;
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region doInputFileCheck

        /// <summary>
        /// 起動時の引数にファイルパスが指定された時のチェックを行います。
        /// </summary>
        /// <returns>
        /// 起動時の引数にファイルパスが指定されていた場合は、trueを返します。
        /// </returns>
        private bool doInputFileCheck()
        {
            // The code treats an array of length 1 as having no arguments, so element 0 is not
            // used as a file path and the path is read from element 1.
            string[] s = EXEArguments.GetCommandLineArgs();

            // Any count other than exactly two elements makes the form start with a new file
            // instead.
            if (s.Length == 1)
            {
                //引数がない
                return false;
            }
            if (s.Length != 2)
            {
                //複数の引数がある
                return false;
            }

            // A relative argument is resolved by FileInfo against the process's current directory.
            FileInfo file = new FileInfo(s[1]);

            // A path to a file that does not exist falls back to the new-file case rather than
            // raising an error.
            if (file.Exists == false)
            {
                //ファイルが存在しない
                return false;
            }

            // The object is built from the named file; doLoad later copies its values into the
            // controls.
            this.INILB4ModuleInfo = new INILB4ModuleInfo4User(file);

            this.StatusLabel1.Text = file.Name;
            // Both dialogs then open in the loaded file's folder, keeping Open and Save As next to
            // the current file.
            this.openFileDialog1.InitialDirectory = file.Directory.FullName;
            this.saveFileDialog1.InitialDirectory = this.openFileDialog1.InitialDirectory;

            return true;
        }

        #endregion

        #region checkBoxVersionStartTime_CheckedChanged

        /// <summary>
        /// チェックボックスが選択された時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void checkBoxVersionStartTime_CheckedChanged(object sender, EventArgs e)
        {
            SetCursorWait();

            try
            {
                // Only the picker's enabled state follows the checkbox; its value is kept, so
                // unticking and ticking again restores the earlier time.
                this.dateTimePickerVersionStartTime.Enabled = this.checkBoxVersionStartTime.Checked;
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region Form1_FormClosing

        /// <summary>
        /// フォーム クローズイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト</param>
        /// <param name="e">フォームの終了イベントのハンドラ。</param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // INILB4ModuleInfo is still null when Form1_Shown failed before assigning it;
            // returning here avoids comparing against a missing object and lets the window close.
            if (this.INILB4ModuleInfo == null)
            {
                return;
            }

            SetCursorWait();

            try
            {
                // doCheckSave does not save anything; true means the user refused to discard
                // changes, so the close is cancelled.
                if (this.doCheckSave())
                {
                    e.Cancel = true;
                }
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region doCheckSave

        /// <summary>
        /// 未保存の変更がないかチェックします。
        /// </summary>
        /// <returns>
        /// 未保存の変更があり、MessageBox.Showの結果が「OK」以外の場合は、trueを返します。
        /// </returns>
        private bool doCheckSave()
        {
            // Without changes the caller may go ahead with no prompt.
            if (this.doCheckUpdate() == false)
            {
                //変更されていない
                return false;
            }

            // OK means the user accepts losing the changes, so false lets the caller continue;
            // Cancel or closing the message box returns true and the caller stops.
            if (this.ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, 2000) == DialogResult.OK)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region buttonModuleFilePath_Click

        /// <summary>
        /// 参照ボタンが押下された時の処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void buttonModuleFilePath_Click(object sender, EventArgs e)
        {
            SetCursorWait();

            try
            {
                // Clearing FileName keeps the previous selection from being shown as the default
                // name.
                this.openFileDialog2.FileName = "";
                this.openFileDialog2.Filter = "EXE files (*.exe)|*.exe|BAT files (*.bat)|*.bat|COM files (*.com)|*.com|All files (*.*)|*.*";
                this.openFileDialog2.FilterIndex = 1;
                this.openFileDialog2.Title = "Select Module File";
                // On Cancel the path box keeps its current text.
                if (this.openFileDialog2.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                this.textBoxModuleFilePath.Text = this.openFileDialog2.FileName;
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region doLoad

        /// <summary>
        /// ファイルから内容を読み込みます。
        /// </summary>
        private void doLoad()
        {
            this.textBoxOwnerCD.Text = this.INILB4ModuleInfo.OwnerCD;
            this.textBoxModuleCD.Text = this.INILB4ModuleInfo.ModuleCD;
            // The stored path is split into folder and file name; Path.Combine joins them again
            // for display, for example folder C:\Tools and name job.exe give C:\Tools\job.exe.
            this.textBoxModuleFilePath.Text = Path.Combine(this.INILB4ModuleInfo.ModuleFolderPath, this.INILB4ModuleInfo.ModuleRelativePath);
            this.textBoxArguments.Text = this.INILB4ModuleInfo.Arguments;
            this.textBoxEnvironmentVariables.Text = this.INILB4ModuleInfo.EnvironmentVariables;
            this.textBoxAcceptReturnCDs.Text = this.INILB4ModuleInfo.AcceptReturnCDs;
            this.textBoxCompleteExpression.Text = this.INILB4ModuleInfo.CompleteExpression;
            this.textBoxAbortExpression.Text = this.INILB4ModuleInfo.AbortExpression;
            this.checkBoxStandardErrorOutput.Checked = this.INILB4ModuleInfo.CheckStandardErrorOutput;

            this.textBoxModuleDescription.Text = this.INILB4ModuleInfo.ModuleDescription;
            this.textBoxVersionDescription.Text = this.INILB4ModuleInfo.VersionDescription;

            // A null start time means no version start time is set; the picker still gets a value
            // so it shows something sensible while disabled.
            if (this.INILB4ModuleInfo.StartTime == null)
            {
                // The default is one day after the current time, passed through a second
                // UTCDateTime built from SaveDate before its local time is shown.
                UTCDateTime t = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddDays(1));

                // The picker's range is limited by MinDate and MaxDate in the designer, and
                // assigning a value outside that range raises ArgumentOutOfRangeException.
                this.dateTimePickerVersionStartTime.Value = new UTCDateTime(t.SaveDate).LocalDateTime;

                // Enabled is set explicitly as well because CheckedChanged fires only when Checked
                // actually changes, so the picker state would otherwise depend on the previous
                // file.
                this.checkBoxVersionStartTime.Checked = false;
                this.dateTimePickerVersionStartTime.Enabled = false;
            }
            else
            {
                this.dateTimePickerVersionStartTime.Value = this.INILB4ModuleInfo.StartTime.LocalDateTime;
                this.checkBoxVersionStartTime.Checked = true;
                this.dateTimePickerVersionStartTime.Enabled = true;
            }
        }

        #endregion

        #region doSave

        /// <summary>
        /// ファイルに内容を保存します。
        /// </summary>
        private void doSave()
        {
            // doSave only copies values into the object and writes nothing to disk; callers follow
            // it with Save or SaveAs. It expects doCheckData to have succeeded, which makes the
            // path box a non-empty full path of an existing file.
            this.INILB4ModuleInfo.OwnerCD = this.textBoxOwnerCD.Text;
            this.INILB4ModuleInfo.ModuleCD = this.textBoxModuleCD.Text;

            // The path is split back into folder and file name, for example C:\Tools\job.exe
            // stores C:\Tools and job.exe, mirroring the Path.Combine in doLoad.
            FileInfo file = new FileInfo(this.textBoxModuleFilePath.Text);
            this.INILB4ModuleInfo.ModuleFolderPath = file.Directory.FullName;
            this.INILB4ModuleInfo.ModuleRelativePath = file.Name;

            this.INILB4ModuleInfo.Arguments = this.textBoxArguments.Text;
            this.INILB4ModuleInfo.EnvironmentVariables = this.textBoxEnvironmentVariables.Text;
            this.INILB4ModuleInfo.AcceptReturnCDs = this.textBoxAcceptReturnCDs.Text;
            this.INILB4ModuleInfo.CompleteExpression = this.textBoxCompleteExpression.Text;
            this.INILB4ModuleInfo.AbortExpression = this.textBoxAbortExpression.Text;
            this.INILB4ModuleInfo.CheckStandardErrorOutput = this.checkBoxStandardErrorOutput.Checked;

            this.INILB4ModuleInfo.ModuleDescription = this.textBoxModuleDescription.Text;
            this.INILB4ModuleInfo.VersionDescription = this.textBoxVersionDescription.Text;

            // An unticked checkbox clears the start time even though the picker still holds a
            // value, matching the null case in doLoad.
            if (this.checkBoxVersionStartTime.Checked)
            {
                this.INILB4ModuleInfo.StartTime = new UTCDateTime(this.dateTimePickerVersionStartTime.Value, true);
            }
            else
            {
                this.INILB4ModuleInfo.StartTime = null;
            }
        }

        #endregion

        #region doCheckUpdate

        /// <summary>
        /// 変更があったかどうかの確認を行います。
        /// </summary>
        /// <returns>
        /// 入力項目に変更があった場合は、trueを返します。
        /// </returns>
        private bool doCheckUpdate()
        {
            // Fields are compared in the same order doLoad fills them, and the first difference
            // returns true, so later fields are not examined.
            if (this.INILB4ModuleInfo.OwnerCD != this.textBoxOwnerCD.Text)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.ModuleCD != this.textBoxModuleCD.Text)
            {
                return true;
            }
            // For a new file, any non-empty path counts as a change instead of comparing it with
            // the joined stored path.
            if (this.INILB4ModuleInfo.NewFile)
            {
                if (String.IsNullOrEmpty(this.textBoxModuleFilePath.Text) == false)
                {
                    return true;
                }
            }
            else
            {
                // For a loaded file the comparison is plain string equality with the joined stored
                // path, so the same file written differently, for example in another letter case,
                // also counts as changed.
                if (Path.Combine(this.INILB4ModuleInfo.ModuleFolderPath, this.INILB4ModuleInfo.ModuleRelativePath) != this.textBoxModuleFilePath.Text)
                {
                    return true;
                }
            }
            if (this.INILB4ModuleInfo.Arguments != this.textBoxArguments.Text)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.EnvironmentVariables != this.textBoxEnvironmentVariables.Text)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.AcceptReturnCDs != this.textBoxAcceptReturnCDs.Text)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.CompleteExpression != this.textBoxCompleteExpression.Text)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.AbortExpression != this.textBoxAbortExpression.Text)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.CheckStandardErrorOutput != this.checkBoxStandardErrorOutput.Checked)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.ModuleDescription != this.textBoxModuleDescription.Text)
            {
                return true;
            }
            if (this.INILB4ModuleInfo.VersionDescription != this.textBoxVersionDescription.Text)
            {
                return true;
            }

            // When no start time is stored, only ticking the checkbox counts as a change; the
            // default picker value set by doLoad is ignored while unticked.
            if (this.INILB4ModuleInfo.StartTime == null)
            {
                if (this.checkBoxVersionStartTime.Checked)
                {
                    return true;
                }
            }
            else
            {
                if (this.checkBoxVersionStartTime.Checked == false)
                {
                    return true;
                }

                // The stored start time is compared with the picker after converting to local
                // time, so a difference of even one second is reported.
                if (this.INILB4ModuleInfo.StartTime.LocalDateTime != this.dateTimePickerVersionStartTime.Value)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region doCheckData

        /// <summary>
        /// 入力値エラーがないかのチェックを行います。
        /// </summary>
        /// <returns>
        /// 入力値エラーがない場合は、trueを返します。
        /// </returns>
        private bool doCheckData()
        {
            // Each field is trimmed and checked in screen order, and the first failure shows a
            // message, focuses the field and returns false. On success every box is rewritten with
            // the checker's normalised output, which doSave then copies into the object.
            this.textBoxOwnerCD.Text = this.textBoxOwnerCD.Text.Trim();
            // Empty required fields use message 1000, while values rejected by a checker use 1100,
            // both with the field's label text.
            if (String.IsNullOrEmpty(this.textBoxOwnerCD.Text))
            {
                //必須エラー
                this.ErrorMessage(1000, this.labelOwnerCD.Text);

                this.textBoxOwnerCD.Focus();

                return false;
            }
            string wOwnerCD;
            if (Code_OwnerCD.Check_All(this.textBoxOwnerCD.Text, out wOwnerCD) != Code_OwnerCD.CheckResultCode.OK)
            {
                //チェックエラー
                this.ErrorMessage(1100, this.labelOwnerCD.Text);

                this.textBoxOwnerCD.Focus();

                return false;
            }
            // The owner CD box is replaced by the value returned from Check_All, so the form shows
            // the form that will be saved.
            this.textBoxOwnerCD.Text = wOwnerCD;

            this.textBoxModuleCD.Text = this.textBoxModuleCD.Text.Trim();
            if (String.IsNullOrEmpty(this.textBoxModuleCD.Text))
            {
                //必須エラー
                this.ErrorMessage(1000, this.labelModuleCD.Text);

                this.textBoxModuleCD.Focus();

                return false;
            }
            string wModuleCD;
            if (Code_LB4ModuleCD.Check(this.textBoxModuleCD.Text, out wModuleCD) != Code_LB4ModuleCD.CheckResultCode.OK)
            {
                //チェックエラー
                this.ErrorMessage(1100, this.labelModuleCD.Text);

                this.textBoxModuleCD.Focus();

                return false;
            }
            this.textBoxModuleCD.Text = wModuleCD;

            this.textBoxModuleFilePath.Text = this.textBoxModuleFilePath.Text.Trim();
            if (String.IsNullOrEmpty(this.textBoxModuleFilePath.Text))
            {
                //必須エラー
                this.ErrorMessage(1000, this.labelModuleFilePath.Text);

                this.textBoxModuleFilePath.Focus();

                return false;
            }
            FileInfo wFilePath;
            // CheckFilePath both validates the text and returns a FileInfo; its FullName replaces
            // the box text, so a relative entry becomes an absolute path before the existence
            // check.
            if (FileControl.CheckFilePath(this.textBoxModuleFilePath.Text, out wFilePath) != CheckPathResultCode.OK)
            {
                //チェックエラー
                this.ErrorMessage(1100, this.labelModuleFilePath.Text);

                this.textBoxModuleFilePath.Focus();

                return false;
            }
            this.textBoxModuleFilePath.Text = wFilePath.FullName;
            // The path must name an existing file; a valid path to a missing file fails with
            // message 1200.
            if (wFilePath.Exists == false)
            {
                this.ErrorMessage(1200, this.labelModuleFilePath.Text);

                this.textBoxModuleFilePath.Focus();

                return false;
            }

            string wArguments;
            if (Code_LB4Arguments.Check(this.textBoxArguments.Text, out wArguments) != Code_LB4Arguments.CheckResultCode.OK)
            {
                this.ErrorMessage(1100, this.labelArguments.Text);

                // Arguments and environment variables live on the Input tab, so it is selected
                // before focusing the box, otherwise the focus would land on a hidden control.
                this.tabControl1.SelectTab(c_Tab_Input);

                this.textBoxArguments.Focus();

                return false;
            }
            this.textBoxArguments.Text = wArguments;

            JsonVariable[] wJsonVariables;
            try
            {
                // The text is parsed into variables, and a JsonCheckException signals the problem;
                // duplicate names get message 1300 and any other reason gets 1100.
                wJsonVariables = JsonVariable.GetJsonVariables(this.textBoxEnvironmentVariables.Text);
            }
            catch (JsonCheckException err)
            {
                if (err.Reason == JsonCheckException.ReasonCode.Duplicate)
                {
                    this.ErrorMessage(1300, this.labelEnvironmentVariables.Text);
                }
                else
                {
                    this.ErrorMessage(1100, this.labelEnvironmentVariables.Text);
                }

                this.tabControl1.SelectTab(c_Tab_Input);

                this.textBoxEnvironmentVariables.Focus();

                return false;
            }
            // The box is rewritten from the parsed variables through GetCSVString, giving a single
            // canonical text for the saved file.
            this.textBoxEnvironmentVariables.Text = JsonVariable.GetCSVString(wJsonVariables);

            string wReturnCDs;
            int[] wValuesReturnCDs;
            Code_LB4ReturnCDs.CheckResultCode wCheckkReturnCD;
            // The accepted return codes are split on commas; for instance the text 0, 1 passes and
            // the box becomes the checker's normalised string, while 0,0 fails as a duplicate with
            // message 1300.
            wCheckkReturnCD = Code_LB4ReturnCDs.Check(this.textBoxAcceptReturnCDs.Text, ',', out wReturnCDs, out wValuesReturnCDs);
            if (wCheckkReturnCD != Code_LB4ReturnCDs.CheckResultCode.OK)
            {
                if (wCheckkReturnCD == Code_LB4ReturnCDs.CheckResultCode.Duplicate)
                {
                    // The Result tab is selected before the message so the faulty box is visible
                    // while the message is shown, and selected again before focusing it.
                    this.tabControl1.SelectTab(c_Tab_Result);
                    this.ErrorMessage(1300, this.labelAcceptReturnCDs.Text);

                    this.tabControl1.SelectTab(c_Tab_Result);

                    this.textBoxAcceptReturnCDs.Focus();

                    return false;
                }
                else
                {
                    this.tabControl1.SelectTab(c_Tab_Result);
                    this.ErrorMessage(1100, this.labelAcceptReturnCDs.Text);

                    this.tabControl1.SelectTab(c_Tab_Result);

                    this.textBoxAcceptReturnCDs.Focus();

                    return false;
                }
            }
            this.textBoxAcceptReturnCDs.Text = wReturnCDs;

            string wModuleDescription;
            if (Code_LB4ModuleDescription.Check(this.textBoxModuleDescription.Text, out wModuleDescription) != Code_LB4ModuleDescription.CheckResultCode.OK)
            {
                // The message names the field by the tab's caption; the c_Tab constants must match
                // the order in which the designer adds the tab pages: Input, Result, Module
                // Description, Release Note.
                this.ErrorMessage(1100, this.tabControl1.TabPages[c_Tab_ModuleDescription].Text);

                this.tabControl1.SelectTab(c_Tab_ModuleDescription);

                this.textBoxModuleDescription.Focus();

                return false;
            }
            this.textBoxModuleDescription.Text = wModuleDescription;

            string wVersionDescription;
            if (Code_LB4VersionDescription.Check(this.textBoxVersionDescription.Text, out wVersionDescription) != Code_LB4VersionDescription.CheckResultCode.OK)
            {
                this.ErrorMessage(1100, this.tabControl1.TabPages[c_Tab_ReleaseNote].Text);

                this.tabControl1.SelectTab(c_Tab_ReleaseNote);

                this.textBoxVersionDescription.Focus();

                return false;
            }
            this.textBoxVersionDescription.Text = wVersionDescription;

            // The start time is only checked when the checkbox is ticked, and it must not be
            // earlier than the current local time; for example a picker time of 10:00 checked at
            // 10:05 fails with message 1400.
            if (this.checkBoxVersionStartTime.Checked)
            {
                if (this.dateTimePickerVersionStartTime.Value < UTCDateTime.NowLocalDateTime.DateTime)
                {
                    this.ErrorMessage(1400, "Version Start Time");

                    this.dateTimePickerVersionStartTime.Focus();

                    return false;
                }
            }

            return true;
        }

        #endregion

        #region menuFile_NewFile_Click

        /// <summary>
        /// [New File]メニュー選択時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void menuFile_NewFile_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();

            try
            {
                //未保存の変更確認
                if (this.doCheckSave())
                {
                    return;
                }

                // A fresh object replaces the current one and doLoad resets every control from it,
                // including the start-time checkbox and picker.
                this.INILB4ModuleInfo = new INILB4ModuleInfo4User();

                this.StatusLabel1.Text = c_NewFile;

                this.doLoad();
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region menuFile_Open_Click

        /// <summary>
        /// [Open]メニュー選択時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void menuFile_Open_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();

            try
            {
                //未保存の変更確認
                if (this.doCheckSave())
                {
                    return;
                }

                this.openFileDialog1.FileName = "";
                this.openFileDialog1.Filter = "Module Info File (*.lb4moduleinfo)|*.lb4moduleinfo|All files (*.*)|*.*";
                this.openFileDialog1.FilterIndex = 1;
                this.openFileDialog1.Title = "Select Module Info File";
                // Cancelling the dialog leaves the current object and controls untouched.
                if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                FileInfo file = new FileInfo(this.openFileDialog1.FileName);

                // The object is replaced only after a file was chosen; if building it throws, the
                // catch shows the error and the previous object remains in place.
                this.INILB4ModuleInfo = new INILB4ModuleInfo4User(file);

                this.StatusLabel1.Text = file.Name;
                // Later Open and Save As dialogs start in the folder of the file just opened.
                this.openFileDialog1.InitialDirectory = file.Directory.FullName;
                this.saveFileDialog1.InitialDirectory = this.openFileDialog1.InitialDirectory;

                this.doLoad();
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region menuFile_Save_Click

        /// <summary>
        /// [Save]メニュー選択時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void menuFile_Save_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();

            try
            {
                // Validation runs first so doSave only ever copies normalised, checked values.
                if (this.doCheckData() == false)
                {
                    return;
                }

                // A new object has no file to write to, so Save falls back to the Save As dialog;
                // cancelling that dialog returns without the success message.
                if (this.INILB4ModuleInfo.NewFile)
                {
                    if (this.doSaveAs() == false)
                    {
                        return;
                    }
                }
                else
                {
                    this.doSave();

                    // The object is written to the file it was loaded from or last saved as.
                    this.INILB4ModuleInfo.Save();
                }

                // Message 3200 is shown only after a completed write on either path.
                this.InformationMessage(3200);
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region menuFile_SaveAs_Click

        /// <summary>
        /// [Save as]メニュー選択時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void menuFile_SaveAs_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();

            try
            {
                if (this.doCheckData() == false)
                {
                    return;
                }

                // doSaveAs returns false only when the dialog is cancelled, in which case no
                // message is shown.
                if (this.doSaveAs() == false)
                {
                    return;
                }

                this.InformationMessage(3200);
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }

        }

        #endregion

        #region doSaveAs

        /// <summary>
        /// モジュール情報ファイルを保存します。
        /// </summary>
        /// <returns>
        /// モジュール情報ファイルを保存した場合は、trueを返します。キャンセルを押した場合は、falseを返します。
        /// </returns>
        private bool doSaveAs()
        {
            this.saveFileDialog1.FileName = "";
            this.saveFileDialog1.Title = "Select Module Info File";
            // AddExtension with DefaultExt appends .lb4moduleinfo when the user types a bare name,
            // and OverwritePrompt asks before replacing an existing file.
            this.saveFileDialog1.AddExtension = true;
            this.saveFileDialog1.CheckFileExists = false;
            this.saveFileDialog1.CheckPathExists = true;
            this.saveFileDialog1.CreatePrompt = false;
            this.saveFileDialog1.DefaultExt = "lb4moduleinfo";
            this.saveFileDialog1.Filter = "Module Info File (*.lb4moduleinfo)|*.lb4moduleinfo";
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.OverwritePrompt = true;
            this.saveFileDialog1.ValidateNames = true;

            // On Cancel nothing is copied into the object, so the in-memory state stays as it was
            // before the dialog.
            if (this.saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            FileInfo file = new FileInfo(this.saveFileDialog1.FileName);

            // The controls are copied into the object only after a target file is chosen, and
            // SaveAs then writes it there.
            this.doSave();

            this.INILB4ModuleInfo.SaveAs(file);

            // Unlike Open, which shows only the file name, the status bar here shows the full path
            // of the saved file.
            this.StatusLabel1.Text = file.FullName;

            return true;
        }

        #endregion

        #region menuFile_Exit_Click

        /// <summary>
        /// [Exit]メニュー選択時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void menuFile_Exit_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();

            try
            {
                //Formを閉じる
                this.Close();
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region menuFile_UploadModule_Click

        /// <summary>
        /// [Upload Module]メニュー選択時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">
        /// 本イベントのイベント発生元オブジェクト。
        /// </param>
        /// <param name="e">
        /// イベント情報
        /// </param>
        private void menuFile_UploadModule_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();

            try
            {
                // Upload works on the saved file, so a never-saved object or unsaved edits stop it
                // with message 3100 before any server call.
                if (this.INILB4ModuleInfo.NewFile)
                {
                    this.ErrorMessage(3100);
                    return;
                }
                if (this.doCheckUpdate())
                {
                    this.ErrorMessage(3100);
                    return;
                }

                // doCheckAPI reads the owner and module codes from the text boxes; the check above
                // guarantees they equal the saved file's values.
                if (this.doCheckAPI() == false)
                {
                    return;
                }

                // The CLI folder sits beside the application folder, for example a base directory
                // of C:\App\GUI\ gives C:\App\CLI.
                string wCLIFolderPath = Path.Combine(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, "CLI");
                string wUploadEXEPath = Path.Combine(wCLIFolderPath, "LB4UploadModule.exe");

                // Only the presence of the upload executable in the CLI folder is checked here; if
                // it is missing, its path is shown with message 3000.
                if (File.Exists(wUploadEXEPath) == false)
                {
                    this.ErrorMessage(3000, wUploadEXEPath);
                    return;
                }

                // The batch file comes from the application's own folder and receives the saved
                // file path in double quotes so paths with spaces stay one argument, with the CLI
                // folder as its working directory.
                System.Diagnostics.ProcessStartInfo pinfo = new System.Diagnostics.ProcessStartInfo(
                    Path.Combine(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).FullName, "LB4UploadModule.bat")
                    , string.Format("\"{0}\"", this.INILB4ModuleInfo.FilePath));
                pinfo.WorkingDirectory = wCLIFolderPath;
                pinfo.CreateNoWindow = true;
                pinfo.UseShellExecute = true;
                // Process.Start returns without waiting, so the form neither waits for the upload
                // nor sees its result.
                System.Diagnostics.Process.Start(pinfo);
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        #endregion

        #region doCheckAPI

        /// <summary>
        /// モジュール情報が適切か確認します。
        /// </summary>
        /// <returns>
        /// 適切な場合は、trueを返します。
        /// </returns>
        private bool doCheckAPI()
        {
            Dictionary<string, string> wQuery = new Dictionary<string, string>();
            // The query passes Count=1 to the versions request, and the start-time check below
            // reads only the first returned member.
            wQuery.Add("Count", "1");

            // The owner CD is turned into an ID for the URL, while the module is addressed by its
            // code with the cd@ prefix.
            string id = Code_OwnerCD.GetID(this.textBoxOwnerCD.Text);

            UCSResultInfo wResult = this.UCSRestClient.Get(
                string.Format("/lb4api/2019-01-10/Owners/{0}/Modules/cd@{1}/Versions", id, this.textBoxModuleCD.Text)
                , wQuery
            );

            // Only a BadRequest status is inspected here; any other status goes on to the
            // start-time check.
            if (wResult.HttpStatus == HttpStatusCode.BadRequest)
            {
                if ((int)wResult.BadRequest_ErrorCD == 9202)
                {
                    //該当のオーナーがコントローラにありません
                    this.ErrorMessage(4000);

                    this.textBoxOwnerCD.Focus();

                    return false;
                }
                if ((int)wResult.BadRequest_ErrorCD == 9622)
                {
                    //該当のモジュールがコントローラにありません
                    this.ErrorMessage(4010);

                    this.textBoxModuleCD.Focus();

                    return false;
                }

                // Any other BadRequest error code is rethrown, and menuFile_UploadModule_Click
                // shows it through ExceptionMessage.
                throw wResult.BRGRestException;
            }

            // Without a chosen start time, the server's existing versions are not compared at all.
            if (this.checkBoxVersionStartTime.Checked)
            {
                // The response content is parsed only in this branch, and an empty member list
                // passes the check.
                JsonMembers<JsonModuleVersion> setlis = JsonMembers<JsonModuleVersion>.GetObject(wResult.Content);

                if (setlis.Members.Length > 0)
                {
                    JsonModuleVersion setobj = setlis.Members[0];
                    UTCDateTime strtUTC = new UTCDateTime(this.dateTimePickerVersionStartTime.Value, true);

                    // The new start time must be strictly later than the returned version's start
                    // time; for example an existing 12:00 UTC start rejects a new 11:00 or 12:00
                    // start on the same day with message 4020.
                    if (setobj.StartTime_UTCDateTime.DateTime >= strtUTC.DateTime)
                    {
                        this.ErrorMessage(4020);

                        this.dateTimePickerVersionStartTime.Focus();

                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region menuHelp_VersionInfo_Click

        /// <summary>
        /// 「Version Info...」メニューがクリックされた時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">本イベントのイベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報</param>
        private void menuHelp_VersionInfo_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();

            try
            {
                FormLB4Version frm = new FormLB4Version(true);
                // The version window is modal and owned by this form, so the editor stays blocked
                // until it is closed.
                frm.ShowDialog(this);
            }
            catch (Exception err)
            {
                this.ExceptionMessage(err);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }
        #endregion
    }
}
