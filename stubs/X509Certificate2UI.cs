/*
 * Stand-in for the Windows certificate dialog, which Mono does not implement. Built only off
 * Windows: it shows the certificate's text in a message box.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace SecureTEL
{
	public static class X509Certificate2UI
	{
		public static void DisplayCertificate(X509Certificate2 certificate)
		{
			MessageBox.Show(certificate.ToString(true), "Certificate");
		}
	}
}
