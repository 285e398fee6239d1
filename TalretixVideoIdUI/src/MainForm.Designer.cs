namespace Talretix.VideoId.UI
{
	partial class MainForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.indexTabPage = new System.Windows.Forms.TabPage();
			this.indexFolderLabel = new System.Windows.Forms.Label();
			this.indexFolderTextBox = new System.Windows.Forms.TextBox();
			this.indexSelectFolderButton = new System.Windows.Forms.Button();
			this.indexRecursiveCheckBox = new System.Windows.Forms.CheckBox();
			this.overwriteCheckBox = new System.Windows.Forms.CheckBox();
			this.indexDirectoryLabel = new System.Windows.Forms.Label();
			this.indexFileLabel = new System.Windows.Forms.Label();
			this.indexProgressBar = new System.Windows.Forms.ProgressBar();
			this.indexStartButton = new System.Windows.Forms.Button();
			this.indexStopButton = new System.Windows.Forms.Button();
			this.matchTabPage = new System.Windows.Forms.TabPage();
			this.matcherControl = new Talretix.VideoId.UI.MatcherControl();
			this.logControl = new Talretix.VideoId.UI.LogControl();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.tabControl.SuspendLayout();
			this.indexTabPage.SuspendLayout();
			this.matchTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.indexTabPage);
			this.tabControl.Controls.Add(this.matchTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(520, 486);
			this.tabControl.TabIndex = 0;
			// 
			// indexTabPage
			// 
			this.indexTabPage.Controls.Add(this.indexFolderLabel);
			this.indexTabPage.Controls.Add(this.indexFolderTextBox);
			this.indexTabPage.Controls.Add(this.indexSelectFolderButton);
			this.indexTabPage.Controls.Add(this.indexRecursiveCheckBox);
			this.indexTabPage.Controls.Add(this.overwriteCheckBox);
			this.indexTabPage.Controls.Add(this.indexDirectoryLabel);
			this.indexTabPage.Controls.Add(this.indexFileLabel);
			this.indexTabPage.Controls.Add(this.indexProgressBar);
			this.indexTabPage.Controls.Add(this.indexStartButton);
			this.indexTabPage.Controls.Add(this.indexStopButton);
			this.indexTabPage.Location = new System.Drawing.Point(4, 22);
			this.indexTabPage.Name = "indexTabPage";
			this.indexTabPage.Padding = new System.Windows.Forms.Padding(6);
			this.indexTabPage.Size = new System.Drawing.Size(512, 460);
			this.indexTabPage.TabIndex = 0;
			this.indexTabPage.Text = "Index";
			this.indexTabPage.UseVisualStyleBackColor = true;
			// 
			// indexFolderLabel
			// 
			this.indexFolderLabel.AutoSize = true;
			this.indexFolderLabel.Location = new System.Drawing.Point(6, 9);
			this.indexFolderLabel.Name = "indexFolderLabel";
			this.indexFolderLabel.Size = new System.Drawing.Size(39, 13);
			this.indexFolderLabel.TabIndex = 0;
			this.indexFolderLabel.Text = "Folder:";
			// 
			// indexFolderTextBox
			// 
			this.indexFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.indexFolderTextBox.Location = new System.Drawing.Point(9, 27);
			this.indexFolderTextBox.Name = "indexFolderTextBox";
			this.indexFolderTextBox.Size = new System.Drawing.Size(463, 20);
			this.indexFolderTextBox.TabIndex = 1;
			// 
			// indexSelectFolderButton
			// 
			this.indexSelectFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.indexSelectFolderButton.Location = new System.Drawing.Point(478, 26);
			this.indexSelectFolderButton.Name = "indexSelectFolderButton";
			this.indexSelectFolderButton.Size = new System.Drawing.Size(25, 21);
			this.indexSelectFolderButton.TabIndex = 2;
			this.indexSelectFolderButton.Text = "...";
			this.indexSelectFolderButton.UseVisualStyleBackColor = true;
			this.indexSelectFolderButton.Click += new System.EventHandler(this.indexSelectFolderButton_Click);
			// 
			// indexRecursiveCheckBox
			// 
			this.indexRecursiveCheckBox.AutoSize = true;
			this.indexRecursiveCheckBox.Checked = true;
			this.indexRecursiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.indexRecursiveCheckBox.Location = new System.Drawing.Point(9, 53);
			this.indexRecursiveCheckBox.Name = "indexRecursiveCheckBox";
			this.indexRecursiveCheckBox.Size = new System.Drawing.Size(112, 17);
			this.indexRecursiveCheckBox.TabIndex = 3;
			this.indexRecursiveCheckBox.Text = "Include subfolders";
			this.indexRecursiveCheckBox.UseVisualStyleBackColor = true;
			// 
			// overwriteCheckBox
			// 
			this.overwriteCheckBox.AutoSize = true;
			this.overwriteCheckBox.Location = new System.Drawing.Point(9, 76);
			this.overwriteCheckBox.Name = "overwriteCheckBox";
			this.overwriteCheckBox.Size = new System.Drawing.Size(71, 17);
			this.overwriteCheckBox.TabIndex = 4;
			this.overwriteCheckBox.Text = "Overwrite";
			this.overwriteCheckBox.UseVisualStyleBackColor = true;
			// 
			// indexDirectoryLabel
			// 
			this.indexDirectoryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.indexDirectoryLabel.AutoEllipsis = true;
			this.indexDirectoryLabel.Location = new System.Drawing.Point(6, 110);
			this.indexDirectoryLabel.Name = "indexDirectoryLabel";
			this.indexDirectoryLabel.Size = new System.Drawing.Size(497, 15);
			this.indexDirectoryLabel.TabIndex = 5;
			// 
			// indexFileLabel
			// 
			this.indexFileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.indexFileLabel.AutoEllipsis = true;
			this.indexFileLabel.Location = new System.Drawing.Point(6, 125);
			this.indexFileLabel.Name = "indexFileLabel";
			this.indexFileLabel.Size = new System.Drawing.Size(497, 15);
			this.indexFileLabel.TabIndex = 6;
			// 
			// indexProgressBar
			// 
			this.indexProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.indexProgressBar.Location = new System.Drawing.Point(9, 143);
			this.indexProgressBar.Name = "indexProgressBar";
			this.indexProgressBar.Size = new System.Drawing.Size(494, 23);
			this.indexProgressBar.TabIndex = 7;
			// 
			// indexStartButton
			// 
			this.indexStartButton.Location = new System.Drawing.Point(9, 178);
			this.indexStartButton.Name = "indexStartButton";
			this.indexStartButton.Size = new System.Drawing.Size(75, 23);
			this.indexStartButton.TabIndex = 8;
			this.indexStartButton.Text = "Start";
			this.indexStartButton.UseVisualStyleBackColor = true;
			this.indexStartButton.Click += new System.EventHandler(this.indexStartButton_Click);
			// 
			// indexStopButton
			// 
			this.indexStopButton.Enabled = false;
			this.indexStopButton.Location = new System.Drawing.Point(90, 178);
			this.indexStopButton.Name = "indexStopButton";
			this.indexStopButton.Size = new System.Drawing.Size(75, 23);
			this.indexStopButton.TabIndex = 9;
			this.indexStopButton.Text = "Stop";
			this.indexStopButton.UseVisualStyleBackColor = true;
			this.indexStopButton.Click += new System.EventHandler(this.indexStopButton_Click);
			// 
			// matchTabPage
			// 
			this.matchTabPage.Controls.Add(this.matcherControl);
			this.matchTabPage.Location = new System.Drawing.Point(4, 22);
			this.matchTabPage.Name = "matchTabPage";
			this.matchTabPage.Padding = new System.Windows.Forms.Padding(6);
			this.matchTabPage.Size = new System.Drawing.Size(512, 460);
			this.matchTabPage.TabIndex = 1;
			this.matchTabPage.Text = "Match";
			this.matchTabPage.UseVisualStyleBackColor = true;
			// 
			// matcherControl
			// 
			this.matcherControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.matcherControl.Location = new System.Drawing.Point(6, 6);
			this.matcherControl.Name = "matcherControl";
			this.matcherControl.Size = new System.Drawing.Size(500, 448);
			this.matcherControl.TabIndex = 0;
			// 
			// logControl
			// 
			this.logControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.logControl.Location = new System.Drawing.Point(0, 486);
			this.logControl.Name = "logControl";
			this.logControl.Size = new System.Drawing.Size(520, 150);
			this.logControl.TabIndex = 1;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 636);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.logControl);
			this.Name = "MainForm";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.tabControl.ResumeLayout(false);
			this.indexTabPage.ResumeLayout(false);
			this.indexTabPage.PerformLayout();
			this.matchTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage indexTabPage;
		private System.Windows.Forms.Label indexFolderLabel;
		private System.Windows.Forms.TextBox indexFolderTextBox;
		private System.Windows.Forms.Button indexSelectFolderButton;
		private System.Windows.Forms.CheckBox indexRecursiveCheckBox;
		private System.Windows.Forms.CheckBox overwriteCheckBox;
		private System.Windows.Forms.Label indexDirectoryLabel;
		private System.Windows.Forms.Label indexFileLabel;
		private System.Windows.Forms.ProgressBar indexProgressBar;
		private System.Windows.Forms.Button indexStartButton;
		private System.Windows.Forms.Button indexStopButton;
		private System.Windows.Forms.TabPage matchTabPage;
		private MatcherControl matcherControl;
		private LogControl logControl;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
	}
}
