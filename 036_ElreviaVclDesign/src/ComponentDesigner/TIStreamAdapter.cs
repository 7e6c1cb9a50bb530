/*
 * Presents a COM UCOMIStream as a TStream: reads, writes, seeks and resizes go straight to the
 * wrapped stream. For each call that reports a count or position through a pointer, the adapter
 * allocates a small unmanaged block, zeroes it and lets the COM stream fill it. It then reads the
 * value back and frees the block in a finally.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
	public class TIStreamAdapter : TStream
	{
		internal System.Runtime.InteropServices.UCOMIStream stream;

		public override int Read(ref byte[] Buffer, int Offset, int Count)
		{
			System.IntPtr BytesRead = Marshal.AllocHGlobal(sizeof(int));
			try
			{
				// Zeroing first means 0 is returned if the stream leaves the count unwritten.
				Marshal.WriteInt32(BytesRead, 0);
				stream.Read(Buffer, Count, BytesRead);
				return Marshal.ReadInt32(BytesRead);
			}
			finally
			{
				Marshal.FreeHGlobal(BytesRead);
			}
		}

		public override int Write([In] byte[] Buffer, int Offset, int Count)
		{
			System.IntPtr BytesWritten = Marshal.AllocHGlobal(sizeof(int));
			try
			{
				Marshal.WriteInt32(BytesWritten, 0);
				stream.Write(Buffer, Count, BytesWritten);
				return Marshal.ReadInt32(BytesWritten);
			}
			finally
			{
				Marshal.FreeHGlobal(BytesWritten);
			}
		}

		public override long Seek([In] long Offset, TSeekOrigin Origin)
		{
			System.IntPtr NewPos = Marshal.AllocHGlobal(sizeof(long));
			try
			{
				Marshal.WriteInt64(NewPos, 0);
				// The ordinal of Origin indexes Unit.indexValues to get the origin value passed to
				// the COM seek.
				stream.Seek(Offset, Unit.indexValues[((int)Origin)], NewPos);
				return Marshal.ReadInt64(NewPos);
			}
			finally
			{
				Marshal.FreeHGlobal(NewPos);
			}
		}

		protected override void SetSize(long NewSize)
		{
			stream.SetSize(NewSize);
		}

		public TIStreamAdapter([In] System.Runtime.InteropServices.UCOMIStream Stream)
		{
			stream = Stream;
		}
	}
}
