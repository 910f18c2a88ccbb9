using System;
using System.IO;

namespace SecureTEL
{
	/// <summary>
	/// Describes a file in transfer. It crosses the wire by value; the stream and the form stay
	/// on the local side.
	/// </summary>
	[Serializable]
	public class FileInfo
	{
		public string Name;
		public uint Size;
		public string MD5;

		[NonSerialized]
		public FileStream Stream;
		[NonSerialized]
		public Transfer Form;

		public FileInfo(string name, uint size, string md5)
		{
			Name = name;
			Size = size;
			MD5 = md5;
		}
	}
}
