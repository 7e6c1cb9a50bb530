/*
 * Produces a form's data as a byte array, from either a file or a CLR stream. A first byte of 255
 * makes the content be copied unchanged. Any other first byte makes the content be passed through
 * ObjectTextToResource, and the bytes of that conversion are returned.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.DfmConvert")]
	public class TConvert
	{
		public static byte[] GetBytes(string FileName)
		{
			// The stream is freed in the finally block, even when reading or conversion throws.
			TStream fileStream = new TFileStream(FileName, 32);
			TStream resourceStream;
			byte[] bytes = new byte[0];
			byte file_sig = 0;
			try
			{
				string text;
				string extension = global::System.IO.Path.GetExtension(FileName);
				text = extension;
				// Any extension other than .DFM or .NFM yields an empty array without reading.
				if (SysUtils.AnsiCompareFileName(text, ".DFM") == 0 || SysUtils.AnsiCompareFileName(text, ".NFM") == 0)
				{
					// An empty file fails the one-byte read and goes to text conversion.
					if (fileStream.Read(ref file_sig, 1) == 1 && file_sig == 255)
					{
						fileStream.Position = 0L;
						bytes = new byte[fileStream.Size];
						fileStream.ReadBuffer(bytes, (bytes != null) ? bytes.Length : 0);
					}
					else
					{
						fileStream.Position = 0L;
						resourceStream = new TMemoryStream();
						Classes.ObjectTextToResource(fileStream, resourceStream);
						resourceStream.Position = 0L;
						bytes = new byte[resourceStream.Size];
						resourceStream.ReadBuffer(bytes, (bytes != null) ? bytes.Length : 0);
					}
				}
				else
				{
					bytes = new byte[0];
				}
			}
			finally
			{
				fileStream.Free();
			}
			return bytes;
		}

		/// <summary>
		/// Checks no extension, and leaves AStream open. Resetting Position requires a seekable
		/// stream.
		/// </summary>
		public static byte[] GetBytes(global::System.IO.Stream AStream)
		{
			TStream resourceStream;
			int _byte = AStream.ReadByte();
			byte[] bytes = new byte[0];
			// When the stream is empty, ReadByte returns -1, which also leads to text conversion.
			if (_byte != -1 && _byte == 255)
			{
				AStream.Position = 0L;
				bytes = new byte[AStream.Length];
				AStream.Read(bytes, 0, (bytes != null) ? bytes.Length : 0);
			}
			else
			{
				AStream.Position = 0L;
				resourceStream = new TMemoryStream();
				Classes.ObjectTextToResource(new TCLRStreamWrapper(AStream), resourceStream);
				resourceStream.Position = 0L;
				bytes = new byte[resourceStream.Size];
				resourceStream.ReadBuffer(bytes, (bytes != null) ? bytes.Length : 0);
			}
			return bytes;
		}
	}
}
