/*
 * Reads in sequence from a window of a caller's byte array, starting at Offset and spanning Count
 * bytes, with a position that only moves forward. The array is stored by reference, not copied, so
 * later changes by the caller show through.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace ZaldeTix {


[TUnitName("ZaldeTix.DBXCommon")]public class TDBXByteStreamReader : TDBXStreamReader, System.IDisposable
{
	
	public byte[] FBytes;
	
	public int FOffset;
	
	public int FCount;
	
	public int FPosition;
	
	public bool FEOS;
	
	protected internal bool Disposed_;
	
	#region Constructors

	public TDBXByteStreamReader(byte[] Bytes, int Offset, int Count) {
		FBytes = Bytes;
		FOffset = Offset;
		FCount = Count;
		FPosition = 0;
	}

	#endregion
	
	[TIdentifier("Destroy")]public virtual void Dispose()
	{
		if (!Disposed_)
		{
			FBytes = null;
			Disposed_ = true;
		}
	}
	
	public override int Read([In]byte[] Buffer, [In]int Offset, [In]int Count)
	{
		// Copies at most the bytes left in the window. With FCount 10 and FPosition 8, a request
		// for 5 copies 2 and moves to position 10, after which Eos is true and further reads
		// return 0.
		int result = Count;
		int i = FCount-FPosition;
		if (result>i)
		{
			result = i;
		}
		{
			byte[] dst = Buffer;
			int dstIndex = Offset;
			byte[] src = FBytes;
			int srcIndex = FOffset + FPosition;
			Array.Copy(src, srcIndex, dst, dstIndex, result);
		}
		FPosition += result;
		return result;
	}
	
	public override bool Eos()
	{
		bool result = (FCount==FPosition);
		return result;
	}
	
	public override long Size()
	{
		long result = (long)(FCount);
		return result;
	}
	
	public override void Close()
	{
	}

	static TDBXByteStreamReader()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
	}


}


}
