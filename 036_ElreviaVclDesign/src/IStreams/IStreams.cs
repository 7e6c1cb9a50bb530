/*
 * Stream adapters linking VCL TStream, CLR Stream and COM IStream. TIStreamAdapter wraps a TStream
 * and keeps a file-date modify time, set at creation and refreshed after each Write, which can be
 * read and set through IOTAStreamModifyTime. TIMemoryStream is that adapter over a memory stream.
 * TVirtualStream wraps a CLR Stream and passes modify-time calls on when the wrapped stream
 * supports IOTAStreamModifyTime. TComIStreamAdapter goes the other way: it presents a UCOMIStream
 * as a TStream by forwarding Read, Write, Seek and SetSize to it.
 */
namespace Elrevia.Vcl.Design.IStreams
{
  using Elrevia.Delphi;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.SysUtils;
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.IO;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  
  public class TIStreamAdapter : TStreamAdapter, IOTAStreamModifyTime
  {
    /// <summary>
    /// Modify time in the packed integer form returned by DateTimeToFileDate, not a TDateTime.
    /// </summary>
    protected internal int FModifyTime;
    
    static TIStreamAdapter()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    /// <summary>
    /// Ownership defaults to soReference. The stamp taken here means a new adapter reports its
    /// creation time until the first write.
    /// </summary>
    public TIStreamAdapter(TStream Stream, [DefaultParameterValue(Elrevia.Vcl.Classes.TStreamOwnership.soReference)] TStreamOwnership Ownership) : 
        base(Stream, Ownership)
    {
      FModifyTime = Elrevia.Vcl.Units.SysUtils.DateTimeToFileDate(Elrevia.Vcl.Units.SysUtils.Now());
    }
    
    public override void Write(byte[] pv, int cb, IntPtr pcbWritten)
    {
      base.Write(pv, cb, pcbWritten);
      // Restamped after the base write returns, so the value tracks the most recent write.
      FModifyTime = Elrevia.Vcl.Units.SysUtils.DateTimeToFileDate(Elrevia.Vcl.Units.SysUtils.Now());
    }
    
    public virtual int GetModifyTime()
    {
      return this.FModifyTime;
    }
    
    /// <summary>
    /// Sets the stamp directly. The next Write replaces it with the current time.
    /// </summary>
    public virtual void SetModifyTime(int Value) 
    {
      FModifyTime = Value;
    }
  }
  
  public class TIMemoryStream : TIStreamAdapter
  {
    /// <summary>
    /// The as cast yields null when the wrapped stream is a TStream of some other type.
    /// </summary>
    internal TMemoryStream GetMemoryStream()
    {
      return ((object)base.Stream) as TMemoryStream;
    }
    
    /// <summary>With no stream given it keeps a memory stream of its own.</summary>
    public TIMemoryStream(TStream Stream, [DefaultParameterValue(Elrevia.Vcl.Classes.TStreamOwnership.soReference)] TStreamOwnership Ownership) :
        base(Stream ?? new TMemoryStream(), Ownership)
    {
    }
    
    [Browsable(false)]
    public TMemoryStream MemoryStream
    {
      get
      {
        return GetMemoryStream();
      }
    }
    
    static TIMemoryStream()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  public class TIDEStreamWrapper : TCLRStreamWrapper
  {
    static TIDEStreamWrapper()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    public TIDEStreamWrapper(Stream AHandle) : 
        base(AHandle)
    {
    }
  }
  
  public class TVirtualStream : TIDEStreamWrapper
  {
    internal IOTAStreamModifyTime FModifyTimeIntf;
    
    static TVirtualStream()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    /// <summary>
    /// Asks the wrapped stream for IOTAStreamModifyTime through Supports. When Supports returns
    /// false, the field is set to null whatever IID holds.
    /// </summary>
    public TVirtualStream(Stream AStream) : 
        base(AStream)
    {
      object IID;
      bool b;
      Stream a = AStream;
      b = Elrevia.Vcl.Units.SysUtils.Supports((object)a, typeof(IOTAStreamModifyTime).TypeHandle, out IID);
      FModifyTimeIntf = IID as IOTAStreamModifyTime;
      if (!b) 
        FModifyTimeIntf = null;
    }
    
    /// <summary>
    /// Returns 0 when the wrapped stream lacks the interface. SetModifyTime likewise does nothing
    /// in that case.
    /// </summary>
    public int GetModifyTime()
    {
      if (FModifyTimeIntf != null)
        return FModifyTimeIntf.GetModifyTime();
      else
        return 0;
    }
    
    public void SetModifyTime(int Time) 
    {
      if (FModifyTimeIntf != null)
        FModifyTimeIntf.SetModifyTime(Time);
    }
  }
  
  public class TComIStreamAdapter : TStream, IDisposable
  {
    /// <summary>
    /// The COM stream that every override forwards to. Dispose sets it to null, so the adapter must
    /// not be read, written, seeked or resized after Dispose.
    /// </summary>
    internal UCOMIStream FStreamHandle;
    
    protected internal bool Disposed_;
    
    protected override void SetSize(long NewSize) 
    {
      FStreamHandle.SetSize(NewSize);
    }
    
    static TComIStreamAdapter()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    public TComIStreamAdapter([In] UCOMIStream AStream) : 
        base()
    {
      FStreamHandle = AStream;
    }
    
    public virtual void Dispose()
    {
      if (!Disposed_) {
        FStreamHandle = null;
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// The COM Read reports its byte count through a pointer, so a boxed int is pinned and its
    /// address is passed in. Unboxing the same box afterwards gives the count the call wrote. The
    /// finally block releases the pin even when Read throws.
    /// </summary>
    public override int Read(ref byte[] Buffer, int Offset, int Count)
    {
      int cbRead = 0;
      object TMemHandle = ((object)cbRead);
      byte[] BufferPtr = default(byte[]);
      GCHandle TObjHandle = GCHandle.Alloc(TMemHandle, GCHandleType.Pinned);
      try {
        IntPtr TObjPtr = TObjHandle.AddrOfPinnedObject();
        // COM Read fills from the start of the array it receives. For a nonzero Offset, the data
        // is read into a temporary array of Count bytes first. With Offset 10 and Count 4, up to 4
        // bytes land there, and cbRead of them are copied into Buffer from index 10 onward.
        if (Offset != 0) {
          byte[] A = BufferPtr;
          int Count1 = Count;
          // A negative Count produces an empty temporary array instead of an allocation error.
          if (Count < 0)
            Count1 = 0;
          byte[] TTmpDyn = new byte[Count1];
          byte[] B = TTmpDyn;
          if (Count > 0 && A != null) {
            int L_ = A.Length;
            if (L_ > Count)
              L_ = Count;
            if (L_ > 0)
              Array.Copy(A, B, L_);
          }
          BufferPtr = TTmpDyn;
          FStreamHandle.Read(BufferPtr, Count, TObjPtr);
          cbRead = ((int)(TMemHandle));
          Array.Copy(BufferPtr, 0, Buffer, Offset, cbRead);
        }
        else {
          FStreamHandle.Read(Buffer, Count, TObjPtr);
          cbRead = ((int)(TMemHandle));
        }
      } finally {
        if (TObjHandle.IsAllocated)
          TObjHandle.Free();
      }
      return cbRead;
    }
    
    /// <summary>
    /// Origin is passed as its integer value. The new position comes back through a pinned boxed
    /// long, the same way Read gets its count.
    /// </summary>
    public override long Seek([In] long Offset, TSeekOrigin Origin)
    {
      object TMemHandle;
      long TmpUInt64 = 0;
      TMemHandle = ((object)TmpUInt64);
      IntPtr TObjPtr;
      GCHandle TObjHandle = GCHandle.Alloc(TMemHandle, GCHandleType.Pinned);
      try {
        TObjPtr = TObjHandle.AddrOfPinnedObject();
        FStreamHandle.Seek(Offset, ((int)(Origin)), TObjPtr);
        TmpUInt64 = ((long)(TMemHandle));
      } finally {
        if (TObjHandle.IsAllocated)
          TObjHandle.Free();
      }
      return TmpUInt64;
    }
    
    public override int Write([In] byte[] Buffer, int Offset, int Count)
    {
      int cbWritten = 0;
      object TMemHandle = ((object)cbWritten);
      int Len;
      byte[] BufferPtr = default(byte[]);
      GCHandle TObjHandle = GCHandle.Alloc(TMemHandle, GCHandleType.Pinned);
      try {
        IntPtr TObjPtr = TObjHandle.AddrOfPinnedObject();
        // With a nonzero Offset, Count bytes starting at Buffer[Offset] are copied to the start of
        // a temporary array before writing. With Offset 8 and Count 16, Buffer[8..23] become the
        // temporary array's 16 bytes.
        if (Offset != 0) {
          Len = Count;
          byte[] A = BufferPtr;
          int Count1 = Len;
          if (Len < 0)
            Count1 = 0;
          byte[] TTmpDyn = new byte[Count1];
          byte[] B = TTmpDyn;
          if (Len > 0 && A != null) {
            int L_ = A.Length;
            if (L_ > Len)
              L_ = Len;
            if (L_ > 0)
              Array.Copy(A, B, L_);
          }
          BufferPtr = TTmpDyn;
          Array.Copy(Buffer, Offset, BufferPtr, 0, Len);
          FStreamHandle.Write(BufferPtr, Len, TObjPtr);
        }
        else
          FStreamHandle.Write(Buffer, Count, TObjPtr);
        // Read back from the pinned box after either branch, giving the count the COM call
        // reported.
        cbWritten = ((int)(TMemHandle));
      } finally {
        if (TObjHandle.IsAllocated)
          TObjHandle.Free();
      }
      return cbWritten;
    }
  }
}
