namespace LB4ModuleInfo
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_NewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFile_UploadModule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.helpHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp_VersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.labelOwnerCD = new System.Windows.Forms.Label();
            this.textBoxOwnerCD = new System.Windows.Forms.TextBox();
            this.labelModuleCD = new System.Windows.Forms.Label();
            this.textBoxModuleCD = new System.Windows.Forms.TextBox();
            this.buttonModuleFilePath = new System.Windows.Forms.Button();
            this.labelModuleFilePath = new System.Windows.Forms.Label();
            this.textBoxModuleFilePath = new System.Windows.Forms.TextBox();
            this.dateTimePickerVersionStartTime = new System.Windows.Forms.DateTimePicker();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.textBoxAbortExpression = new System.Windows.Forms.TextBox();
            this.labelAbortExpression = new System.Windows.Forms.Label();
            this.textBoxCompleteExpression = new System.Windows.Forms.TextBox();
            this.labelCompleteExpression = new System.Windows.Forms.Label();
            this.checkBoxStandardErrorOutput = new System.Windows.Forms.CheckBox();
            this.textBoxAcceptReturnCDs = new System.Windows.Forms.TextBox();
            this.labelAcceptReturnCDs = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textBoxModuleDescription = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.textBoxVersionDescription = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.checkBoxVersionStartTime = new System.Windows.Forms.CheckBox();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.textBoxEnvironmentVariables = new System.Windows.Forms.TextBox();
            this.labelEnvironmentVariables = new System.Windows.Forms.Label();
            this.textBoxArguments = new System.Windows.Forms.TextBox();
            this.labelArguments = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.helpHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(472, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile_NewFile,
            this.menuFile_Open,
            this.menuFile_Save,
            this.menuFile_SaveAs,
            this.toolStripSeparator2,
            this.menuFile_UploadModule,
            this.toolStripSeparator1,
            this.menuFile_Exit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(61, 24);
            this.menuFile.Text = "File(&F)";
            // 
            // menuFile_NewFile
            // 
            this.menuFile_NewFile.Name = "menuFile_NewFile";
            this.menuFile_NewFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.menuFile_NewFile.Size = new System.Drawing.Size(249, 26);
            this.menuFile_NewFile.Text = "New File...";
            this.menuFile_NewFile.Click += new System.EventHandler(this.menuFile_NewFile_Click);
            // 
            // menuFile_Open
            // 
            this.menuFile_Open.Name = "menuFile_Open";
            this.menuFile_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuFile_Open.Size = new System.Drawing.Size(249, 26);
            this.menuFile_Open.Text = "Open...";
            this.menuFile_Open.Click += new System.EventHandler(this.menuFile_Open_Click);
            // 
            // menuFile_Save
            // 
            this.menuFile_Save.Name = "menuFile_Save";
            this.menuFile_Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuFile_Save.Size = new System.Drawing.Size(249, 26);
            this.menuFile_Save.Text = "Save...";
            this.menuFile_Save.Click += new System.EventHandler(this.menuFile_Save_Click);
            // 
            // menuFile_SaveAs
            // 
            this.menuFile_SaveAs.Name = "menuFile_SaveAs";
            this.menuFile_SaveAs.Size = new System.Drawing.Size(249, 26);
            this.menuFile_SaveAs.Text = "Save as...";
            this.menuFile_SaveAs.Click += new System.EventHandler(this.menuFile_SaveAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(246, 6);
            // 
            // menuFile_UploadModule
            // 
            this.menuFile_UploadModule.Name = "menuFile_UploadModule";
            this.menuFile_UploadModule.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.menuFile_UploadModule.Size = new System.Drawing.Size(249, 26);
            this.menuFile_UploadModule.Text = "Upload Module...";
            this.menuFile_UploadModule.Click += new System.EventHandler(this.menuFile_UploadModule_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(246, 6);
            // 
            // menuFile_Exit
            // 
            this.menuFile_Exit.Name = "menuFile_Exit";
            this.menuFile_Exit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.menuFile_Exit.Size = new System.Drawing.Size(249, 26);
            this.menuFile_Exit.Text = "Exit";
            this.menuFile_Exit.Click += new System.EventHandler(this.menuFile_Exit_Click);
            // 
            // helpHToolStripMenuItem
            // 
            this.helpHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelp_VersionInfo});
            this.helpHToolStripMenuItem.Name = "helpHToolStripMenuItem";
            this.helpHToolStripMenuItem.Size = new System.Drawing.Size(74, 24);
            this.helpHToolStripMenuItem.Text = "Help(&H)";
            // 
            // menuHelp_VersionInfo
            // 
            this.menuHelp_VersionInfo.Name = "menuHelp_VersionInfo";
            this.menuHelp_VersionInfo.Size = new System.Drawing.Size(171, 26);
            this.menuHelp_VersionInfo.Text = "Version Info...";
            this.menuHelp_VersionInfo.Click += new System.EventHandler(this.menuHelp_VersionInfo_Click);
            // 
            // labelOwnerCD
            // 
            this.labelOwnerCD.AutoSize = true;
            this.labelOwnerCD.Location = new System.Drawing.Point(14, 35);
            this.labelOwnerCD.Name = "labelOwnerCD";
            this.labelOwnerCD.Size = new System.Drawing.Size(82, 19);
            this.labelOwnerCD.TabIndex = 1;
            this.labelOwnerCD.Text = "Onwer CD";
            // 
            // textBoxOwnerCD
            // 
            this.textBoxOwnerCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOwnerCD.Location = new System.Drawing.Point(14, 58);
            this.textBoxOwnerCD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxOwnerCD.Name = "textBoxOwnerCD";
            this.textBoxOwnerCD.Size = new System.Drawing.Size(446, 27);
            this.textBoxOwnerCD.TabIndex = 2;
            // 
            // labelModuleCD
            // 
            this.labelModuleCD.AutoSize = true;
            this.labelModuleCD.Location = new System.Drawing.Point(14, 89);
            this.labelModuleCD.Name = "labelModuleCD";
            this.labelModuleCD.Size = new System.Drawing.Size(87, 19);
            this.labelModuleCD.TabIndex = 3;
            this.labelModuleCD.Text = "Module CD";
            // 
            // textBoxModuleCD
            // 
            this.textBoxModuleCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxModuleCD.Location = new System.Drawing.Point(14, 112);
            this.textBoxModuleCD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxModuleCD.Name = "textBoxModuleCD";
            this.textBoxModuleCD.Size = new System.Drawing.Size(446, 27);
            this.textBoxModuleCD.TabIndex = 4;
            // 
            // buttonModuleFilePath
            // 
            this.buttonModuleFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonModuleFilePath.Location = new System.Drawing.Point(395, 166);
            this.buttonModuleFilePath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonModuleFilePath.Name = "buttonModuleFilePath";
            this.buttonModuleFilePath.Size = new System.Drawing.Size(65, 27);
            this.buttonModuleFilePath.TabIndex = 9;
            this.buttonModuleFilePath.Text = "Ref...";
            this.buttonModuleFilePath.UseVisualStyleBackColor = true;
            this.buttonModuleFilePath.Click += new System.EventHandler(this.buttonModuleFilePath_Click);
            // 
            // labelModuleFilePath
            // 
            this.labelModuleFilePath.AutoSize = true;
            this.labelModuleFilePath.Location = new System.Drawing.Point(14, 143);
            this.labelModuleFilePath.Name = "labelModuleFilePath";
            this.labelModuleFilePath.Size = new System.Drawing.Size(130, 19);
            this.labelModuleFilePath.TabIndex = 7;
            this.labelModuleFilePath.Text = "Module File Path";
            // 
            // textBoxModuleFilePath
            // 
            this.textBoxModuleFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxModuleFilePath.Location = new System.Drawing.Point(14, 166);
            this.textBoxModuleFilePath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxModuleFilePath.Name = "textBoxModuleFilePath";
            this.textBoxModuleFilePath.Size = new System.Drawing.Size(371, 27);
            this.textBoxModuleFilePath.TabIndex = 8;
            // 
            // dateTimePickerVersionStartTime
            // 
            this.dateTimePickerVersionStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dateTimePickerVersionStartTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dateTimePickerVersionStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerVersionStartTime.Location = new System.Drawing.Point(46, 492);
            this.dateTimePickerVersionStartTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerVersionStartTime.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerVersionStartTime.MinDate = new System.DateTime(2019, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerVersionStartTime.Name = "dateTimePickerVersionStartTime";
            this.dateTimePickerVersionStartTime.Size = new System.Drawing.Size(211, 27);
            this.dateTimePickerVersionStartTime.TabIndex = 23;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(14, 201);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(446, 252);
            this.tabControl1.TabIndex = 21;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.textBoxAbortExpression);
            this.tabPage3.Controls.Add(this.labelAbortExpression);
            this.tabPage3.Controls.Add(this.textBoxCompleteExpression);
            this.tabPage3.Controls.Add(this.labelCompleteExpression);
            this.tabPage3.Controls.Add(this.checkBoxStandardErrorOutput);
            this.tabPage3.Controls.Add(this.textBoxAcceptReturnCDs);
            this.tabPage3.Controls.Add(this.labelAcceptReturnCDs);
            this.tabPage3.Location = new System.Drawing.Point(4, 28);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(438, 220);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Result";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // textBoxAbortExpression
            // 
            this.textBoxAbortExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAbortExpression.Location = new System.Drawing.Point(9, 150);
            this.textBoxAbortExpression.Name = "textBoxAbortExpression";
            this.textBoxAbortExpression.Size = new System.Drawing.Size(414, 27);
            this.textBoxAbortExpression.TabIndex = 26;
            // 
            // labelAbortExpression
            // 
            this.labelAbortExpression.AutoSize = true;
            this.labelAbortExpression.Location = new System.Drawing.Point(9, 125);
            this.labelAbortExpression.Name = "labelAbortExpression";
            this.labelAbortExpression.Size = new System.Drawing.Size(356, 19);
            this.labelAbortExpression.TabIndex = 25;
            this.labelAbortExpression.Text = "Standard output regular expression to be Abort";
            // 
            // textBoxCompleteExpression
            // 
            this.textBoxCompleteExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCompleteExpression.Location = new System.Drawing.Point(9, 91);
            this.textBoxCompleteExpression.Name = "textBoxCompleteExpression";
            this.textBoxCompleteExpression.Size = new System.Drawing.Size(414, 27);
            this.textBoxCompleteExpression.TabIndex = 24;
            // 
            // labelCompleteExpression
            // 
            this.labelCompleteExpression.AutoSize = true;
            this.labelCompleteExpression.Location = new System.Drawing.Point(9, 66);
            this.labelCompleteExpression.Name = "labelCompleteExpression";
            this.labelCompleteExpression.Size = new System.Drawing.Size(386, 19);
            this.labelCompleteExpression.TabIndex = 23;
            this.labelCompleteExpression.Text = "Standard output regular expression to be Complete";
            // 
            // checkBoxStandardErrorOutput
            // 
            this.checkBoxStandardErrorOutput.AutoSize = true;
            this.checkBoxStandardErrorOutput.Location = new System.Drawing.Point(9, 184);
            this.checkBoxStandardErrorOutput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxStandardErrorOutput.Name = "checkBoxStandardErrorOutput";
            this.checkBoxStandardErrorOutput.Size = new System.Drawing.Size(243, 23);
            this.checkBoxStandardErrorOutput.TabIndex = 27;
            this.checkBoxStandardErrorOutput.Text = "Check Standard Error Output";
            this.checkBoxStandardErrorOutput.UseVisualStyleBackColor = true;
            // 
            // textBoxAcceptReturnCDs
            // 
            this.textBoxAcceptReturnCDs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAcceptReturnCDs.Location = new System.Drawing.Point(9, 32);
            this.textBoxAcceptReturnCDs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxAcceptReturnCDs.Name = "textBoxAcceptReturnCDs";
            this.textBoxAcceptReturnCDs.Size = new System.Drawing.Size(414, 27);
            this.textBoxAcceptReturnCDs.TabIndex = 22;
            this.textBoxAcceptReturnCDs.Text = "0";
            // 
            // labelAcceptReturnCDs
            // 
            this.labelAcceptReturnCDs.AutoSize = true;
            this.labelAcceptReturnCDs.Location = new System.Drawing.Point(9, 7);
            this.labelAcceptReturnCDs.Name = "labelAcceptReturnCDs";
            this.labelAcceptReturnCDs.Size = new System.Drawing.Size(146, 19);
            this.labelAcceptReturnCDs.TabIndex = 21;
            this.labelAcceptReturnCDs.Text = "Accept Return CDs";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBoxModuleDescription);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage1.Size = new System.Drawing.Size(438, 219);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Module Description";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textBoxModuleDescription
            // 
            this.textBoxModuleDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxModuleDescription.Location = new System.Drawing.Point(3, 4);
            this.textBoxModuleDescription.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxModuleDescription.Multiline = true;
            this.textBoxModuleDescription.Name = "textBoxModuleDescription";
            this.textBoxModuleDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxModuleDescription.Size = new System.Drawing.Size(432, 211);
            this.textBoxModuleDescription.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.textBoxVersionDescription);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage2.Size = new System.Drawing.Size(438, 219);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Release Note";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // textBoxVersionDescription
            // 
            this.textBoxVersionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxVersionDescription.Location = new System.Drawing.Point(3, 4);
            this.textBoxVersionDescription.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxVersionDescription.Multiline = true;
            this.textBoxVersionDescription.Name = "textBoxVersionDescription";
            this.textBoxVersionDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxVersionDescription.Size = new System.Drawing.Size(432, 211);
            this.textBoxVersionDescription.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // checkBoxVersionStartTime
            // 
            this.checkBoxVersionStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxVersionStartTime.AutoSize = true;
            this.checkBoxVersionStartTime.Location = new System.Drawing.Point(14, 461);
            this.checkBoxVersionStartTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxVersionStartTime.Name = "checkBoxVersionStartTime";
            this.checkBoxVersionStartTime.Size = new System.Drawing.Size(226, 23);
            this.checkBoxVersionStartTime.TabIndex = 22;
            this.checkBoxVersionStartTime.Text = "Specify Version Start Time";
            this.checkBoxVersionStartTime.UseVisualStyleBackColor = true;
            this.checkBoxVersionStartTime.CheckedChanged += new System.EventHandler(this.checkBoxVersionStartTime_CheckedChanged);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 537);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(472, 25);
            this.statusStrip1.TabIndex = 20;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel1
            // 
            this.StatusLabel1.Name = "StatusLabel1";
            this.StatusLabel1.Size = new System.Drawing.Size(151, 20);
            this.StatusLabel1.Text = "toolStripStatusLabel1";
            this.StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.textBoxEnvironmentVariables);
            this.tabPage4.Controls.Add(this.labelEnvironmentVariables);
            this.tabPage4.Controls.Add(this.textBoxArguments);
            this.tabPage4.Controls.Add(this.labelArguments);
            this.tabPage4.Location = new System.Drawing.Point(4, 28);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(438, 327);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Input";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // textBoxEnvironmentVariables
            // 
            this.textBoxEnvironmentVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEnvironmentVariables.Location = new System.Drawing.Point(9, 91);
            this.textBoxEnvironmentVariables.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxEnvironmentVariables.Name = "textBoxEnvironmentVariables";
            this.textBoxEnvironmentVariables.Size = new System.Drawing.Size(414, 27);
            this.textBoxEnvironmentVariables.TabIndex = 17;
            // 
            // labelEnvironmentVariables
            // 
            this.labelEnvironmentVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEnvironmentVariables.AutoSize = true;
            this.labelEnvironmentVariables.Location = new System.Drawing.Point(9, 66);
            this.labelEnvironmentVariables.Name = "labelEnvironmentVariables";
            this.labelEnvironmentVariables.Size = new System.Drawing.Size(172, 19);
            this.labelEnvironmentVariables.TabIndex = 16;
            this.labelEnvironmentVariables.Text = "Environment Variables";
            // 
            // textBoxArguments
            // 
            this.textBoxArguments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxArguments.Location = new System.Drawing.Point(9, 32);
            this.textBoxArguments.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxArguments.Name = "textBoxArguments";
            this.textBoxArguments.Size = new System.Drawing.Size(414, 27);
            this.textBoxArguments.TabIndex = 15;
            // 
            // labelArguments
            // 
            this.labelArguments.AutoSize = true;
            this.labelArguments.Location = new System.Drawing.Point(9, 7);
            this.labelArguments.Name = "labelArguments";
            this.labelArguments.Size = new System.Drawing.Size(88, 19);
            this.labelArguments.TabIndex = 14;
            this.labelArguments.Text = "Arguments";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 562);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.checkBoxVersionStartTime);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dateTimePickerVersionStartTime);
            this.Controls.Add(this.textBoxModuleFilePath);
            this.Controls.Add(this.labelModuleFilePath);
            this.Controls.Add(this.buttonModuleFilePath);
            this.Controls.Add(this.textBoxModuleCD);
            this.Controls.Add(this.labelModuleCD);
            this.Controls.Add(this.textBoxOwnerCD);
            this.Controls.Add(this.labelOwnerCD);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(490, 609);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "App Bridge Kicker Module Info Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFile_NewFile;
        private System.Windows.Forms.ToolStripMenuItem menuFile_Open;
        private System.Windows.Forms.ToolStripMenuItem menuFile_Save;
        private System.Windows.Forms.ToolStripMenuItem menuFile_SaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuFile_UploadModule;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuFile_Exit;
        private System.Windows.Forms.Label labelOwnerCD;
        private System.Windows.Forms.TextBox textBoxOwnerCD;
        private System.Windows.Forms.Label labelModuleCD;
        private System.Windows.Forms.TextBox textBoxModuleCD;
        private System.Windows.Forms.Button buttonModuleFilePath;
        private System.Windows.Forms.Label labelModuleFilePath;
        private System.Windows.Forms.TextBox textBoxModuleFilePath;
        private System.Windows.Forms.DateTimePicker dateTimePickerVersionStartTime;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox textBoxModuleDescription;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox textBoxVersionDescription;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox checkBoxVersionStartTime;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem helpHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuHelp_VersionInfo;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox textBoxAbortExpression;
        private System.Windows.Forms.Label labelAbortExpression;
        private System.Windows.Forms.TextBox textBoxCompleteExpression;
        private System.Windows.Forms.Label labelCompleteExpression;
        private System.Windows.Forms.CheckBox checkBoxStandardErrorOutput;
        private System.Windows.Forms.TextBox textBoxAcceptReturnCDs;
        private System.Windows.Forms.Label labelAcceptReturnCDs;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox textBoxEnvironmentVariables;
        private System.Windows.Forms.Label labelEnvironmentVariables;
        private System.Windows.Forms.TextBox textBoxArguments;
        private System.Windows.Forms.Label labelArguments;
    }
}
