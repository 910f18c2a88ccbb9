/*
 * Stand-in for the sound card (a device, not rebuilt here). It keeps a card's pace, one 20 ms
 * frame of 160 samples (8 kHz, mono, 16-bit little-endian) at a time. The microphone reads raw
 * PCM from the file named by SOUNDCARD_MIC (silence when unset or at its end); the speaker
 * appends each frame it plays to the file named by SOUNDCARD_SPEAKER (nothing when unset).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SecureTEL
{
	public class SoundCard
	{
		public const int FrameSize = 160;

		private ManualResetEvent Recording, Playing;

		public void StartRecording(Action<byte[]> captured)
		{
			Stream mic = Open("SOUNDCARD_MIC", FileMode.Open);
			Recording = Run(mic, delegate
			{
				byte[] frame = new byte[FrameSize * 2];
				mic.Read(frame, 0, frame.Length);
				captured(frame);
			});
		}

		public void StopRecording()
		{
			if (Recording != null) Recording.Set();
		}

		/* next gives the frame to play, or null when there is none */
		public void StartPlaying(Func<byte[]> next)
		{
			Stream speaker = Open("SOUNDCARD_SPEAKER", FileMode.Append);
			Playing = Run(speaker, delegate
			{
				byte[] frame = next();
				if (frame == null) return;
				speaker.Write(frame, 0, frame.Length);
				speaker.Flush();
			});
		}

		public void StopPlaying()
		{
			if (Playing != null) Playing.Set();
		}

		private static Stream Open(string variable, FileMode mode)
		{
			string name = Environment.GetEnvironmentVariable(variable);
			return string.IsNullOrEmpty(name) ? Stream.Null : new FileStream(name, mode);
		}

		/* Calls frame every 20 ms until the returned event is set */
		private static ManualResetEvent Run(Stream file, Action frame)
		{
			ManualResetEvent stop = new ManualResetEvent(false);
			Thread t = new Thread(delegate()
			{
				Stopwatch clock = Stopwatch.StartNew();
				for (long n = 1; !stop.WaitOne((int)Math.Max(0, n * 20 - clock.ElapsedMilliseconds)); n++)
					frame();
				file.Close();
			});
			t.IsBackground = true;
			t.Start();
			return stop;
		}
	}
}
