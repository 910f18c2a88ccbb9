/*
 * Runs a peer-to-peer call window. The Call button builds a remoting proxy to a CallEndpoint from
 * the host box and swaps certificates through Handshake, then Pickup turns on chat, file sending,
 * certificate view and the mic switch. Typed text is sent to the peer and echoed into the chat
 * browser as HTML. Each file goes out in chunks from its own BackgroundWorker, which Transfers
 * maps to its FileInfo so the progress and completion handlers can find its stream and window.
 * While the mic is on, bwSound encodes captured PCM and sends it, and the peer's reply becomes
 * Globals.BufferLevel, which a one-second timer shows.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using SpeexNet;
using SecureTEL.Properties;

namespace SecureTEL
{
	public partial class Main : Form
	{
		/// <summary>
		/// Maps each file-sending worker to its FileInfo. bSendFile_Click adds the entry before the
		/// worker starts, and bwSendFile_RunWorkerCompleted removes it.
		/// </summary>
		private Dictionary<BackgroundWorker, FileInfo> Transfers = new Dictionary<BackgroundWorker, FileInfo>();

		public Main()
		{
			InitializeComponent();

            /* Recent connections list */
            if (Settings.Default.RecentPeers == null)
                Settings.Default.RecentPeers = new AutoCompleteStringCollection();
            // Binds the host box's suggestions to the saved collection, so hosts added after a
            // successful handshake appear as autocomplete entries.
            txtHost.AutoCompleteCustomSource = Settings.Default.RecentPeers;
		}

        private void bCall_Click(object sender, EventArgs e)
        {
            // Mono's RadioButton flips Checked before Click even with AutoCheck off: undo that.
            if (sender == bCall && Type.GetType("Mono.Runtime") != null)
                bCall.Checked = !bCall.Checked;

            try
            {
                // With AutoCheck off, Checked changes only through code such as Pickup and Hangup,
                // so unchecked means no call is up and the click starts one.
                if (!bCall.Checked)
                {
                    if (Globals.LocalCertificate == null)
                    {
                        MessageBox.Show("Unable to set up a call: No local certificate selected", "Error");
                        return;
                    }

                    SetStatus("Setting up secure connection...");

                    Remote.RemoteCallEndpoint = (CallEndpoint)Activator.GetObject(
                        typeof(CallEndpoint),
                        string.Format("tcp://{0}/CallEndpoint", txtHost.Text));

                    // Sends our certificate without its private key, plus the port shown in
                    // tsPort, and wraps the bytes the peer returns as its certificate. A
                    // non-numeric tsPort throws FormatException, which is caught below.
                    Globals.RemoteCertificate = new X509Certificate2(
                        Remote.RemoteCallEndpoint.Handshake(
                            Certs.StripPrivateInfo(
                                Globals.LocalCertificate).Export(X509ContentType.Cert),
                            int.Parse(tsPort.Text)));

                    /* Save the recent list */
                    Settings.Default.RecentPeers.Add(txtHost.Text);
                    // The host is saved only after the handshake returned, so hosts that fail are
                    // not added to the recent list.
                    Settings.Default.Save();

                    // Pickup and leave off/mute mic
                    Pickup();
                }
                else
                {
                    // The remote side is hung up first, then the local one, even when the remote
                    // cannot be reached.
                    try
                    {
                        Remote.RemoteCallEndpoint.Hangup();
                    }
                    finally
                    {
                        Remote.LocalCallEndpoint.Hangup();
                    }
                }
            }
            catch (Exception x)
            {
                // A setup failure never reaches Pickup, so the chat, file and mic controls stay
                // disabled.
                MessageBox.Show(x.Message, x.GetType().Name,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetStatus("An error has occured");
            }
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Preferences prefs = new Preferences();
            prefs.ShowDialog(this);
        }

		private void bViewCert_Click(object sender, EventArgs e)
		{
			// Globals.RemoteCertificate is set by the handshake before Pickup enables this button.
			X509Certificate2UI.DisplayCertificate(Globals.RemoteCertificate);
		}

		private void txtSay_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					TextMessage(txtSay.Text, false);
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message, x.GetType().Name,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// The box is cleared even when sending threw, so a failed message has to be typed
				// again.
				txtSay.Clear();
			}
		}

        private void txtHost_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                bCall_Click(sender, null);
        }

		#region "File Transfers"

        private void bwSendFile_DoWork(object sender, DoWorkEventArgs e)
        {
            FileInfo fi = (FileInfo)e.Argument;
            BackgroundWorker bg = (BackgroundWorker)sender;
            try
            {
                // Chunks hold 262140 bytes (256 KiB minus 4).
                byte[] b = new byte[1024 * 256 - 4];

                /* Send each chunk */
                while (fi.Stream.Position < fi.Stream.Length)
                {
                    // Takes a full buffer or whatever is left. A 600000-byte file goes as 262140,
                    // 262140, then 75720 bytes.
                    long remaining = fi.Stream.Length - fi.Stream.Position >= b.Length ? b.Length : fi.Stream.Length - fi.Stream.Position;

                    fi.Stream.Read(b, 0, (int)remaining);

                    if (remaining < b.Length)
                    {
                        // The last, shorter chunk is copied into an array of exact size, so the
                        // stale tail of the buffer is not sent.
                        byte[] _b = new byte[remaining];
                        Array.Copy(b, 0, _b, 0, remaining);
                        Remote.RemoteCallEndpoint.FileMessage(fi, _b);
                    }
                    else
                        Remote.RemoteCallEndpoint.FileMessage(fi, b);

                    // Percent sent so far. After two chunks of a 600000-byte file,
                    // 524280*100/600000 gives 87.
                    bg.ReportProgress((int)(fi.Stream.Position * 100 / fi.Stream.Length));

                    if (bg.CancellationPending)
                    {
                        e.Cancel = true;
                        fi.Stream.Close();
                        // On cancel the stream is closed and the FileInfo goes out again with a
                        // null payload, the same shape of message that announced the transfer.
                        Remote.RemoteCallEndpoint.FileMessage(fi, null);
                        return;
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, x.GetType().Name,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private void bwSendFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker bg = (BackgroundWorker)sender;
            // ProgressChanged is raised on the UI thread that started the worker, so the progress
            // bar can be set directly.
            Transfers[bg].Form.pb.Value = e.ProgressPercentage;
        }

        private void bwSendFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BackgroundWorker bg = (BackgroundWorker)sender;
            // Runs for completed, cancelled and failed transfers alike: it closes the file and its
            // window and drops the mapping.
            Transfers[bg].Stream.Close();
            Transfers[bg].Form.Close();
            Transfers.Remove(bg);
            // A failed or cancelled transfer ends with Cancelled set
            SetStatus(e.Cancelled ? "Transfer aborted" : "Transfer completed");
        }

		/* Here we use a background worker to send a file to the other party so as the main thread is not
		 * blocked during that operation */
        private void bSendFile_Click(object sender, EventArgs e)
        {
			if (of.ShowDialog() == DialogResult.Cancel) return;

			FileStream fs = null;
			try
			{
				/* Set up the background worker */
				BackgroundWorker bg = new BackgroundWorker();
				bg.WorkerReportsProgress = true;
				bg.WorkerSupportsCancellation = true;
				bg.DoWork += new DoWorkEventHandler(bwSendFile_DoWork);
				bg.ProgressChanged += new ProgressChangedEventHandler(bwSendFile_ProgressChanged);
				bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwSendFile_RunWorkerCompleted);

				/* Open the selected file */
				fs = new FileStream(of.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);

				// An empty file is dropped without telling the peer anything.
				if (fs.Length == 0) { fs.Close(); return; }

				/* Get a filesystem stream and MD5 it */
				FileInfo fi = new FileInfo(System.IO.Path.GetFileName(of.FileName), (uint)fs.Length, Globals.GetStreamMD5(fs));

				/* Send the FileInfo and ask to receive the file */
				Remote.RemoteCallEndpoint.FileMessage(fi, null);

				/* FileInfo object informs remote of the transfer, now we send the file */
				fs.Position = 0;
				fi.Stream = fs;

				Transfer t = new Transfer(fi.Name, fi.Size, fi.MD5);
				fi.Form = t;
				t.Worker = bg;
				t.ModeTransfer(100);
				t.Show();
				// Keep the mapping for future use in event handlers
				Transfers.Add(bg, fi);
				// The mapping is added before the worker starts, so ProgressChanged and
				// RunWorkerCompleted always find their entry.
				bg.RunWorkerAsync(fi);
			}
			catch (Exception x)
			{
				// Before the worker starts, this path closes the file on any error. After
				// RunWorkerAsync, the completion handler closes it.
				if (fs != null) fs.Close();
				MessageBox.Show(x.Message, x.GetType().Name,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

		#endregion

		#region "Method Helpers"

		private void SetStatus(string text)
		{
			tsStatus.Text = text;
			// Update repaints the strip at once, so a message like "Setting up secure
			// connection..." shows before the UI thread blocks on the handshake.
			status.Update();
		}

		public void Pickup()
		{
			// Marks the call as active, enables the call controls with the mic left off, and
			// starts playing incoming audio.
			bCall.Checked = true;
			rbMicSwitch.Enabled = true;
			bViewCert.Enabled = true;
			bSendFile.Enabled = true;
			txtSay.Enabled = true;
            txtSay.Focus();
			SetStatus("Call in progress");
			Globals.SndBuf.StartPlayback();
		}

		public void Hangup()
		{
			bCall.Checked = false;
			// If the mic was on, unchecking it raises CheckedChanged, which cancels bwSound and
			// stops capture before the controls are disabled.
			rbMicSwitch.Checked = false;
			bViewCert.Enabled = false;
			bSendFile.Enabled = false;
			txtSay.Enabled = false;
			rbMicSwitch.Enabled = false;
			SetStatus("Hangup");
			Globals.SndBuf.StopPlayback();
		}

		/// <summary>
		/// When remote is false, the text is sent to the peer first, so if sending throws nothing
		/// is shown locally. When true, it is only displayed.
		/// </summary>
		public void TextMessage(string Message, bool remote)
		{
			// Reflect from Remote?
			if (!remote)
				Remote.RemoteCallEndpoint.TextMessage(Message);
	
			// Format based on who the messages as from
			char fmt;
			if (remote) fmt = 'b';
			else fmt = 'i';

			// Own lines are italic and the peer's are bold, and the text is HTML-encoded. "a & b"
			// from the peer becomes "<time>, They:<br>&nbsp;<b>a &amp; b</b><br>".
			string line = string.Format(
                    "{3}, {4}:<br>&nbsp;<{0}>{1}</{2}><br>",
                    fmt, System.Net.WebUtility.HtmlEncode(Message), fmt,
                    DateTime.Now.ToLongTimeString(),
                    remote ? "They" : "We"
                );

			// Preload empty HTML if none exists yet. It loads later, so the first message goes in
			// with it; later ones are appended at the end.
			if (null == wbChat.Document)
				wbChat.DocumentText = "<html><head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></head><body>" + line;
			else
				wbChat.Document.Write(line);
		}

		#endregion

		#region "Audio Work"

		private void rbMicSwitch_CheckedChanged(object sender, EventArgs e)
		{
			if (rbMicSwitch.Checked)
			{
				Globals.SndBuf.StartCapture();
				bwSound.RunWorkerAsync();
			}
			else
			{
				bwSound.CancelAsync();
				Globals.SndBuf.StopCapture();
			}
		}

		private void bwSound_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker bg = (BackgroundWorker)sender;

            long ReadStreamPosition = 0,
                 ReadStreamRealPosition = 0;

			/* Number of samples per chunk */
			int Prefetch = Globals.Codec.FrameSize * (Settings.Default.Prefetch - Globals.BufferLevel);
			short[] tmp_audio_data = null;

			MemoryStream ms = new MemoryStream();

			while (!bg.CancellationPending)
			{
                // Get single chunk from the accumulated PCM data
				lock (Globals.SndBuf.ReadLock)
				{
					// Waits until Prefetch 16-bit samples are buffered past this loop's offset,
					// which is 1920 bytes for 960 samples.
					if (Globals.SndBuf.ReadStream.Length - ReadStreamPosition >= Prefetch * 2)
					{
						BinaryReader reader = new BinaryReader(Globals.SndBuf.ReadStream);
						// ReadStreamPosition is this loop's own read offset. The stream's real
						// position is saved and restored so the stream is left where it was before
						// this read.
						ReadStreamRealPosition = reader.BaseStream.Position; // Save current realpos
						reader.BaseStream.Position = ReadStreamPosition;
						tmp_audio_data = new short[Prefetch];

						for (int i = 0; i < tmp_audio_data.Length; i++)
							tmp_audio_data[i] = reader.ReadInt16();

						ReadStreamPosition = reader.BaseStream.Position;

						// Once everything buffered has been consumed, the stream is truncated and
						// both offsets go back to 0, so the buffer does not keep growing.
						if (reader.BaseStream.Position == reader.BaseStream.Length)
						{
							ReadStreamPosition = 0;
                            ReadStreamRealPosition = 0;
							reader.BaseStream.SetLength(0);
						}

                        // restore real position
					    reader.BaseStream.Position = ReadStreamRealPosition;
                    }
				}

			    // Send the encoded chunk, remote replies with its buffer level
			    if (null != tmp_audio_data)
			    {
                    byte[] payload = Globals.Codec.Encode(tmp_audio_data, tmp_audio_data.Length);
					ms.Write(payload, 0, payload.Length); payload = null;
					tmp_audio_data = null;
					try
					{
						// ms is cleared only after a successful send. If the endpoint is null
						// during hangup, the encoded audio stays in ms and goes out ahead of the
						// next chunk. Any other exception ends the worker.
						Globals.BufferLevel = Remote.RemoteCallEndpoint.VoiceMessage(ms.ToArray()); 
						ms.SetLength(0);
					}
					catch (NullReferenceException)
					{
						// Ignore, Remote.RemoteCallEndpoint may not be accessible (mid-hangup)
					}
				}
            }
        }

		#endregion

		private void tmrBufLevel_Tick(object sender, EventArgs e)
		{
			// Shows the last buffer level the peer reported, once a second. The bar keeps its
			// default range of 0 to 100.
			tsProgress.ProgressBar.Value = Globals.BufferLevel;
		}

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ShowDialog();
        }

		private void quitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
