using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SpeexNet;

namespace SecureTEL
{
	/// <summary>
	/// State shared by the form, the call endpoint and the workers.
	/// </summary>
	public static class Globals
	{
		public static X509Certificate2 LocalCertificate, RemoteCertificate;
		public static SoundBuffer SndBuf = new SoundBuffer();
		public static SpeexCodec Codec = new SpeexCodec();

		// Playback level of the remote side in frames, as returned by its VoiceMessage.
		public static int BufferLevel;

		/* Hex MD5 of the stream, read from its current position to the end */
		public static string GetStreamMD5(Stream s)
		{
			using (MD5 md5 = MD5.Create())
				return BitConverter.ToString(md5.ComputeHash(s)).Replace("-", "").ToLower();
		}
	}
}
