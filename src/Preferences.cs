/*
 * Edits the port, prefetch and certificate settings; the constructor copies Settings.Default into
 * the controls, and OK copies them back once the certificate loads.
 */
using System;
using System.Windows.Forms;
using SecureTEL.Properties;

namespace SecureTEL
{
	public partial class Preferences : Form
	{
		public Preferences()
		{
			InitializeComponent();

			nudPort.Value = Settings.Default.Port;
			nudPrefetch.Value = Settings.Default.Prefetch;
			txtCertificate.Text = Settings.Default.CertificateFile;
			txtPassword.Text = Settings.Default.CertificatePassword;
		}

		private void bBrowse_Click(object sender, EventArgs e)
		{
			if (ofCertificate.ShowDialog(this) == DialogResult.OK)
				txtCertificate.Text = ofCertificate.FileName;
		}

		/* The certificate is loaded first, so a bad file or password keeps the dialog open.
		 * The port takes effect at the next start. */
		private void bOK_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty path gives null without throwing, so clearing the field leaves no local
				// certificate and Handshake then refuses calls.
				Globals.LocalCertificate = Certs.Load(txtCertificate.Text, txtPassword.Text);
			}
			catch (Exception x)
			{
				MessageBox.Show(x.Message, x.GetType().Name,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Settings.Default.Port = (int)nudPort.Value;
			Settings.Default.Prefetch = (int)nudPrefetch.Value;
			Settings.Default.CertificateFile = txtCertificate.Text;
			Settings.Default.CertificatePassword = txtPassword.Text;
			Settings.Default.Save();
			// Setting DialogResult closes the modal dialog with OK; Cancel needs no handler
			// because its button carries DialogResult.Cancel.
			DialogResult = DialogResult.OK;
		}
	}
}
