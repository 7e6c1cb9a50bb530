using System;
using System.IO;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// A TStream seen as a System.IO.Stream, for the .NET readers and writers (the XML DOM loads
	/// and saves through it). A TCLRStreamWrapper hands back the stream it wraps.
	/// </summary>
	public class TStreamToCLRStream : Stream {
		private readonly TStream FStream;

		public TStreamToCLRStream(TStream AStream) {
			FStream = AStream;
		}

		public static Stream GetStream(TStream AStream) {
			TCLRStreamWrapper Wrapper = AStream as TCLRStreamWrapper;
			return Wrapper != null ? Wrapper.FHandle : new TStreamToCLRStream(AStream);
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { return FStream.Size; } }

		public override long Position {
			get { return FStream.Position; }
			set { FStream.Position = value; }
		}

		public override int Read(byte[] buffer, int offset, int count) {
			return FStream.Read(ref buffer, offset, count);
		}

		public override void Write(byte[] buffer, int offset, int count) {
			if (FStream.Write(buffer, offset, count) != count)
				throw new IOException();
		}

		public override long Seek(long offset, SeekOrigin origin) {
			return FStream.Seek(offset, (TSeekOrigin) origin);
		}

		public override void SetLength(long value) {
			FStream.Size = value;
		}

		public override void Flush() {
		}
	}
}
