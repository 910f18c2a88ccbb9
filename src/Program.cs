/*
 * Starts the program: it builds the main form, loads the local certificate from the saved
 * settings, opens a TCP remoting channel on the saved port and publishes one CallEndpoint under
 * the name CallEndpoint. A sink placed after the binary formatter records, per thread, the IP
 * address of each incoming request, which Handshake uses to call the caller back. Start returns
 * the form for Application.Run, or for a harness to run on a thread of its own.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using SecureTEL.Properties;

namespace SecureTEL
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(Start());
		}

		/* Creates the form, loads the local certificate and publishes the call endpoint */
		public static Main Start()
		{
			Main main = new Main();
			// A bad file or password is reported but does not stop start-up; LocalCertificate
			// stays null and handshakes are refused until Preferences loads one.
			try
			{
				Globals.LocalCertificate = Certs.Load(Settings.Default.CertificateFile, Settings.Default.CertificatePassword);
			}
			catch (Exception x)
			{
				MessageBox.Show(x.Message, x.GetType().Name,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			/* Listen on the configured port, the caller's address is kept for Handshake */
			IDictionary props = new Hashtable();
			props["port"] = Settings.Default.Port;
			BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
			// Set before the channel is built, because the channel builds its sink chain from this
			// provider when it is created, and CreateSink follows Next.
			formatter.Next = new CallerAddressSink();
			ChannelServices.RegisterChannel(new TcpChannel(props, null, formatter), false);

			Remote.LocalCallEndpoint = new CallEndpoint(main);
			RemotingServices.Marshal(Remote.LocalCallEndpoint, "CallEndpoint");
			main.tsPort.Text = Settings.Default.Port.ToString();
			return main;
		}
	}

	/// <summary>
	/// Server sink after the formatter: keeps the caller's address for the call that runs next
	/// on the same thread.
	/// </summary>
	class CallerAddressSink : IServerChannelSinkProvider, IServerChannelSink
	{
		[ThreadStatic]
		public static IPAddress Address;

		private IServerChannelSink next;

		public IServerChannelSinkProvider Next { get; set; }

		public IServerChannelSink NextChannelSink { get { return next; } }

		public IDictionary Properties { get { return null; } }

		public void GetChannelData(IChannelDataStore channelData) { }

		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			CallerAddressSink sink = new CallerAddressSink();
			// Each channel gets its own sink, wrapping whatever sink the next provider builds for
			// that channel.
			sink.next = Next.CreateSink(channel);
			return sink;
		}

		public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream,
			out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			Address = (IPAddress)requestHeaders[CommonTransportKeys.IPAddress];
			return next.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
		}

		public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream) { }

		public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers) { return null; }
	}
}
