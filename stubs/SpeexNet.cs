/*
 * Stand-in for the SpeexNet wrapper library, which no package registry serves. Real Speex
 * narrowband coding by P/Invoke into libspeex.so.1 (Debian's libspeex1).
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SpeexNet
{
	public class SpeexCodec
	{
		private const string Lib = "libspeex.so.1";
		private const int SPEEX_GET_FRAME_SIZE = 3;

		[DllImport(Lib)] static extern IntPtr speex_lib_get_mode(int mode);
		[DllImport(Lib)] static extern IntPtr speex_encoder_init(IntPtr mode);
		[DllImport(Lib)] static extern IntPtr speex_decoder_init(IntPtr mode);
		[DllImport(Lib)] static extern int speex_encoder_ctl(IntPtr state, int request, ref int value);
		[DllImport(Lib)] static extern void speex_bits_init(IntPtr bits);
		[DllImport(Lib)] static extern void speex_bits_reset(IntPtr bits);
		[DllImport(Lib)] static extern void speex_bits_insert_terminator(IntPtr bits);
		[DllImport(Lib)] static extern int speex_bits_write(IntPtr bits, byte[] bytes, int max);
		[DllImport(Lib)] static extern void speex_bits_read_from(IntPtr bits, byte[] bytes, int len);
		[DllImport(Lib)] static extern int speex_encode_int(IntPtr state, short[] samples, IntPtr bits);
		[DllImport(Lib)] static extern int speex_decode_int(IntPtr state, IntPtr bits, short[] samples);

		private IntPtr encoder, decoder, encoderBits, decoderBits;

		/// <summary>
		/// Samples in one frame (160 for narrowband).
		/// </summary>
		public int FrameSize;

		public SpeexCodec()
		{
			IntPtr mode = speex_lib_get_mode(0);
			encoder = speex_encoder_init(mode);
			decoder = speex_decoder_init(mode);
			speex_encoder_ctl(encoder, SPEEX_GET_FRAME_SIZE, ref FrameSize);
			// SpeexBits is smaller than 64 bytes on every platform
			encoderBits = Marshal.AllocHGlobal(64);
			decoderBits = Marshal.AllocHGlobal(64);
			speex_bits_init(encoderBits);
			speex_bits_init(decoderBits);
		}

		/* Encodes count samples, a whole number of frames, into one payload */
		public byte[] Encode(short[] samples, int count)
		{
			lock (this)
			{
				speex_bits_reset(encoderBits);
				short[] frame = new short[FrameSize];
				for (int i = 0; i + FrameSize <= count; i += FrameSize)
				{
					Array.Copy(samples, i, frame, 0, FrameSize);
					speex_encode_int(encoder, frame, encoderBits);
				}
				speex_bits_insert_terminator(encoderBits);
				byte[] data = new byte[count * 2 + 16];
				Array.Resize(ref data, speex_bits_write(encoderBits, data, data.Length));
				return data;
			}
		}

		/* Decodes every frame of the payload */
		public short[] Decode(byte[] data)
		{
			lock (this)
			{
				speex_bits_read_from(decoderBits, data, data.Length);
				List<short> samples = new List<short>();
				short[] frame = new short[FrameSize];
				while (speex_decode_int(decoder, decoderBits, frame) == 0)
					samples.AddRange(frame);
				return samples.ToArray();
			}
		}
	}
}
