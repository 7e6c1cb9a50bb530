/*
 * A growable in-memory stream. Write and SetSize enlarge the byte array through SetCapacity and
 * Realloc, which round capacities up to 8192-byte blocks, and LoadFromStream and LoadFromFile fill
 * it from another stream.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.RTLConsts;

namespace Elrevia.Vcl.Classes {
	public partial class TMemoryStream : TCustomMemoryStream {
		internal int GetCapacity()  //GetCapacity
{
			return ((FMemory != null) ? FMemory.Length : 0);
		}

		internal void SetCapacity(int c)  //SetCapacity
{
			FMemory = Realloc(ref c);
		}

		/// <summary>
		/// Rounds a positive capacity that differs from the current size up to a multiple of 8192
		/// (100 becomes 8192, 8193 becomes 16384) and writes it back through the ref parameter. A
		/// new array is made only when the length must change, and it keeps as many old bytes as
		/// fit; a capacity of 0 or less gives an empty array.
		/// </summary>
		protected internal virtual byte[] Realloc(ref int NewCapacity)  //Realloc
{
			byte[] Result;
			if (NewCapacity > 0 && NewCapacity != FSize) NewCapacity = NewCapacity + 8191 & ~8191;
			Result = FMemory;
			if (NewCapacity != ((Result != null) ? Result.Length : 0)) {
				byte[] NewMemory = new byte[(NewCapacity > 0) ? NewCapacity : 0];
				if (NewCapacity > 0 && Result != null) {
					int ACount;
					if ((ACount = Result.Length) > NewCapacity) ACount = NewCapacity;
					if (ACount > 0) System.Array.Copy(Result, NewMemory, ACount);
				}
				Result = NewMemory;
			}
			return Result;
		}

		protected internal int Capacity  //Capacity
{
			get {
				return (GetCapacity());
			}
			set {
				SetCapacity(value);
			}
		}

		public void Clear()  //Clear
{
			SetCapacity(0);
			FSize = 0;
			FPosition = 0;
		}

		public void LoadFromStream(TStream Stream)  //LoadFromStream
{
			// Rewinds the source and reads its whole size into FMemory, after SetSize has made
			// room.
			Stream.Position = 0;
			int ACount = (int) Stream.Size;
			SetSize(ACount);
			if (ACount != 0) Stream.ReadBuffer(FMemory, ACount);
		}

		public void LoadFromFile(string FileName)  //LoadFromFile
{
			// Mode 0x20 opens the file for reading and lets others read it too.
			TStream Stream = new TFileStream(FileName, 0x20);
			try {
				LoadFromStream(Stream);
			}
			finally {Stream.Free();}
		}

		/// <summary>
		/// If the old position lies beyond the new size, it is moved to the new end.
		/// </summary>
		protected internal override void SetSize(long NewSize)  //SetSize
{
			int OldPosition;
			OldPosition = (int) FPosition;
			SetCapacity((int) NewSize);
			FSize = NewSize;
			if (OldPosition > NewSize) Seek(0, TSeekOrigin.soEnd);
		}

		/// <summary>
		/// Example: on an empty stream, writing 10 bytes at position 0 gives Pos 10, grows the
		/// capacity to 8192 and sets both size and position to 10. Writing inside the used range
		/// changes neither the size nor the capacity.
		/// </summary>
		public override int Write(byte[] Buffer, int Offset, int Count)  //Write
{
			int Result;
			int Pos;
			if (FPosition >= 0 && Count >= 0) {
				Pos = ((int) (FPosition + Count));
				if (Pos > 0) {
					if (Pos > FSize) {
						if (Pos > ((Memory != null) ? Memory.Length : 0)) SetCapacity(Pos);
						FSize = Pos;
					}
					System.Array.Copy(Buffer, Offset, Memory, FPosition, Count);
					FPosition = Pos;
					return(Count);
				}
			}
			Result = 0;
			return(Result);
		}

		static TMemoryStream() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		}

		public TMemoryStream() {
		}
	}
}
