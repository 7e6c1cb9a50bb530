/*
 * Holds one byte-array column value that is either read lazily from an attached row or held
 * locally after a setter call. Reads are cached per row generation: IsNull and GetBytes compare
 * FNullGeneration and FGeneration with FDbxRow.Generation, and they call into the row only when
 * these differ. With no row attached, GetBytes copies out of the buffer recorded by the setters.
 * Setters mark a pending write and notify the row through ValueSet, and SetRowValue later pushes
 * the recorded slice into the row.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using MathUnit = Elrevia.Delphi.Units.System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace ZaldeTix
{
  [TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public class TDBXByteArrayValue : TDBXWritableValue
  {
    /// <summary>
    /// Generation for which the null flag and FByteLength were last fetched from the row. The
    /// constructor sets it to -1, so unless the row's generation is also -1 the first IsNull goes
    /// to the row.
    /// </summary>
    internal int FNullGeneration;
    internal byte[] FBytes;
    internal long FByteLength;
    internal long FOffset;
    internal long FBufferOffset;
    /// <summary>
    /// Overflow stream reader owned by this value and freed on replacement and in Dispose.
    /// </summary>
    internal TDBXStreamReader FOverFlowBytes;
    internal override void SetRowValue()
    {
      FDbxRow.SetDynamicBytes(this, FOffset, FBytes, FBufferOffset, FByteLength);
    }
    internal void SetOverflowBytes([In] TDBXStreamReader OverFlowBytes)
    {
      // The previously held reader is freed before the new one is stored, so the value keeps at
      // most one overflow reader.
      object overflow = FOverFlowBytes;
      SysUtils.FreeAndNil(ref overflow);
      FOverFlowBytes = overflow as TDBXStreamReader;
      FOverFlowBytes = OverFlowBytes;
    }
    internal override TDBXStreamReader GetStreamReader()
    {
      return FOverFlowBytes;
    }
    protected internal TDBXByteArrayValue(TDBXValueType ValueType) : base(ValueType)
    {
      FNullGeneration = -1;
    }
    [TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FBytes = null;
        object overflow = FOverFlowBytes;
        SysUtils.FreeAndNil(ref overflow);
        FOverFlowBytes = overflow as TDBXStreamReader;
        base.Dispose();
        Disposed_ = true;
      }
    }
    public override bool IsNull()
    {
      if (FDbxRow != null)
        if (FNullGeneration != FDbxRow.Generation)
        {
          // The byte length is fetched together with the null flag, so GetValueSize needs no
          // second row call within the same generation.
          FDbxRow.GetByteLength(this, ref FByteLength, ref FIsNull);
          FNullGeneration = FDbxRow.Generation;
          // Only a null result pins FGeneration, which lets GetBytes return the cached length
          // without asking the row again.
          if ((int)FIsNull != 0)
            FGeneration = FNullGeneration;
        }
      return (int)FIsNull != 0;
    }

    public override long GetBytes(long Offset, [In] byte[] Buffer, long BufferOffset, long Length)
    {
      long result;
      if (FDbxRow != null)
      {
        if (FGeneration != FDbxRow.Generation)
        {
          result = 0;
          // The row is asked only if the null state is unknown for this generation, or if it is
          // known non-null and bytes are requested. Example: after IsNull returned false, GetBytes
          // with Length 0 skips the row call and returns 0.
          if (FNullGeneration != FDbxRow.Generation || ((int)FIsNull == 0 && Length > 0))
            FDbxRow.GetBytes(this, Offset, Buffer, BufferOffset, Length, ref result, ref FIsNull);
          FNullGeneration = FDbxRow.Generation;
          // A non-null read leaves FGeneration stale, so each later GetBytes call fetches again
          // with its own offset and length.
          if ((int)FIsNull != 0)
            FGeneration = FNullGeneration;
        }
        else
          result = FByteLength;
      }
      else if (FSetPending)
      {
        // A pending local value copies min(Length, FByteLength) bytes starting at the stored
        // FBufferOffset. Example: FByteLength 10 and Length 4 copy 4 bytes and return 4.
        result = Length;
        if (result > FByteLength)
          result = FByteLength;
        Array.Copy(FBytes, (int)FBufferOffset, Buffer, (int)BufferOffset, (int)result);
      }
      else if (FBytes != null && FByteLength > -1)
      {
        // Copies Length bytes from the start of FBytes but reports the full stored length.
        Array.Copy(FBytes, 0, Buffer, (int)BufferOffset, (int)Length);
        result = FByteLength;
      }
      else
        result = 0;
      return result;
    }
    public override long GetValueSize()
    {
      long result;
      // Null is reported as a size of -1.
      if (IsNull())
        result = -1;
      else
        result = FByteLength;
      return result;
    }
    public override void SetStaticBytes(long Offset, [In] byte[] Buffer, long BufferOffset, long Length)
    {
      FIsNull = (LongBool)0;
      FOffset = Offset;
      MathUnit.Assert("Need a copy method", "C:\\Builds\\TP\\database\\external\\projects\\dbx\\driver\\dbxcommon\\managed\\DBXCommon.pas", 13699);
      FBufferOffset = BufferOffset;
      FByteLength = Length;
      FSetPending = true;
      if (FDbxRow != null)
      {
        // Syncing with the row generation stops a later read from fetching over the value that is
        // about to be written.
        FGeneration = FDbxRow.Generation;
        FDbxRow.ValueSet(this);
      }
    }
    public override void SetDynamicBytes(long Offset, [In] byte[] Buffer, long BufferOffset, long Length)
    {
      FIsNull = (LongBool)0;
      FOffset = Offset;
      FBytes = Buffer;
      FBufferOffset = BufferOffset;
      FByteLength = Length;
      FSetPending = true;
      if (FDbxRow != null)
      {
        FGeneration = FDbxRow.Generation;
        // FNullGeneration is synced too, so IsNull does not refetch and overwrite FByteLength and
        // FIsNull before the row stores the pending bytes.
        FNullGeneration = FGeneration;
        FDbxRow.ValueSet(this);
      }
    }
    static TDBXByteArrayValue()
    {
      // Forces the DBXCommon unit's class initializer to run before this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
  }
}
