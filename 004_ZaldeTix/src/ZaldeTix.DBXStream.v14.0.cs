/*
 * Reads a blob as a byte stream, serving bytes from a local buffer first and then asking the peer
 * for one more chunk at a time over a JSON stream writer and reader pair, in a client or a server
 * form. The buffer, its read offset, its count of unread bytes and the more-data flag are shared
 * by Init, Read and the Store overloads. The reader, writer, handles and Client flag must be set
 * through the properties, and Init called, before Read is used.
 */
namespace ZaldeTix
{
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Data.Common;

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
public class TDBXRowBlobStreamReader : ZaldeTix.TDBXStreamReader
    , System.IDisposable
{
    /// <summary>
    /// Lets Dispose clear its references only once.
    /// </summary>
    protected internal bool Disposed_ = false;
    internal TDBXJSonStreamReader FDbxStreamReader;
    internal TDBXJSonStreamWriter FDbxStreamWriter;
    /// <summary>
    /// Only element 0 is used; in client mode a negative value there makes Read throw. Because the
    /// array is held by reference, a change to it by another holder is seen on the next Read.
    /// </summary>
    internal int[] FCommandHandle;
    internal int FRowHandle;
    internal int FBlobHandle;
    internal int FOrdinal;
    internal long FRow;
    internal bool FClient;
    internal bool FParameterBuffer;
    /// <summary>
    /// Holds unread blob bytes; FBufferOffset is the next byte to hand out and FBufferBytes how
    /// many remain from there.
    /// </summary>
    internal byte[] FBuffer;
    internal int FBufferBytes;
    internal int FBufferOffset;
    /// <summary>
    /// Cleared once the peer sends a chunk count of zero or below, which marks the last chunk.
    /// </summary>
    internal bool FHasMoreData;
    /// <summary>
    /// Set only when a Read finds the buffer empty and FHasMoreData already cleared, so the call
    /// that drains the last chunk still reports false.
    /// </summary>
    internal bool FEos;
    /// <summary>
    /// Stays -1 when no blob header supplied the size.
    /// </summary>
    internal long FKnownSize;
    /// <summary>
    /// With a header the buffer starts empty and Size reports the header's size. Without one, all
    /// BufferSize bytes count as unread data, e.g. Init(false, 0, 100) leaves 100 bytes at offset
    /// 0.
    /// </summary>
    public void Init([System.Runtime.InteropServices.In] bool IsBlobHeader, [System.Runtime.InteropServices.In] long Size, [System.Runtime.InteropServices.In] int BufferSize)
    {
        InitBufferTo(BufferSize);
        FEos = false;
        FHasMoreData = true;
        if (IsBlobHeader)
        {
            FKnownSize = Size;
            FBufferBytes = 0;
            FBufferOffset = 0;
        }
        else
        {
            FKnownSize = -1L;
            FBufferBytes = BufferSize;
            FBufferOffset = 0;
        }
    }
    
    
    /// <summary>
    /// Replaces any unread data; the buffer only grows when Count exceeds its length.
    /// </summary>
    public void Store([System.Runtime.InteropServices.In] byte[] InBuffer, [System.Runtime.InteropServices.In] int InOffset, [System.Runtime.InteropServices.In] int Count)
    {
        InitBufferTo(Count);
        TDBXPlatform.CopyByteArray(InBuffer, InOffset, FBuffer, 0, Count);
        FBufferBytes = Count;
        FBufferOffset = 0;
    }
    
    
    /// <summary>
    /// Fills at most one chunk per call, so it can return fewer than InSize bytes while more data
    /// remains. Example: with 10 buffered bytes and InSize 4 it returns 4 and leaves 6 at offset 4.
    /// </summary>
    public override int Read([System.Runtime.InteropServices.In] byte[] Buf, [System.Runtime.InteropServices.In] int InOffset, [System.Runtime.InteropServices.In] int InSize)
    {
        int ReadBytes, DataBytes, MoreBytes, Result;
        int BufOffset = InOffset;
        MoreBytes = InSize;
        Result = 0;
        // Checked before any byte is handed out, even buffered ones.
        if((FClient) && FCommandHandle[0] < 0)
        {
            throw new TDBXError(4, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SCommandClosed"));
        }
        if(FBufferBytes > 0)
        {
            ReadBytes = FBufferBytes;
            if(MoreBytes < ReadBytes)
            {
                ReadBytes = MoreBytes;
            }
            TDBXPlatform.CopyByteArray(FBuffer, FBufferOffset, Buf, BufOffset, ReadBytes);
            BufOffset = BufOffset + ReadBytes;
            FBufferOffset = FBufferOffset + ReadBytes;
            FBufferBytes = FBufferBytes - ReadBytes;
            Result = Result + ReadBytes;
            MoreBytes = MoreBytes - ReadBytes;
            if(MoreBytes < 1)
            {
                return Result;
            }
        }
        if(!FHasMoreData)
        {
            FEos = true;
            return Result;
        }
        // A client response is wrapped in a result object and an array, so two extra tokens are
        // read here and a second end-of-object skip follows.
        if(FClient)
        {
            FDbxStreamWriter.WriteClientMoreBlobObject(FCommandHandle[0], FRowHandle, FBlobHandle, FRow, FOrdinal, FParameterBuffer);
            FDbxStreamReader.NextResultObjectStart();
            FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
        }
        else
        {
            FDbxStreamWriter.WriteServerMoreBlobObject(FCommandHandle[0], FRowHandle, FBlobHandle, FRow, FOrdinal);
        }
        FDbxStreamReader.Next(TDBXTokens.ObjectStartToken);
        FDbxStreamReader.Next(TDBXTokens.StringStartToken);
        FDbxStreamReader.ReadStringCode();
        FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
        FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
        // The chunk length; zero or negative means this is the final chunk, and its magnitude is
        // the length, e.g. -30 is a final chunk of 30 bytes.
        DataBytes = FDbxStreamReader.ReadInt();
        FDbxStreamReader.Next(TDBXTokens.ValueSeparatorToken);
        if(DataBytes <= 0)
        {
            FHasMoreData = false;
            DataBytes = -DataBytes;
        }
        ReadBytes = DataBytes;
        if(MoreBytes < ReadBytes)
        {
            ReadBytes = MoreBytes;
        }
        // Copies only what the caller still wants; the rest of the chunk stays in the stream until
        // Store below.
        FDbxStreamReader.ReadDataBytes(Buf, BufOffset, ReadBytes);
        DataBytes = DataBytes - ReadBytes;
        if(DataBytes > 0)
        {
            // Overwriting the buffer is sound here: to reach this point the earlier step had to
            // drain every buffered byte. Example: a 50-byte chunk for a 20-byte request keeps 30
            // bytes for the next call.
            Store(DataBytes);
        }
        FDbxStreamReader.SkipToEndOfObject();
        if(FClient)
        {
            FDbxStreamReader.SkipToEndOfObject();
        }
        Result = Result + ReadBytes;
        return Result;
    }
    
    
    public override bool Eos()
    {
        bool Result = FEos;
        return Result;
    }
    
    
    public override long Size()
    {
        long Result = FKnownSize;
        return Result;
    }
    
    
    public override void Close()
    {
    }
    
    
    [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
    public virtual void Dispose()
    {
        if(!Disposed_)
        {
            FBuffer = null;
            FCommandHandle = null;
            Disposed_ = true;
        }
    }
    
    
    /// <summary>
    /// Never shrinks the buffer. When it is too short, a new array of max(BufferSize, 0) bytes is
    /// allocated and the old contents copied in, e.g. growing 8 bytes to 16 keeps the first 8.
    /// </summary>
    internal void InitBufferTo([System.Runtime.InteropServices.In] int BufferSize)
    {
        if(FBuffer != null)
        {
            byte[] CurrentBuffer;
            CurrentBuffer = FBuffer;
            if((CurrentBuffer != null ? CurrentBuffer.Length : 0) >= BufferSize)
            {
                return;
            }
        }
        {
            TDBXRowBlobStreamReader _Self = this;
            byte[] _buffer = _Self.FBuffer;
            int NewLength;
            if(BufferSize >= 0)
            {
                NewLength = BufferSize;
            }
            else
            {
                NewLength = 0;
            }
            byte[] AllocatedBuffer;
            AllocatedBuffer = new byte[NewLength];
            byte[] newBuffer = AllocatedBuffer;
            if(BufferSize > 0 && _buffer != null)
            {
                int OldBufferLength;
                OldBufferLength = _buffer.Length;
                if(OldBufferLength > BufferSize)
                {
                    OldBufferLength = BufferSize;
                }
                if(OldBufferLength > 0)
                {
                    System.Array.Copy(_buffer, newBuffer, OldBufferLength);
                }
            }
            _Self.FBuffer = AllocatedBuffer;
        }
    }
    
    
    /// <summary>
    /// Reads the surplus of a chunk straight from the stream reader into the start of the buffer.
    /// </summary>
    internal void Store([System.Runtime.InteropServices.In] int Count)
    {
        InitBufferTo(Count);
        FDbxStreamReader.ReadDataBytes(FBuffer, 0, Count);
        FBufferBytes = Count;
        FBufferOffset = 0;
    }
    
    
    /// <summary>
    /// Forces the unit's class initializer to run before this type is used.
    /// </summary>
    static TDBXRowBlobStreamReader()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXStream).TypeHandle);
    }
    
    [System.ComponentModel.Browsable(false)]
    public byte[] Buffer
    {
        get
        {
            byte[] Result;
            Result = FBuffer;
            return Result;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public TDBXJSonStreamReader StreamReader
    {
        set
        {
            FDbxStreamReader = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public TDBXJSonStreamWriter StreamWriter
    {
        set
        {
            FDbxStreamWriter = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public int BlobHandle
    {
        set
        {
            FBlobHandle = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public int Ordinal
    {
        set
        {
            FOrdinal = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public long Row
    {
        set
        {
            FRow = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public bool Client
    {
        set
        {
            FClient = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public bool ParameterBuffer
    {
        get
        {
            bool Result;
            Result = FParameterBuffer;
            return Result;
        }
        set
        {
            FParameterBuffer = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public int[] CommandHandle
    {
        get
        {
            int[] Result;
            Result = FCommandHandle;
            return Result;
        }
        set
        {
            FCommandHandle = value;
        }
    }
    
    protected internal int RowHandle
    {
        get
        {
            int Result;
            Result = FRowHandle;
            return Result;
        }
        set
        {
            FRowHandle = value;
        }
    }
    public TDBXRowBlobStreamReader()
    {
    }
}
}
