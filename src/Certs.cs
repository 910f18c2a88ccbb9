using System.Security.Cryptography.X509Certificates;

namespace SecureTEL
{
	public static class Certs
	{
		/* Only the public part of the certificate, the private key is left out */
		public static X509Certificate2 StripPrivateInfo(X509Certificate2 cert)
		{
			return new X509Certificate2(cert.Export(X509ContentType.Cert));
		}

		/* Loads the local certificate from a .pfx file, none when no file is set */
		public static X509Certificate2 Load(string file, string password)
		{
			if (string.IsNullOrEmpty(file)) return null;
			return new X509Certificate2(file, password);
		}
	}
}
