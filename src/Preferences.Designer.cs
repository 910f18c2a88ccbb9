namespace SecureTEL
{
	partial class Preferences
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
			this.lPort = new System.Windows.Forms.Label();
			this.nudPort = new System.Windows.Forms.NumericUpDown();
			this.lPrefetch = new System.Windows.Forms.Label();
			this.nudPrefetch = new System.Windows.Forms.NumericUpDown();
			this.lCertificate = new System.Windows.Forms.Label();
			this.txtCertificate = new System.Windows.Forms.TextBox();
			this.bBrowse = new System.Windows.Forms.Button();
			this.lPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.ofCertificate = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPrefetch)).BeginInit();
			this.SuspendLayout();
			// 
			// lPort
			// 
			this.lPort.AutoSize = true;
			this.lPort.Location = new System.Drawing.Point(12, 14);
			this.lPort.Name = "lPort";
			this.lPort.Size = new System.Drawing.Size(29, 13);
			this.lPort.TabIndex = 0;
			this.lPort.Text = "Port:";
			// 
			// nudPort
			// 
			this.nudPort.Location = new System.Drawing.Point(120, 12);
			this.nudPort.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudPort.Name = "nudPort";
			this.nudPort.Size = new System.Drawing.Size(80, 20);
			this.nudPort.TabIndex = 1;
			// 
			// lPrefetch
			// 
			this.lPrefetch.AutoSize = true;
			this.lPrefetch.Location = new System.Drawing.Point(12, 40);
			this.lPrefetch.Name = "lPrefetch";
			this.lPrefetch.Size = new System.Drawing.Size(90, 13);
			this.lPrefetch.TabIndex = 2;
			this.lPrefetch.Text = "Prefetch (frames):";
			// 
			// nudPrefetch
			// 
			this.nudPrefetch.Location = new System.Drawing.Point(120, 38);
			this.nudPrefetch.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudPrefetch.Name = "nudPrefetch";
			this.nudPrefetch.Size = new System.Drawing.Size(80, 20);
			this.nudPrefetch.TabIndex = 3;
			this.nudPrefetch.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// lCertificate
			// 
			this.lCertificate.AutoSize = true;
			this.lCertificate.Location = new System.Drawing.Point(12, 66);
			this.lCertificate.Name = "lCertificate";
			this.lCertificate.Size = new System.Drawing.Size(57, 13);
			this.lCertificate.TabIndex = 4;
			this.lCertificate.Text = "Certificate:";
			// 
			// txtCertificate
			// 
			this.txtCertificate.Location = new System.Drawing.Point(120, 64);
			this.txtCertificate.Name = "txtCertificate";
			this.txtCertificate.Size = new System.Drawing.Size(160, 20);
			this.txtCertificate.TabIndex = 5;
			// 
			// bBrowse
			// 
			this.bBrowse.Location = new System.Drawing.Point(286, 62);
			this.bBrowse.Name = "bBrowse";
			this.bBrowse.Size = new System.Drawing.Size(30, 23);
			this.bBrowse.TabIndex = 6;
			this.bBrowse.Text = "...";
			this.bBrowse.UseVisualStyleBackColor = true;
			this.bBrowse.Click += new System.EventHandler(this.bBrowse_Click);
			// 
			// lPassword
			// 
			this.lPassword.AutoSize = true;
			this.lPassword.Location = new System.Drawing.Point(12, 93);
			this.lPassword.Name = "lPassword";
			this.lPassword.Size = new System.Drawing.Size(56, 13);
			this.lPassword.TabIndex = 7;
			this.lPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(120, 90);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(160, 20);
			this.txtPassword.TabIndex = 8;
			// 
			// bOK
			// 
			this.bOK.Location = new System.Drawing.Point(160, 124);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 9;
			this.bOK.Text = "OK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(241, 124);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 10;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// ofCertificate
			// 
			this.ofCertificate.Filter = "Certificates (*.pfx;*.p12)|*.pfx;*.p12";
			this.ofCertificate.Title = "Certificate";
			// 
			// Preferences
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(328, 159);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lPassword);
			this.Controls.Add(this.bBrowse);
			this.Controls.Add(this.txtCertificate);
			this.Controls.Add(this.lCertificate);
			this.Controls.Add(this.nudPrefetch);
			this.Controls.Add(this.lPrefetch);
			this.Controls.Add(this.nudPort);
			this.Controls.Add(this.lPort);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Preferences";
			this.Text = "Preferences";
			((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPrefetch)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lPort;
		private System.Windows.Forms.NumericUpDown nudPort;
		private System.Windows.Forms.Label lPrefetch;
		private System.Windows.Forms.NumericUpDown nudPrefetch;
		private System.Windows.Forms.Label lCertificate;
		private System.Windows.Forms.TextBox txtCertificate;
		private System.Windows.Forms.Button bBrowse;
		private System.Windows.Forms.Label lPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.OpenFileDialog ofCertificate;
	}
}
