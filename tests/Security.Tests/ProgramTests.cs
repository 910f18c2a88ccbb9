/*
 * Tests drive a running peer by playing the other side of its calls: they call its endpoint
 * directly, click its forms on the UI thread and check Globals, Remote and the status text
 * afterwards. xUnit gives every test the same Peer instance, so state a test changes, such as the
 * local certificate, must be restored. Modal boxes are raised through BeginInvoke so the test
 * thread can press their buttons while the UI thread is blocked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SecureTEL.Properties;
using Xunit;

namespace SecureTEL.Tests
{
	public class ProgramTests : IClassFixture<Peer>
	{
		private Peer peer;

		public ProgramTests(Peer peer)
		{
			this.peer = peer;
		}

		[Fact]
		public void CallExchangesCertificatesAndHangsUp()
		{
			// Call returns the callee's certificate bytes; only the public part travels, so the
			// loaded copy has no private key.
			X509Certificate2 callee = new X509Certificate2(peer.Call());
			Assert.Equal(Globals.LocalCertificate.Thumbprint, callee.Thumbprint);
			Assert.False(callee.HasPrivateKey);
			// The check runs both ways: the callee learned the caller's certificate too.
			Assert.Equal(peer.Caller.Thumbprint, Globals.RemoteCertificate.Thumbprint);
			Assert.Equal("Call in progress", peer.Status);
			// The callee calls back on the caller's address and port, here its own
			Assert.Equal(0, Remote.RemoteCallEndpoint.VoiceMessage(new byte[0]));

			peer.Dial().Hangup();
			Assert.Equal("Hangup", peer.Status);
			Assert.Null(Remote.RemoteCallEndpoint);
		}

		[Fact]
		public void WithThePeerGoneChatFailsAndHangupEndsTheCall()
		{
			peer.Call();
			// Nothing listens on loopback port 1, so every remote call made through this endpoint
			// fails.
			Remote.RemoteCallEndpoint = (CallEndpoint)Activator.GetObject(typeof(CallEndpoint), "tcp://127.0.0.1:1/CallEndpoint");
			// Enter in the chat box, then in the host box, as the call button does
			foreach (string box in new[] { "txtSay", "txtHost" })
			{
				// BeginInvoke, not Invoke: the handler shows a modal error box that this thread
				// must dismiss before EndInvoke can return.
				IAsyncResult enter = peer.Form.BeginInvoke((MethodInvoker)delegate
				{
					typeof(Main).GetMethod(box + "_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(peer.Form, new object[] { null, new KeyEventArgs(Keys.Return) });
				});
				peer.Press(peer.WaitFor(f => f.Text.EndsWith("Exception")), "OK");
				peer.Form.EndInvoke(enter);
			}
			// The failures must leave the call button unchecked and the endpoint cleared.
			Assert.False(Peer.Field<RadioButton>(peer.Form, "bCall").Checked);
			Assert.Null(Remote.RemoteCallEndpoint);
		}

		[Fact]
		public void ChatLineReachesThePeer()
		{
			peer.Dial().TextMessage("<b>hello</b>");
		}

		[Fact]
		public void CallWithoutLocalCertificateIsRefused()
		{
			X509Certificate2 local = Globals.LocalCertificate;
			Globals.LocalCertificate = null;
			try
			{
				// Only the message is checked, not the exception type.
				Exception x = Assert.ThrowsAny<Exception>(() => peer.Call());
				Assert.Contains("no local certificate", x.Message);
			}
			finally
			{
				// The fixture is shared, so later tests need the certificate back.
				Globals.LocalCertificate = local;
			}
		}

		[Fact]
		public void MicReachesThePeersSpeaker()
		{
			string speaker = Path.Combine(peer.Dir, "speaker.raw");
			File.Delete(speaker);
			peer.Call();
			CheckBox mic = Peer.Field<CheckBox>(peer.Form, "rbMicSwitch");
			peer.OnUI(() => mic.Checked = true);
			// Gives capture about 1.5 s to fill the buffer before the level is read.
			Thread.Sleep(1500);
			Assert.True(Globals.BufferLevel > 0);
			peer.OnUI(() => mic.Checked = false);
			peer.Dial().Hangup();

			byte[] heard = File.ReadAllBytes(speaker);
			// 16000 / 2 = 8000 bytes, half a second if a second is 16000 bytes of 16-bit samples.
			Assert.True(heard.Length >= 16000 / 2, "half a second at least");
			// RMS of the little-endian Int16 samples, for example 8000 for a constant ±8000
			// signal.
			double rms = Math.Sqrt(Enumerable.Range(0, heard.Length / 2).Average(i => Math.Pow(BitConverter.ToInt16(heard, i * 2), 2)));
			// The range is about 2828 to 8000: a sine of amplitude 8000 has RMS of about 5657, and
			// the lower bound allows half of that.
			Assert.InRange(rms, 8000 / Math.Sqrt(2) / 2, 8000);
		}

		/* Offers the file as the sender's bSendFile_Click does; the receiver answers on its window */
		private Task Offer(FileInfo fi, string saveAs)
		{
			// The offer is a FileMessage with null data; it runs on a worker because it returns
			// only once the receiver answers.
			Task offer = Task.Run(() => peer.Dial().FileMessage(fi, null));
			Form t = peer.WaitFor(f => f is Transfer);
			if (saveAs == null)
			{
				peer.Press(t, "Decline");
				return offer;
			}
			peer.Press(t, "Accept");
			// The save dialog is the form whose combo box holds the offered name.
			Form save = peer.WaitFor(f => Peer.Find<ComboBox>(f, c => c.Text == fi.Name) != null);
			peer.OnUI(() => Peer.Find<ComboBox>(save, c => c.Text == fi.Name).Text = saveAs);
			peer.Press(save, "Save");
			offer.Wait();
			return offer;
		}

		[Fact]
		public void FileIsSavedAndChecked()
		{
			byte[] data = new byte[300000];
			new Random(1).NextBytes(data);
			FileInfo fi = new FileInfo("sent.bin", (uint)data.Length, Globals.GetStreamMD5(new MemoryStream(data)));
			string saved = Path.Combine(peer.Dir, "saved.bin");
			Offer(fi, saved);

			peer.Dial().FileMessage(fi, data.Take(262140).ToArray());
			// 262140 of 300000 bytes is 87.38 %, so the integer progress bar shows 87.
			Assert.Equal(87, ((Transfer)peer.WaitFor(f => f is Transfer)).pb.Value);
			peer.Dial().FileMessage(fi, data.Skip(262140).ToArray());
			// A box titled with the file name appears once the last chunk arrives and the file is
			// checked.
			peer.Press(peer.WaitFor(f => f.Text == fi.Name), "OK");
			Assert.Equal(data, File.ReadAllBytes(saved));
			Assert.False((bool)peer.OnUI(() => Application.OpenForms.OfType<Transfer>().Any()));
		}

		/* The test takes the file as the peer, keeping its bytes */
		class Receiver : RealProxy
		{
			public MemoryStream Data = new MemoryStream();

			public Receiver() : base(typeof(CallEndpoint)) { }

			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				// Args[1] is the chunk; offer calls carry null, so only file content is collected.
				byte[] data = (byte[])call.Args[1];
				if (data != null) Data.Write(data, 0, data.Length);
				// A null return with no out arguments lets every call succeed as if the peer
				// accepted.
				return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void SentFileIsReleased()
		{
			string sent = Path.Combine(peer.Dir, "sent.txt");
			File.WriteAllText(sent, "hello");
			peer.Call();
			Receiver receiver = new Receiver();
			// The sender's calls now land in the proxy instead of a remote peer.
			Remote.RemoteCallEndpoint = (CallEndpoint)receiver.GetTransparentProxy();

			Peer.Field<OpenFileDialog>(peer.Form, "of").FileName = sent;
			peer.Form.BeginInvoke((MethodInvoker)Peer.Field<Button>(peer.Form, "bSendFile").PerformClick);
			peer.Press(peer.WaitFor(f => f.Text == "Send File"), "Open");
			// Polls for up to 5 s.
			Assert.True(SpinWait.SpinUntil(() => peer.Status == "Transfer completed", 5000));
			Assert.Equal("hello", Encoding.ASCII.GetString(receiver.Data.ToArray()));
			// Opening for write throws if the sender still holds the file open.
			File.Open(sent, FileMode.Open, FileAccess.Write).Close();
		}

		[Fact]
		public void CancelledFileIsRemoved()
		{
			FileInfo fi = new FileInfo("cancelled.bin", 10, "0123456789abcdef0123456789abcdef");
			string saved = Path.Combine(peer.Dir, "cancelled.bin");
			Offer(fi, saved);
			// 4 of the 10 bytes arrive, then a null chunk cancels, and the partial file must be
			// deleted.
			peer.Dial().FileMessage(fi, new byte[4]);
			peer.Dial().FileMessage(fi, null);
			Assert.False(File.Exists(saved));
		}

		[Fact]
		public void DeclinedFileTellsTheSender()
		{
			FileInfo fi = new FileInfo("declined.bin", 10, "fedcba9876543210fedcba9876543210");
			// Wait wraps the sender's exception in an AggregateException, hence InnerException.
			Exception x = Assert.ThrowsAny<Exception>(() => Offer(fi, null).Wait());
			Assert.Contains("declined", x.InnerException.Message);
		}

		[Fact]
		public void PreferencesKeepTheDialogUntilTheCertificateLoads()
		{
			X509Certificate2 local = Globals.LocalCertificate;
			peer.Form.BeginInvoke((MethodInvoker)delegate { new Preferences().ShowDialog(); });
			Form prefs = peer.WaitFor(f => f is Preferences);
			Assert.Equal(Peer.Data("local.pfx"), peer.OnUI(() => Peer.Field<TextBox>(prefs, "txtCertificate").Text));

			peer.OnUI(() => Peer.Field<TextBox>(prefs, "txtPassword").Text = "wrong");
			// The OK handler shows a modal error on a bad password, so it must not block this
			// thread.
			IAsyncResult ok = peer.Form.BeginInvoke((MethodInvoker)delegate { peer.Press(prefs, "OK"); });
			peer.Press(peer.WaitFor(f => f.Text.EndsWith("Exception")), "OK");
			peer.Form.EndInvoke(ok);
			// A DialogResult of None keeps the dialog open for another try.
			Assert.Equal(DialogResult.None, prefs.DialogResult);
			Assert.Same(local, Globals.LocalCertificate);

			peer.OnUI(() => Peer.Field<TextBox>(prefs, "txtPassword").Text = "test");
			peer.Press(prefs, "OK");
			Assert.Equal(DialogResult.OK, prefs.DialogResult);
			// A new object with the same thumbprint shows the file was loaded again, and the
			// password was saved to the settings.
			Assert.NotSame(local, Globals.LocalCertificate);
			Assert.Equal(local.Thumbprint, Globals.LocalCertificate.Thumbprint);
			Assert.Equal("test", Settings.Default.CertificatePassword);
		}
	}
}
