/*
 * Provides read-only stream wrappers and a transport base class for a data access layer.
 * TDBXStream is the abstract base, and ReadBytes does the actual reading. TDBXStreamReaderStream
 * pulls bytes through a TDBXStreamReader into an internal buffer and copies them out.
 * TDBXBytesStream serves bytes from an array it is handed and advances its own offset. Both
 * subclasses route Read to ReadBytes and return 0 from Write and Seek. TDBXCommunicationLayer
 * declares open, close, read, write and info operations for subclasses and holds a terminate flag
 * plus connect and communication timeouts.
 */
using System;

namespace ZaldeTix
{
    //-----------------
    // TDBXStream
    //-----------------

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public abstract class TDBXStream : Elrevia.Vcl.Classes.TStream
    {
        /// <summary>
        /// Returns the number of bytes placed in Buffer starting at Offset; Read in both subclasses
        /// here forwards to this.
        /// </summary>
        public abstract int ReadBytes(/*In*/byte[] Buffer, int Offset, int Count);

        /// <summary>
        /// Only a rewind is accepted: a nonzero Offset with any origin other than soBeginning
        /// throws TDBXError with code 5. So Seek(10, soCurrent) throws, while Seek(0, soEnd) or
        /// Seek(10, soBeginning) return 0.
        /// </summary>
        public override long Seek(/*In*/long Offset, Elrevia.Vcl.Classes.TSeekOrigin Origin)
        {
            if ((Offset != 0) && (Origin != Elrevia.Vcl.Classes.TSeekOrigin.soBeginning))
            {
                throw new TDBXError(5, "");
            }
            long Result=0;
            return Result;
        }

        /// <summary>
        /// Forces the class constructor of the DBXCommon unit type to run before this type is used;
        /// each class below does the same.
        /// </summary>
        static TDBXStream()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXStream()
        {
        }

    }
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public class TDBXStreamReaderStream : TDBXStream, System.IDisposable
    {
        /// <summary>
        /// Staging buffer that FReader.Read fills and that is copied out from FOffset; its length
        /// caps the size of each chunk read.
        /// </summary>
        internal byte[] FBuffer;
        internal int FOffset;
        /// <summary>
        /// Owned reader: Dispose frees it and stores back the cleared reference.
        /// </summary>
        internal TDBXStreamReader FReader;
        protected internal bool Disposed_;

        protected override long GetSize()
        {
          // The size comes from the reader, not from the Size given to the constructor.
          long Result = FReader.Size();
          return Result;
        }
        
        protected override void SetSize(long NewSize)
        {
        }
        
        /// <summary>
        /// Buffer is passed by ref only to match the base signature; ReadBytes fills it in place.
        /// </summary>
        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
          int Result = ReadBytes(Buffer,Offset,Count);
          return Result;
        }
        
        public override int Write(/*In*/byte[] Buffer, int Offset, int Count)
        {
            int Result=0;
          return Result;
        }
        
        public override long Seek(/*In*/long Offset, Elrevia.Vcl.Classes.TSeekOrigin Origin)
        {
            long Result=0;
          return Result;
        }
        
        public override int ReadBytes(/*In*/byte[] Buffer, int Offset, int Count)
        {
            int Result, BytesRead, WriteCount, StreamOffset;
            int BytesReadTotal;
            int BufferOffset;
            BytesReadTotal = 0;
            BufferOffset = Offset;
            // Keeps reading chunks until Count bytes are gathered or the reader reports end of
            // stream.
            while ((BytesReadTotal < Count) && (!(FReader.Eos()))) {
                byte[] TmpArray, TmpArray2;
                int TmpInt;
                WriteCount = (FBuffer==null?0:FBuffer.Length);
                // A null or empty staging buffer is replaced by one sized to the bytes still
                // wanted. For example, Count 100 with 40 already read gives a 60-byte buffer.
                if (WriteCount == 0) {
                    FBuffer = new byte[Count - BytesReadTotal];
                    WriteCount = FBuffer.Length;
                }
                // Chunk size is the smaller of the buffer length and the remaining request, so a
                // 4096-byte buffer with 100 bytes still wanted reads only 100.
                if ((Count - BytesReadTotal) < WriteCount) {
                    WriteCount = Count - BytesReadTotal;
                }
                BytesRead = FReader.Read(FBuffer, 0, WriteCount);
                // Asserts that the bytes read plus FOffset fit inside the staging buffer before
                // copying from it.
                if (((FBuffer==null?0:FBuffer.Length)< (BytesRead + FOffset))) {
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\database\\external\\projects\\dbx\\driver\\dbxcommon\\managed\\DBXCommon.pas", 16280);
                }
                TmpArray = FBuffer;
                TmpInt = FOffset;
                TmpArray2 = Buffer;
                StreamOffset = BufferOffset;
                // Copies this chunk from the staging buffer at FOffset into the caller's buffer at
                // the running position, which then advances by BytesRead.
                System.Array.Copy(TmpArray, TmpInt, TmpArray2, StreamOffset, BytesRead);
                BufferOffset = BufferOffset + BytesRead;
                BytesReadTotal = BytesReadTotal + BytesRead;
            }
            // The total is below Count only if end of stream ended the loop, and it is 0 if the
            // reader was already at the end.
            Result = BytesReadTotal;
          return Result;
        }

        /// <summary>
        /// Builds the staging buffer with Size bytes. FBuffer is still null here, so nothing is
        /// carried over and the new array is zero-filled.
        /// </summary>
        public TDBXStreamReaderStream(TDBXStreamReader Reader, long Size) : base()
        {
            byte[] TmpArray;
            int TmpInt;
            int TmpInt2, TmpInt3;
            byte[] TmpArray2;
            this.FReader = Reader;
            TmpArray = FBuffer;
            TmpInt = (int)Size;
            TmpArray2 = TmpArray;
            TmpInt2 = TmpInt;
            if ((TmpInt < 0)) {
                TmpInt2 = 0;
            }
            // Size 8192 gives an 8192-byte buffer. Size -1 gives a zero-length one, which
            // ReadBytes replaces on first use.
            byte[] result = new byte[TmpInt2];
            if ((TmpInt >( 0)) && (TmpArray2 != null)) {
                TmpInt3 = TmpArray2.Length;
                if ((TmpInt3 >TmpInt)) {
                    TmpInt3 = TmpInt;
                }
                if ((TmpInt3 > 0)) {
                    System.Array.Copy(TmpArray2, result, TmpInt3);
                }
            }
            this.FBuffer = result;
        }

        [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
        public virtual void Dispose()
        {
            // Guarded by Disposed_, so a second call does nothing.
            if (!(Disposed_)) {
                object TmpObject=FReader;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TmpObject);
                FReader = TmpObject as TDBXStreamReader;
                this.Disposed_ = true;
            }
        }

        static TDBXStreamReaderStream()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

    }

    //-------------------------
    // TDBXBytesStream
    //-------------------------

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public class TDBXBytesStream : TDBXStream, System.IDisposable
    {
        /// <summary>
        /// Holds the caller's array as passed. FOffset is the next byte to serve and FSize the
        /// count treated as valid.
        /// </summary>
        internal byte[] FBuffer;
        internal int FOffset;
        internal int FSize;
        protected internal bool Disposed_;

        protected override long GetSize()
        {
          long Result = FSize;
          return Result;
        }
        
        protected override void SetSize(long NewSize)
        {
        }
        
        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
          int Result = ReadBytes(Buffer,Offset,Count);
          return Result;
        }
        
        public override int Write(/*In*/byte[] Buffer, int Offset, int Count)
        {
            int Result=0;
          return Result;
        }
        
        public override long Seek(/*In*/long Offset, Elrevia.Vcl.Classes.TSeekOrigin Origin)
        {
            long Result=0;
          return Result;
        }
        
        public override int ReadBytes(/*In*/byte[] Buffer, int Offset, int Count)
        {
            int ActualCount, Result, _TmpInt0;
            // Serves the smaller of the bytes left and Count. With FSize 10, FOffset 7 and Count
            // 5, three bytes are copied and FOffset becomes 10; the next call copies zero.
            ActualCount = FSize - FOffset;
            if ((ActualCount > Count)) {
                ActualCount = Count;
            }
            // A negative remainder, meaning FOffset is past FSize, returns -1 instead of copying.
            if ((ActualCount >= 0)) {
                byte[] TmpArray;
                int TmpInt;
                TmpArray = FBuffer;
                TmpInt = FOffset;
                System.Array.Copy(TmpArray, TmpInt, Buffer, Offset, ActualCount);
                FOffset = FOffset + ActualCount;
                _TmpInt0 = ActualCount;
            } else {
                _TmpInt0 = -1;
            }
            Result = _TmpInt0;
          return Result;
        }

        /// <summary>
        /// Size, cast to int, bounds how much ReadBytes will serve from the array.
        /// </summary>
        public TDBXBytesStream(byte[] Bytes, long Size)
        {
            FBuffer = Bytes;
            FSize = (int)Size;
        }

        [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
        public virtual void Dispose()
        {
            // Runs once and swaps the buffer for an empty array, so the stream no longer refers to
            // the caller's bytes.
            if (!(Disposed_)) {
                TDBXBytesStream TmpObject;
                byte[] TmpArray, TmpArray2;
                TmpObject = this;
                TmpArray = TmpObject.FBuffer;
                byte[] result = new byte[0];
                TmpArray2 = result;
                if (TmpArray != null) {
                    int TmpInt;
                    TmpInt = TmpArray.Length;
                    if ((TmpInt > 0)) {
                        TmpInt = 0;
                    }
                    if ((TmpInt > 0)) {
                        System.Array.Copy(TmpArray, TmpArray2, TmpInt);
                    }
                }
                TmpObject.FBuffer = result;
                this.Disposed_ = true;
            }
        }

        static TDBXBytesStream()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

    }

    //----------------------
    // TDBXCommunicationLayer
    //----------------------

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public abstract class TDBXCommunicationLayer : TFactoryObject
    {
        /// <summary>
        /// Set by Terminate and exposed read-only through Terminated; nothing in this class clears
        /// it.
        /// </summary>
        internal bool FTerminated;
        internal int FConnectTimeout;
        internal int FCommunicationTimeout;

        /// <summary>
        /// Subclasses supply the transport: Open takes connection properties, Read and Write move
        /// Count bytes at Offset, and Info describes the link.
        /// </summary>
        public abstract void Open(TDBXProperties DBXProperties);

        public abstract void Close();
        
        public abstract int Read(/*In*/byte[] Buffer, /*In*/int Offset, /*In*/int Count);

        public abstract int Write(/*In*/byte[] Buffer, /*In*/int Offset, /*In*/int Count);

        public abstract string Info();

        /// <summary>
        /// Virtual so subclasses can act on a new connect timeout. The ConnectTimeout property goes
        /// through this pair, while CommunicationTimeout reads and writes its field directly.
        /// </summary>
        protected internal virtual void SetConnectTimeout(int Duration)
        {
          FConnectTimeout = Duration;
        }
        
        protected internal virtual int GetConnectTimeout()
        {
          int Result=FConnectTimeout;
          return Result;
        }
        
        /// <summary>
        /// Only sets the flag; any stopping of work depends on code that reads Terminated.
        /// </summary>
        public virtual void Terminate()
        {
          FTerminated = true;
        }
       
        [System.ComponentModel.Browsable(false)]
        public bool Terminated
        {
            get
            {
                bool Result = FTerminated;
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int ConnectTimeout
        {
            get
            {
                int Result = GetConnectTimeout();
                return Result;
            }
            
            set 
            {
                SetConnectTimeout(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int CommunicationTimeout
        {
            get
            {
                int Result = FCommunicationTimeout;
                return Result;
            }
            
            set 
            {
                FCommunicationTimeout = value;
            }
        }
        
        static TDBXCommunicationLayer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXCommunicationLayer() : base()
        {
        }
    }

}
