using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace SecureTEL
{
	/// <summary>
	/// The object the peer calls over .NET Remoting. UI work goes through the form's thread.
	/// </summary>
	public class CallEndpoint : MarshalByRefObject
	{
		private Main main;

		/// <summary>
		/// Incoming transfers by MD5, since each call brings its own copy of the FileInfo.
		/// </summary>
		private Dictionary<string, FileInfo> Transfers = new Dictionary<string, FileInfo>();

		public CallEndpoint(Main main)
		{
			this.main = main;
		}

		/* The endpoint lives as long as the program */
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/* The callee's side of a call: keep the caller's certificate, call it back on its port
		 * and reply with the public part of our own certificate */
		public byte[] Handshake(byte[] certificate, int port)
		{
			if (Globals.LocalCertificate == null)
				throw new InvalidOperationException("The peer has no local certificate selected");

			Globals.RemoteCertificate = new X509Certificate2(certificate);

			IPAddress caller = CallerAddressSink.Address;
			Remote.RemoteCallEndpoint = (CallEndpoint)Activator.GetObject(
				typeof(CallEndpoint),
				string.Format(caller.AddressFamily == AddressFamily.InterNetworkV6 ? "tcp://[{0}]:{1}/CallEndpoint" : "tcp://{0}:{1}/CallEndpoint", caller, port));

			main.Invoke((MethodInvoker)main.Pickup);
			return Certs.StripPrivateInfo(Globals.LocalCertificate).Export(X509ContentType.Cert);
		}

		public void Hangup()
		{
			main.Invoke((MethodInvoker)main.Hangup);
			Remote.RemoteCallEndpoint = null;
		}

		public void TextMessage(string message)
		{
			main.Invoke((MethodInvoker)delegate { main.TextMessage(message, true); });
		}

		/* Plays the encoded voice, replies with our playback level in frames */
		public int VoiceMessage(byte[] data)
		{
			return Globals.SndBuf.Play(Globals.Codec.Decode(data));
		}

		/* A null payload offers a new file, or cancels a known one; data is appended */
		public void FileMessage(FileInfo fi, byte[] data)
		{
			// Thrown here, not on the form's thread, so the sender gets the reason itself
			if (!(bool)main.Invoke(new Func<bool>(delegate
			{
				FileInfo rx;
				if (!Transfers.TryGetValue(fi.MD5, out rx))
				{
					// Ask to receive the file. The sender waits for the answer.
					Transfer t = new Transfer(fi.Name, fi.Size, fi.MD5);
					SaveFileDialog save = new SaveFileDialog();
					save.FileName = fi.Name;
					if (t.ShowDialog(main) != DialogResult.OK || save.ShowDialog(main) != DialogResult.OK)
						return false;

					fi.Stream = new FileStream(save.FileName, FileMode.Create);
					fi.Form = t;
					t.ModeTransfer(100);
					t.Show(main);
					Transfers.Add(fi.MD5, fi);
				}
				else if (data == null)
				{
					// The sender cancelled, the partial file goes
					rx.Stream.Close();
					File.Delete(rx.Stream.Name);
					rx.Form.Close();
					Transfers.Remove(fi.MD5);
				}
				else
				{
					rx.Stream.Write(data, 0, data.Length);
					rx.Form.pb.Value = (int)(rx.Stream.Length * 100 / rx.Size);
					if (rx.Stream.Length == rx.Size)
					{
						rx.Stream.Position = 0;
						bool matched = Globals.GetStreamMD5(rx.Stream) == rx.MD5;
						rx.Stream.Close();
						rx.Form.Close();
						Transfers.Remove(fi.MD5);

						// Told later, so the sender's last call is not held up
						main.BeginInvoke((MethodInvoker)delegate
						{
							MessageBox.Show(matched ? "File received, the MD5 matched" : "File received, but the MD5 does not match", rx.Name);
						});
					}
				}
				return true;
			})))
				throw new OperationCanceledException("The file was declined by the peer");
		}
	}
}
