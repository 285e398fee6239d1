namespace Talretix.VideoId.UI
{
	partial class MatcherControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.sourceListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.sourceFolderColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.listViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goToFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.targetListView = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.targetFolderColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.progressPanel = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.folderCaptionLabel = new System.Windows.Forms.Label();
			this.directoryLabel = new System.Windows.Forms.Label();
			this.backButton = new System.Windows.Forms.Button();
			this.fileCaptionLabel = new System.Windows.Forms.Label();
			this.fileLabel = new System.Windows.Forms.Label();
			this.stopButton = new System.Windows.Forms.Button();
			this.startPanel = new System.Windows.Forms.Panel();
			this.messageControl1 = new Talretix.VideoId.UI.MessageControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dstPanel = new System.Windows.Forms.Panel();
			this.useSourceAsTargetCheckBox = new System.Windows.Forms.CheckBox();
			this.targetLabel = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dstRecursiveCheckBox = new System.Windows.Forms.CheckBox();
			this.dstFileRadioButton = new System.Windows.Forms.RadioButton();
			this.dstSelectFolderButton = new System.Windows.Forms.Button();
			this.dstFileTextBox = new System.Windows.Forms.TextBox();
			this.dstFolderTextBox = new System.Windows.Forms.TextBox();
			this.dstSelectFileButton = new System.Windows.Forms.Button();
			this.dstFolderRadioButton = new System.Windows.Forms.RadioButton();
			this.srcPanel = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.srcRecursiveCheckBox = new System.Windows.Forms.CheckBox();
			this.srcFileRadioButton = new System.Windows.Forms.RadioButton();
			this.srcSelectFolderButton = new System.Windows.Forms.Button();
			this.srcFileTextBox = new System.Windows.Forms.TextBox();
			this.srcFolderTextBox = new System.Windows.Forms.TextBox();
			this.srcSelectFileButton = new System.Windows.Forms.Button();
			this.srcFolderRadioButton = new System.Windows.Forms.RadioButton();
			this.startButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.listViewContextMenuStrip.SuspendLayout();
			this.progressPanel.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.startPanel.SuspendLayout();
			this.dstPanel.SuspendLayout();
			this.srcPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// sourceListView
			// 
			this.sourceListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sourceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.sourceFolderColumnHeader});
			this.sourceListView.ContextMenuStrip = this.listViewContextMenuStrip;
			this.sourceListView.HideSelection = false;
			this.sourceListView.Location = new System.Drawing.Point(0, 0);
			this.sourceListView.MultiSelect = false;
			this.sourceListView.Name = "sourceListView";
			this.sourceListView.Size = new System.Drawing.Size(496, 223);
			this.sourceListView.TabIndex = 0;
			this.sourceListView.UseCompatibleStateImageBehavior = false;
			this.sourceListView.View = System.Windows.Forms.View.Details;
			this.sourceListView.SelectedIndexChanged += new System.EventHandler(this.sourceListView_SelectedIndexChanged);
			this.sourceListView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Source File";
			this.columnHeader1.Width = 300;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Matches";
			this.columnHeader2.Width = 75;
			// 
			// sourceFolderColumnHeader
			// 
			this.sourceFolderColumnHeader.Text = "Folder";
			this.sourceFolderColumnHeader.Width = 75;
			// 
			// listViewContextMenuStrip
			// 
			this.listViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.goToFolderToolStripMenuItem});
			this.listViewContextMenuStrip.Name = "listViewContextMenuStrip";
			this.listViewContextMenuStrip.Size = new System.Drawing.Size(140, 48);
			this.listViewContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.listViewContextMenuStrip_Opening);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			this.openToolStripMenuItem.Text = "Open";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// goToFolderToolStripMenuItem
			// 
			this.goToFolderToolStripMenuItem.Name = "goToFolderToolStripMenuItem";
			this.goToFolderToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			this.goToFolderToolStripMenuItem.Text = "Go to Folder";
			this.goToFolderToolStripMenuItem.Click += new System.EventHandler(this.goToFolderToolStripMenuItem_Click);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(0, 168);
			this.progressBar.MarqueeAnimationSpeed = 25;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(496, 23);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 1;
			this.progressBar.Value = 80;
			// 
			// targetListView
			// 
			this.targetListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.targetListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.targetFolderColumnHeader});
			this.targetListView.ContextMenuStrip = this.listViewContextMenuStrip;
			this.targetListView.Location = new System.Drawing.Point(0, 1);
			this.targetListView.Name = "targetListView";
			this.targetListView.Size = new System.Drawing.Size(496, 131);
			this.targetListView.TabIndex = 2;
			this.targetListView.UseCompatibleStateImageBehavior = false;
			this.targetListView.View = System.Windows.Forms.View.Details;
			this.targetListView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Matching Target File";
			this.columnHeader3.Width = 300;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Source Time";
			this.columnHeader4.Width = 75;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Target Time";
			this.columnHeader5.Width = 75;
			// 
			// targetFolderColumnHeader
			// 
			this.targetFolderColumnHeader.Text = "Folder";
			this.targetFolderColumnHeader.Width = 75;
			// 
			// progressPanel
			// 
			this.progressPanel.Controls.Add(this.splitContainer1);
			this.progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressPanel.Location = new System.Drawing.Point(0, 0);
			this.progressPanel.Name = "progressPanel";
			this.progressPanel.Size = new System.Drawing.Size(496, 448);
			this.progressPanel.TabIndex = 3;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.sourceListView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.targetListView);
			this.splitContainer1.Panel2.Controls.Add(this.folderCaptionLabel);
			this.splitContainer1.Panel2.Controls.Add(this.directoryLabel);
			this.splitContainer1.Panel2.Controls.Add(this.backButton);
			this.splitContainer1.Panel2.Controls.Add(this.fileCaptionLabel);
			this.splitContainer1.Panel2.Controls.Add(this.progressBar);
			this.splitContainer1.Panel2.Controls.Add(this.fileLabel);
			this.splitContainer1.Panel2.Controls.Add(this.stopButton);
			this.splitContainer1.Size = new System.Drawing.Size(496, 448);
			this.splitContainer1.SplitterDistance = 224;
			this.splitContainer1.TabIndex = 16;
			// 
			// folderCaptionLabel
			// 
			this.folderCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.folderCaptionLabel.AutoEllipsis = true;
			this.folderCaptionLabel.Location = new System.Drawing.Point(-3, 135);
			this.folderCaptionLabel.Name = "folderCaptionLabel";
			this.folderCaptionLabel.Size = new System.Drawing.Size(41, 15);
			this.folderCaptionLabel.TabIndex = 12;
			this.folderCaptionLabel.Text = "Folder:";
			this.folderCaptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.folderCaptionLabel.Visible = false;
			// 
			// directoryLabel
			// 
			this.directoryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.directoryLabel.AutoEllipsis = true;
			this.directoryLabel.Location = new System.Drawing.Point(38, 135);
			this.directoryLabel.Name = "directoryLabel";
			this.directoryLabel.Size = new System.Drawing.Size(458, 15);
			this.directoryLabel.TabIndex = 10;
			// 
			// backButton
			// 
			this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.backButton.Location = new System.Drawing.Point(0, 197);
			this.backButton.Name = "backButton";
			this.backButton.Size = new System.Drawing.Size(75, 23);
			this.backButton.TabIndex = 15;
			this.backButton.Text = "<< Back";
			this.backButton.UseVisualStyleBackColor = true;
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// fileCaptionLabel
			// 
			this.fileCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.fileCaptionLabel.AutoEllipsis = true;
			this.fileCaptionLabel.Location = new System.Drawing.Point(-3, 150);
			this.fileCaptionLabel.Name = "fileCaptionLabel";
			this.fileCaptionLabel.Size = new System.Drawing.Size(41, 15);
			this.fileCaptionLabel.TabIndex = 13;
			this.fileCaptionLabel.Text = "File:";
			this.fileCaptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.fileCaptionLabel.Visible = false;
			// 
			// fileLabel
			// 
			this.fileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.fileLabel.AutoEllipsis = true;
			this.fileLabel.Location = new System.Drawing.Point(38, 150);
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.Size = new System.Drawing.Size(458, 15);
			this.fileLabel.TabIndex = 11;
			// 
			// stopButton
			// 
			this.stopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.stopButton.Location = new System.Drawing.Point(0, 197);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(75, 23);
			this.stopButton.TabIndex = 14;
			this.stopButton.Text = "Stop";
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// startPanel
			// 
			this.startPanel.Controls.Add(this.messageControl1);
			this.startPanel.Controls.Add(this.panel2);
			this.startPanel.Controls.Add(this.dstPanel);
			this.startPanel.Controls.Add(this.srcPanel);
			this.startPanel.Controls.Add(this.startButton);
			this.startPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.startPanel.Location = new System.Drawing.Point(0, 0);
			this.startPanel.Name = "startPanel";
			this.startPanel.Size = new System.Drawing.Size(496, 448);
			this.startPanel.TabIndex = 4;
			// 
			// messageControl1
			// 
			this.messageControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.messageControl1.Category = Talretix.VideoId.UI.MessageCategory.Info;
			this.messageControl1.Location = new System.Drawing.Point(0, 0);
			this.messageControl1.Message = "Please note that you need to index video files (once) before searching for match" +
				"es among them. Use the \'Index\' tab to index your videos.";
			this.messageControl1.Name = "messageControl1";
			this.messageControl1.Size = new System.Drawing.Size(496, 38);
			this.messageControl1.TabIndex = 20;
			this.messageControl1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.Location = new System.Drawing.Point(0, 418);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(496, 1);
			this.panel2.TabIndex = 9;
			// 
			// dstPanel
			// 
			this.dstPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dstPanel.Controls.Add(this.useSourceAsTargetCheckBox);
			this.dstPanel.Controls.Add(this.targetLabel);
			this.dstPanel.Controls.Add(this.panel3);
			this.dstPanel.Controls.Add(this.dstRecursiveCheckBox);
			this.dstPanel.Controls.Add(this.dstFileRadioButton);
			this.dstPanel.Controls.Add(this.dstSelectFolderButton);
			this.dstPanel.Controls.Add(this.dstFileTextBox);
			this.dstPanel.Controls.Add(this.dstFolderTextBox);
			this.dstPanel.Controls.Add(this.dstSelectFileButton);
			this.dstPanel.Controls.Add(this.dstFolderRadioButton);
			this.dstPanel.Location = new System.Drawing.Point(2, 184);
			this.dstPanel.Name = "dstPanel";
			this.dstPanel.Size = new System.Drawing.Size(494, 157);
			this.dstPanel.TabIndex = 19;
			// 
			// useSourceAsTargetCheckBox
			// 
			this.useSourceAsTargetCheckBox.AutoSize = true;
			this.useSourceAsTargetCheckBox.Enabled = false;
			this.useSourceAsTargetCheckBox.Location = new System.Drawing.Point(23, 88);
			this.useSourceAsTargetCheckBox.Name = "useSourceAsTargetCheckBox";
			this.useSourceAsTargetCheckBox.Size = new System.Drawing.Size(338, 17);
			this.useSourceAsTargetCheckBox.TabIndex = 11;
			this.useSourceAsTargetCheckBox.Text = "Use source folder as target (search for matches in the same folder)";
			this.useSourceAsTargetCheckBox.UseVisualStyleBackColor = true;
			this.useSourceAsTargetCheckBox.CheckedChanged += new System.EventHandler(this.useSourceAsTargetCheckBox_CheckedChanged);
			// 
			// targetLabel
			// 
			this.targetLabel.AutoSize = true;
			this.targetLabel.Location = new System.Drawing.Point(-3, 0);
			this.targetLabel.Name = "targetLabel";
			this.targetLabel.Size = new System.Drawing.Size(38, 13);
			this.targetLabel.TabIndex = 9;
			this.targetLabel.Text = "Target";
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel3.Location = new System.Drawing.Point(36, 7);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(458, 1);
			this.panel3.TabIndex = 8;
			// 
			// dstRecursiveCheckBox
			// 
			this.dstRecursiveCheckBox.AutoSize = true;
			this.dstRecursiveCheckBox.Checked = true;
			this.dstRecursiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.dstRecursiveCheckBox.Enabled = false;
			this.dstRecursiveCheckBox.Location = new System.Drawing.Point(23, 137);
			this.dstRecursiveCheckBox.Name = "dstRecursiveCheckBox";
			this.dstRecursiveCheckBox.Size = new System.Drawing.Size(112, 17);
			this.dstRecursiveCheckBox.TabIndex = 14;
			this.dstRecursiveCheckBox.Text = "Include subfolders";
			this.dstRecursiveCheckBox.UseVisualStyleBackColor = true;
			// 
			// dstFileRadioButton
			// 
			this.dstFileRadioButton.AutoSize = true;
			this.dstFileRadioButton.Checked = true;
			this.dstFileRadioButton.Location = new System.Drawing.Point(3, 14);
			this.dstFileRadioButton.Name = "dstFileRadioButton";
			this.dstFileRadioButton.Size = new System.Drawing.Size(73, 17);
			this.dstFileRadioButton.TabIndex = 7;
			this.dstFileRadioButton.TabStop = true;
			this.dstFileRadioButton.Text = "Single file:";
			this.dstFileRadioButton.UseVisualStyleBackColor = true;
			this.dstFileRadioButton.CheckedChanged += new System.EventHandler(this.dstRadioButton_CheckedChanged);
			// 
			// dstSelectFolderButton
			// 
			this.dstSelectFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dstSelectFolderButton.Enabled = false;
			this.dstSelectFolderButton.Location = new System.Drawing.Point(469, 110);
			this.dstSelectFolderButton.Name = "dstSelectFolderButton";
			this.dstSelectFolderButton.Size = new System.Drawing.Size(25, 21);
			this.dstSelectFolderButton.TabIndex = 13;
			this.dstSelectFolderButton.Text = "...";
			this.dstSelectFolderButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.dstSelectFolderButton.UseVisualStyleBackColor = true;
			this.dstSelectFolderButton.Click += new System.EventHandler(this.selectFolderButton_Click);
			// 
			// dstFileTextBox
			// 
			this.dstFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dstFileTextBox.Location = new System.Drawing.Point(22, 37);
			this.dstFileTextBox.Name = "dstFileTextBox";
			this.dstFileTextBox.Size = new System.Drawing.Size(441, 20);
			this.dstFileTextBox.TabIndex = 8;
			this.dstFileTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// dstFolderTextBox
			// 
			this.dstFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dstFolderTextBox.Enabled = false;
			this.dstFolderTextBox.Location = new System.Drawing.Point(22, 111);
			this.dstFolderTextBox.Name = "dstFolderTextBox";
			this.dstFolderTextBox.Size = new System.Drawing.Size(441, 20);
			this.dstFolderTextBox.TabIndex = 12;
			this.dstFolderTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// dstSelectFileButton
			// 
			this.dstSelectFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dstSelectFileButton.Location = new System.Drawing.Point(469, 36);
			this.dstSelectFileButton.Name = "dstSelectFileButton";
			this.dstSelectFileButton.Size = new System.Drawing.Size(25, 21);
			this.dstSelectFileButton.TabIndex = 9;
			this.dstSelectFileButton.Text = "...";
			this.dstSelectFileButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.dstSelectFileButton.UseVisualStyleBackColor = true;
			this.dstSelectFileButton.Click += new System.EventHandler(this.selectFileButton_Click);
			// 
			// dstFolderRadioButton
			// 
			this.dstFolderRadioButton.AutoSize = true;
			this.dstFolderRadioButton.Location = new System.Drawing.Point(2, 65);
			this.dstFolderRadioButton.Name = "dstFolderRadioButton";
			this.dstFolderRadioButton.Size = new System.Drawing.Size(57, 17);
			this.dstFolderRadioButton.TabIndex = 10;
			this.dstFolderRadioButton.Text = "Folder:";
			this.dstFolderRadioButton.UseVisualStyleBackColor = true;
			// 
			// srcPanel
			// 
			this.srcPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.srcPanel.Controls.Add(this.label3);
			this.srcPanel.Controls.Add(this.panel1);
			this.srcPanel.Controls.Add(this.srcRecursiveCheckBox);
			this.srcPanel.Controls.Add(this.srcFileRadioButton);
			this.srcPanel.Controls.Add(this.srcSelectFolderButton);
			this.srcPanel.Controls.Add(this.srcFileTextBox);
			this.srcPanel.Controls.Add(this.srcFolderTextBox);
			this.srcPanel.Controls.Add(this.srcSelectFileButton);
			this.srcPanel.Controls.Add(this.srcFolderRadioButton);
			this.srcPanel.Location = new System.Drawing.Point(0, 44);
			this.srcPanel.Name = "srcPanel";
			this.srcPanel.Size = new System.Drawing.Size(496, 134);
			this.srcPanel.TabIndex = 18;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(-3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Source";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Location = new System.Drawing.Point(36, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(460, 1);
			this.panel1.TabIndex = 8;
			// 
			// srcRecursiveCheckBox
			// 
			this.srcRecursiveCheckBox.AutoSize = true;
			this.srcRecursiveCheckBox.Checked = true;
			this.srcRecursiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.srcRecursiveCheckBox.Enabled = false;
			this.srcRecursiveCheckBox.Location = new System.Drawing.Point(23, 114);
			this.srcRecursiveCheckBox.Name = "srcRecursiveCheckBox";
			this.srcRecursiveCheckBox.Size = new System.Drawing.Size(112, 17);
			this.srcRecursiveCheckBox.TabIndex = 6;
			this.srcRecursiveCheckBox.Text = "Include subfolders";
			this.srcRecursiveCheckBox.UseVisualStyleBackColor = true;
			// 
			// srcFileRadioButton
			// 
			this.srcFileRadioButton.AutoSize = true;
			this.srcFileRadioButton.Checked = true;
			this.srcFileRadioButton.Location = new System.Drawing.Point(3, 14);
			this.srcFileRadioButton.Name = "srcFileRadioButton";
			this.srcFileRadioButton.Size = new System.Drawing.Size(73, 17);
			this.srcFileRadioButton.TabIndex = 0;
			this.srcFileRadioButton.TabStop = true;
			this.srcFileRadioButton.Text = "Single file:";
			this.srcFileRadioButton.UseVisualStyleBackColor = true;
			this.srcFileRadioButton.CheckedChanged += new System.EventHandler(this.srcRadioButton_CheckedChanged);
			// 
			// srcSelectFolderButton
			// 
			this.srcSelectFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.srcSelectFolderButton.Enabled = false;
			this.srcSelectFolderButton.Location = new System.Drawing.Point(471, 87);
			this.srcSelectFolderButton.Name = "srcSelectFolderButton";
			this.srcSelectFolderButton.Size = new System.Drawing.Size(25, 21);
			this.srcSelectFolderButton.TabIndex = 5;
			this.srcSelectFolderButton.Text = "...";
			this.srcSelectFolderButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.srcSelectFolderButton.UseVisualStyleBackColor = true;
			this.srcSelectFolderButton.Click += new System.EventHandler(this.selectFolderButton_Click);
			// 
			// srcFileTextBox
			// 
			this.srcFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.srcFileTextBox.Location = new System.Drawing.Point(22, 37);
			this.srcFileTextBox.Name = "srcFileTextBox";
			this.srcFileTextBox.Size = new System.Drawing.Size(443, 20);
			this.srcFileTextBox.TabIndex = 1;
			this.srcFileTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// srcFolderTextBox
			// 
			this.srcFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.srcFolderTextBox.Enabled = false;
			this.srcFolderTextBox.Location = new System.Drawing.Point(22, 88);
			this.srcFolderTextBox.Name = "srcFolderTextBox";
			this.srcFolderTextBox.Size = new System.Drawing.Size(443, 20);
			this.srcFolderTextBox.TabIndex = 4;
			this.srcFolderTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// srcSelectFileButton
			// 
			this.srcSelectFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.srcSelectFileButton.Location = new System.Drawing.Point(471, 36);
			this.srcSelectFileButton.Name = "srcSelectFileButton";
			this.srcSelectFileButton.Size = new System.Drawing.Size(25, 21);
			this.srcSelectFileButton.TabIndex = 2;
			this.srcSelectFileButton.Text = "...";
			this.srcSelectFileButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.srcSelectFileButton.UseVisualStyleBackColor = true;
			this.srcSelectFileButton.Click += new System.EventHandler(this.selectFileButton_Click);
			// 
			// srcFolderRadioButton
			// 
			this.srcFolderRadioButton.AutoSize = true;
			this.srcFolderRadioButton.Location = new System.Drawing.Point(2, 65);
			this.srcFolderRadioButton.Name = "srcFolderRadioButton";
			this.srcFolderRadioButton.Size = new System.Drawing.Size(57, 17);
			this.srcFolderRadioButton.TabIndex = 3;
			this.srcFolderRadioButton.Text = "Folder:";
			this.srcFolderRadioButton.UseVisualStyleBackColor = true;
			this.srcFolderRadioButton.CheckedChanged += new System.EventHandler(this.srcRadioButton_CheckedChanged);
			// 
			// startButton
			// 
			this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.startButton.Enabled = false;
			this.startButton.Location = new System.Drawing.Point(0, 425);
			this.startButton.Name = "startButton";
			this.startButton.Size = new System.Drawing.Size(75, 23);
			this.startButton.TabIndex = 15;
			this.startButton.Text = "Start";
			this.startButton.UseVisualStyleBackColor = true;
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "VideID files|*.vID";
			// 
			// MatcherControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.startPanel);
			this.Controls.Add(this.progressPanel);
			this.Name = "MatcherControl";
			this.Size = new System.Drawing.Size(496, 448);
			this.Load += new System.EventHandler(this.MatcherControl_Load);
			this.listViewContextMenuStrip.ResumeLayout(false);
			this.progressPanel.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.startPanel.ResumeLayout(false);
			this.dstPanel.ResumeLayout(false);
			this.dstPanel.PerformLayout();
			this.srcPanel.ResumeLayout(false);
			this.srcPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion


		private System.Windows.Forms.ListView sourceListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.ListView targetListView;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Panel progressPanel;
		private System.Windows.Forms.Label fileCaptionLabel;
		private System.Windows.Forms.Label folderCaptionLabel;
		private System.Windows.Forms.Label fileLabel;
		private System.Windows.Forms.Label directoryLabel;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Panel startPanel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox srcFileTextBox;
		private System.Windows.Forms.RadioButton srcFileRadioButton;
		private System.Windows.Forms.Button srcSelectFolderButton;
		private System.Windows.Forms.TextBox srcFolderTextBox;
		private System.Windows.Forms.RadioButton srcFolderRadioButton;
		private System.Windows.Forms.Button srcSelectFileButton;
		private System.Windows.Forms.CheckBox srcRecursiveCheckBox;
		private System.Windows.Forms.Button startButton;
		private System.Windows.Forms.Panel dstPanel;
		private System.Windows.Forms.Label targetLabel;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox dstRecursiveCheckBox;
		private System.Windows.Forms.RadioButton dstFileRadioButton;
		private System.Windows.Forms.Button dstSelectFolderButton;
		private System.Windows.Forms.TextBox dstFileTextBox;
		private System.Windows.Forms.TextBox dstFolderTextBox;
		private System.Windows.Forms.Button dstSelectFileButton;
		private System.Windows.Forms.RadioButton dstFolderRadioButton;
		private System.Windows.Forms.Panel srcPanel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader sourceFolderColumnHeader;
		private System.Windows.Forms.ColumnHeader targetFolderColumnHeader;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ContextMenuStrip listViewContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem goToFolderToolStripMenuItem;
		private System.Windows.Forms.CheckBox useSourceAsTargetCheckBox;
		private MessageControl messageControl1;
	}
}
