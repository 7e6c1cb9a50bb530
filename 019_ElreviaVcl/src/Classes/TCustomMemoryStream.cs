/*
 * Provides reading, seeking and saving for stream data held in a byte array. It tracks the used
 * length and the current position separately from the array, whose length may be larger.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.RTLConsts;

namespace Elrevia.Vcl.Classes {

	public abstract partial class TCustomMemoryStream : TStream {
		/// <summary>
		/// Number of bytes in use; FMemory may be longer than this.
		/// </summary>
		internal long FSize;
		internal long FPosition;
		protected internal byte[] FMemory;

		/// <summary>
		/// Copies min(FSize - FPosition, Count) bytes. For example, with size 100, position 90 and
		/// Count 20 it copies 10 bytes and leaves the position at 100. Returns 0 for a negative
		/// position or count, or at or past the end.
		/// </summary>
		public override int Read(ref byte[] Buffer, int Offset, int Count)  //Read
{
			int Result;
			if (FPosition >= 0 && Count >= 0) {
				Result = ((int) (FSize - FPosition));
				if (Result > 0) {
					if (Result > Count) Result = Count;
					System.Array.Copy(FMemory, FPosition, Buffer, Offset, Result);
					FPosition += Result;
					return(Result);
				}
			}
			return(0);
		}

		/// <summary>
		/// The position is not clamped, so it can go below zero or past FSize; Read then returns 0.
		/// </summary>
		public override long Seek(long Offset, TSeekOrigin Origin)  //Seek
{
			switch (Origin) {
				case TSeekOrigin.soBeginning: {
					FPosition = Offset;
					break;
				}

				case TSeekOrigin.soCurrent: {
					FPosition += Offset;
					break;
				}

				case TSeekOrigin.soEnd: {
					FPosition = FSize + Offset;
					break;
				}
			}
			return(FPosition);
		}

		public void SaveToStream(TStream Stream)  //SaveToStream
{
			// Writes the first FSize bytes whatever the current position is.
			if (FSize != 0) Stream.WriteBuffer(FMemory, ((int) FSize));
		}

		public void SaveToFile(string FileName)  //SaveToFile
{
			// Mode 0xFFFF makes TFileStream create or overwrite the file with read-write access.
			TStream Stream = new TFileStream(FileName, 0xFFFF);
			try {
				SaveToStream(Stream);
			}
			finally {Stream.Free();}
		}

		[Browsable(false)] public byte[] Memory {
			get {
				return FMemory;
			}
		}

		static TCustomMemoryStream() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		}

		public TCustomMemoryStream() {
		}
	}
}
