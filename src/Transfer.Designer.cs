namespace SecureTEL
{
	partial class Transfer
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
			this.lInfo = new System.Windows.Forms.Label();
			this.pb = new System.Windows.Forms.ProgressBar();
			this.bAccept = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lInfo
			// 
			this.lInfo.AutoSize = true;
			this.lInfo.Location = new System.Drawing.Point(12, 9);
			this.lInfo.Name = "lInfo";
			this.lInfo.Size = new System.Drawing.Size(0, 13);
			this.lInfo.TabIndex = 0;
			// 
			// pb
			// 
			this.pb.Location = new System.Drawing.Point(12, 60);
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(268, 20);
			this.pb.TabIndex = 1;
			this.pb.Visible = false;
			// 
			// bAccept
			// 
			this.bAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bAccept.Location = new System.Drawing.Point(124, 92);
			this.bAccept.Name = "bAccept";
			this.bAccept.Size = new System.Drawing.Size(75, 23);
			this.bAccept.TabIndex = 2;
			this.bAccept.Text = "Accept";
			this.bAccept.UseVisualStyleBackColor = true;
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(205, 92);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Decline";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// Transfer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 127);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bAccept);
			this.Controls.Add(this.pb);
			this.Controls.Add(this.lInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Transfer";
			this.Text = "File Transfer";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lInfo;
		public System.Windows.Forms.ProgressBar pb;
		private System.Windows.Forms.Button bAccept;
		private System.Windows.Forms.Button bCancel;
	}
}
