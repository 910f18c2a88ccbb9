using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using SecureTEL.Properties;

namespace SecureTEL.Tests
{
	/// <summary>
	/// The program, started as Program.Start joins it, on a UI thread of its own. The tests are
	/// the other peer and reach it over TCP, as that peer's Main would.
	/// </summary>
	public class Peer
	{
		public Main Form;
		public int Port;
		public string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		public X509Certificate2 Caller = new X509Certificate2(Data("caller.pfx"), "test");

		public Peer()
		{
			// The microphone hears a 440 Hz tone
			Directory.CreateDirectory(Dir);
			byte[] tone = new byte[16000 * 3];
			for (int i = 0; i < tone.Length / 2; i++)
				BitConverter.GetBytes((short)(8000 * Math.Sin(i * 2 * Math.PI * 440 / 8000))).CopyTo(tone, i * 2);
			File.WriteAllBytes(Path.Combine(Dir, "mic.raw"), tone);
			Environment.SetEnvironmentVariable("SOUNDCARD_MIC", Path.Combine(Dir, "mic.raw"));
			Environment.SetEnvironmentVariable("SOUNDCARD_SPEAKER", Path.Combine(Dir, "speaker.raw"));

			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Settings.Default.Port = Port;
			Settings.Default.CertificateFile = Data("local.pfx");
			Settings.Default.CertificatePassword = "test";

			ManualResetEvent ready = new ManualResetEvent(false);
			Thread ui = new Thread(delegate()
			{
				Form = Program.Start();
				Form.Shown += delegate { ready.Set(); };
				Application.Run(Form);
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			ready.WaitOne();
		}

		public static string Data(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
		}

		public CallEndpoint Dial()
		{
			return (CallEndpoint)Activator.GetObject(typeof(CallEndpoint), "tcp://127.0.0.1:" + Port + "/CallEndpoint");
		}

		public byte[] Call()
		{
			return Dial().Handshake(Caller.Export(X509ContentType.Cert), Port);
		}

		public string Status
		{
			get { return (string)OnUI(() => Field<ToolStripStatusLabel>(Form, "tsStatus").Text); }
		}

		public object OnUI(Func<object> f)
		{
			return Form.Invoke(f);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		/* Waits for an open window, such as a modal dialog that the program shows */
		public Form WaitFor(Func<Form, bool> match)
		{
			for (int i = 0; i < 100; i++, Thread.Sleep(100))
			{
				Form f = (Form)OnUI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x)));
				if (f != null) return f;
			}
			throw new TimeoutException("No such window");
		}

		/* Presses the button with that text somewhere on the window */
		public void Press(Control c, string text)
		{
			OnUI(() =>
			{
				Button b = Find<Button>(c, x => x.Text.Replace("&", "") == text);
				b.PerformClick();
				return b;
			});
		}

		public static T Find<T>(Control c, Func<T, bool> match) where T : Control
		{
			if (c is T && match((T)c)) return (T)c;
			return c.Controls.Cast<Control>().Select(x => Find(x, match)).FirstOrDefault(x => x != null);
		}
	}
}
