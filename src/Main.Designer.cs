namespace SecureTEL
{
	partial class Main
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			this.txtHost = new System.Windows.Forms.TextBox();
			this.menu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.status = new System.Windows.Forms.StatusStrip();
			this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsPort = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.wbChat = new System.Windows.Forms.WebBrowser();
			this.txtSay = new System.Windows.Forms.TextBox();
			this.tip = new System.Windows.Forms.ToolTip(this.components);
			this.rbMicSwitch = new System.Windows.Forms.CheckBox();
			this.bSendFile = new System.Windows.Forms.Button();
			this.bViewCert = new System.Windows.Forms.Button();
			this.bCall = new System.Windows.Forms.RadioButton();
			this.of = new System.Windows.Forms.OpenFileDialog();
			this.bwSound = new System.ComponentModel.BackgroundWorker();
			this.tmrBufLevel = new System.Windows.Forms.Timer(this.components);
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menu.SuspendLayout();
			this.status.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtHost
			// 
			this.txtHost.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.txtHost.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.txtHost.BackColor = System.Drawing.SystemColors.Control;
			this.txtHost.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.txtHost.Location = new System.Drawing.Point(12, 37);
			this.txtHost.Name = "txtHost";
			this.txtHost.Size = new System.Drawing.Size(188, 23);
			this.txtHost.TabIndex = 0;
			this.tip.SetToolTip(this.txtHost, "Host and port to connect to");
			this.txtHost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHost_KeyUp);
			// 
			// menu
			// 
			this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.toolsToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menu.Location = new System.Drawing.Point(0, 0);
			this.menu.Name = "menu";
			this.menu.Size = new System.Drawing.Size(392, 24);
			this.menu.TabIndex = 2;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.quitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// quitToolStripMenuItem
			// 
			this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
			this.quitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.quitToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.quitToolStripMenuItem.Text = "Quit";
			this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.preferencesToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// preferencesToolStripMenuItem
			// 
			this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
			this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
			this.preferencesToolStripMenuItem.Text = "Preferences";
			this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
			// 
			// status
			// 
			this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsStatus,
			this.tsPort,
			this.tsProgress});
			this.status.Location = new System.Drawing.Point(0, 269);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(392, 22);
			this.status.TabIndex = 3;
			// 
			// tsStatus
			// 
			this.tsStatus.Name = "tsStatus";
			this.tsStatus.Size = new System.Drawing.Size(225, 17);
			this.tsStatus.Spring = true;
			this.tsStatus.Text = "Type the hostname and click connect";
			// 
			// tsPort
			// 
			this.tsPort.AutoSize = false;
			this.tsPort.Name = "tsPort";
			this.tsPort.Size = new System.Drawing.Size(50, 17);
			this.tsPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tsProgress
			// 
			this.tsProgress.Name = "tsProgress";
			this.tsProgress.Size = new System.Drawing.Size(100, 16);
			this.tsProgress.ToolTipText = "Remote buffer level";
			// 
			// wbChat
			// 
			this.wbChat.AllowNavigation = false;
			this.wbChat.AllowWebBrowserDrop = false;
			this.wbChat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.wbChat.IsWebBrowserContextMenuEnabled = false;
			this.wbChat.Location = new System.Drawing.Point(12, 66);
			this.wbChat.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbChat.Name = "wbChat";
			this.wbChat.ScriptErrorsSuppressed = true;
			this.wbChat.Size = new System.Drawing.Size(368, 160);
			this.wbChat.TabIndex = 4;
			this.tip.SetToolTip(this.wbChat, "Chat window");
			this.wbChat.WebBrowserShortcutsEnabled = false;
			// 
			// txtSay
			// 
			this.txtSay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSay.Enabled = false;
			this.txtSay.Location = new System.Drawing.Point(12, 232);
			this.txtSay.Multiline = true;
			this.txtSay.Name = "txtSay";
			this.txtSay.Size = new System.Drawing.Size(368, 20);
			this.txtSay.TabIndex = 5;
			this.tip.SetToolTip(this.txtSay, "Type text here and press Enter to send");
			this.txtSay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSay_KeyUp);
			// 
			// rbMicSwitch
			// 
			this.rbMicSwitch.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbMicSwitch.Enabled = false;
			this.rbMicSwitch.Image = global::SecureTEL.Properties.Resources.SpeechMicHS;
			this.rbMicSwitch.Location = new System.Drawing.Point(320, 31);
			this.rbMicSwitch.Name = "rbMicSwitch";
			this.rbMicSwitch.Size = new System.Drawing.Size(32, 32);
			this.rbMicSwitch.TabIndex = 9;
			this.tip.SetToolTip(this.rbMicSwitch, "Mic switch");
			this.rbMicSwitch.UseVisualStyleBackColor = true;
			this.rbMicSwitch.CheckedChanged += new System.EventHandler(this.rbMicSwitch_CheckedChanged);
			// 
			// bSendFile
			// 
			this.bSendFile.Enabled = false;
			this.bSendFile.Image = global::SecureTEL.Properties.Resources.ProtectSubdocumentHS;
			this.bSendFile.Location = new System.Drawing.Point(282, 31);
			this.bSendFile.Name = "bSendFile";
			this.bSendFile.Size = new System.Drawing.Size(32, 32);
			this.bSendFile.TabIndex = 8;
			this.tip.SetToolTip(this.bSendFile, "Send file");
			this.bSendFile.UseVisualStyleBackColor = true;
			this.bSendFile.Click += new System.EventHandler(this.bSendFile_Click);
			// 
			// bViewCert
			// 
			this.bViewCert.Enabled = false;
			this.bViewCert.Image = global::SecureTEL.Properties.Resources.ProtectFormHS;
			this.bViewCert.Location = new System.Drawing.Point(244, 31);
			this.bViewCert.Name = "bViewCert";
			this.bViewCert.Size = new System.Drawing.Size(32, 32);
			this.bViewCert.TabIndex = 7;
			this.tip.SetToolTip(this.bViewCert, "View remote certificate");
			this.bViewCert.UseVisualStyleBackColor = true;
			this.bViewCert.Click += new System.EventHandler(this.bViewCert_Click);
			// 
			// bCall
			// 
			this.bCall.Appearance = System.Windows.Forms.Appearance.Button;
			this.bCall.AutoCheck = false;
			this.bCall.Image = global::SecureTEL.Properties.Resources.DialHS;
			this.bCall.Location = new System.Drawing.Point(206, 31);
			this.bCall.Name = "bCall";
			this.bCall.Size = new System.Drawing.Size(32, 32);
			this.bCall.TabIndex = 6;
			this.bCall.TabStop = true;
			this.tip.SetToolTip(this.bCall, "Call");
			this.bCall.UseVisualStyleBackColor = true;
			this.bCall.Click += new System.EventHandler(this.bCall_Click);
			// 
			// of
			// 
			this.of.Filter = "All Files (*.*)|*.*";
			this.of.RestoreDirectory = true;
			this.of.Title = "Send File";
			// 
			// bwSound
			// 
			this.bwSound.WorkerSupportsCancellation = true;
			this.bwSound.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSound_DoWork);
			// 
			// tmrBufLevel
			// 
			this.tmrBufLevel.Enabled = true;
			this.tmrBufLevel.Interval = 1000;
			this.tmrBufLevel.Tick += new System.EventHandler(this.tmrBufLevel_Tick);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.aboutToolStripMenuItem.Text = "About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 291);
			this.Controls.Add(this.rbMicSwitch);
			this.Controls.Add(this.bSendFile);
			this.Controls.Add(this.bViewCert);
			this.Controls.Add(this.bCall);
			this.Controls.Add(this.txtSay);
			this.Controls.Add(this.wbChat);
			this.Controls.Add(this.status);
			this.Controls.Add(this.txtHost);
			this.Controls.Add(this.menu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menu;
			this.MinimumSize = new System.Drawing.Size(320, 240);
			this.Name = "Main";
			this.Text = "SecureTEL";
			this.menu.ResumeLayout(false);
			this.menu.PerformLayout();
			this.status.ResumeLayout(false);
			this.status.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox txtHost;
		private System.Windows.Forms.MenuStrip menu;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
		private System.Windows.Forms.StatusStrip status;
		private System.Windows.Forms.ToolStripStatusLabel tsStatus;
		private System.Windows.Forms.ToolStripProgressBar tsProgress;
		public System.Windows.Forms.ToolStripStatusLabel tsPort;
		private System.Windows.Forms.WebBrowser wbChat;
		private System.Windows.Forms.TextBox txtSay;
		private System.Windows.Forms.RadioButton bCall;
		private System.Windows.Forms.Button bViewCert;
		private System.Windows.Forms.Button bSendFile;
		private System.Windows.Forms.ToolTip tip;
		private System.Windows.Forms.OpenFileDialog of;
		private System.ComponentModel.BackgroundWorker bwSound;
		private System.Windows.Forms.CheckBox rbMicSwitch;
		private System.Windows.Forms.Timer tmrBufLevel;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
	}
}
