using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SecureTEL
{
	public partial class Transfer : Form
	{
		/// <summary>
		/// The sending worker, which Cancel stops. Not set on the receiving side.
		/// </summary>
		public BackgroundWorker Worker;

		public Transfer(string name, uint size, string md5)
		{
			InitializeComponent();
			lInfo.Text = string.Format("{0}\n{1} bytes\nMD5: {2}", name, size, md5);
		}

		/* From offering the file to showing its progress */
		public void ModeTransfer(int maximum)
		{
			pb.Maximum = maximum;
			pb.Visible = true;
			bAccept.Visible = false;
			bCancel.Text = "Cancel";
			bCancel.Enabled = Worker != null;
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			if (Worker != null)
				Worker.CancelAsync();
		}
	}
}
