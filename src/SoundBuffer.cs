using System;
using System.Collections.Generic;
using System.IO;

namespace SecureTEL
{
	/// <summary>
	/// Captured PCM waiting to be sent, and received frames waiting to be played.
	/// </summary>
	public class SoundBuffer
	{
		/// <summary>
		/// Guards ReadStream. Captured 16-bit PCM is written at the stream's own position, which
		/// the sending worker restores after each read.
		/// </summary>
		public object ReadLock = new object();
		public MemoryStream ReadStream = new MemoryStream();

		/// <summary>
		/// Received frames, as 16-bit PCM bytes, in playing order.
		/// </summary>
		private Queue<byte[]> PlayQueue = new Queue<byte[]>();

		private SoundCard Card = new SoundCard();

		public void StartCapture()
		{
			lock (ReadLock)
				ReadStream.SetLength(0);
			Card.StartRecording(delegate(byte[] frame)
			{
				lock (ReadLock)
					ReadStream.Write(frame, 0, frame.Length);
			});
		}

		public void StopCapture()
		{
			Card.StopRecording();
		}

		public void StartPlayback()
		{
			Card.StartPlaying(delegate
			{
				lock (PlayQueue)
					return PlayQueue.Count > 0 ? PlayQueue.Dequeue() : null;
			});
		}

		public void StopPlayback()
		{
			Card.StopPlaying();
			lock (PlayQueue)
				PlayQueue.Clear();
		}

		/* Queues decoded samples for playback, returns the level in whole frames */
		public int Play(short[] samples)
		{
			lock (PlayQueue)
			{
				for (int i = 0; i + SoundCard.FrameSize <= samples.Length; i += SoundCard.FrameSize)
				{
					byte[] frame = new byte[SoundCard.FrameSize * 2];
					Buffer.BlockCopy(samples, i * 2, frame, 0, frame.Length);
					PlayQueue.Enqueue(frame);
				}
				return PlayQueue.Count;
			}
		}
	}
}
