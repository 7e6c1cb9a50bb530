/*
 * Reads result-set rows that arrive as JSON-framed binary blocks. ReadData fills a TDBXRowBuffer
 * from the stream reader. DerivedNext walks rows inside that buffer and, once it is used up, asks
 * the peer for the next block through the stream writer. FPosition counts rows read and is sent
 * with each request. A block whose count arrived as zero or negative is the last one, and no
 * further request follows it. Field bytes are served by a lazily created TDBXJSonByteReader that
 * shares this reader's row buffer and streams.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXStreamer")]
    public class TDBXJSonReader : TDBXReader
    {
        /// <summary>
        /// -1 until the first DerivedNext call; after that, the zero-based index of the current
        /// row.
        /// </summary>
        internal long FPosition;
        internal int FCommandHandle;
        internal int FRowHandle;
        internal TDBXJSonStreamReader FDbxReader;
        internal TDBXJSonStreamWriter FDbxWriter;
        internal TDBXRowBuffer FDbxRowBuffer;
        internal bool FUpdateable;
        /// <summary>
        /// Set by ReadData when a block's count was zero or negative. Once set, DerivedNext stops
        /// requesting more blocks.
        /// </summary>
        internal bool FReadLastBuffer;
        internal TDBXByteReader FByteReader;
        internal bool FInitialized;

        public TDBXJSonReader([In] TDBXContext DbxContext, [In] TDBXRow ADbxRow, [In] int ARowHandle, [In] int ACommandHandle, [In] TDBXWritableValue[] ADbxValues, [In] TDBXJSonStreamReader ADbxReader, [In] TDBXJSonStreamWriter ADbxWriter, [In] TDBXRowBuffer ADbxRowBuffer, [In] bool Updateable) : base(DbxContext, ADbxRow, null)
        {
            this.FRowHandle = ARowHandle;
            this.FCommandHandle = ACommandHandle;
            this.FDbxReader = ADbxReader;
            this.FDbxWriter = ADbxWriter;
            this.FDbxRowBuffer = ADbxRowBuffer;
            this.FUpdateable = Updateable;
            this.SetValues(ADbxValues);
            this.FPosition = -1L;
            // Passes the column count from the base reader to the row buffer.
            this.FDbxRowBuffer.ColumnCount = base.ColumnCount;
        }

        [Elrevia.Delphi.TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                // Frees the row buffer and the byte reader together, so the TDBXJSonByteReader
                // that shares the buffer is freed along with it.
                object buffer1 = this.FDbxRowBuffer;
                SysUtils.FreeAndNil(ref buffer1);
                this.FDbxRowBuffer = buffer1 as TDBXRowBuffer;
                object reader1 = this.FByteReader;
                SysUtils.FreeAndNil(ref reader1);
                this.FByteReader = reader1 as TDBXByteReader;
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Loads the first block only once. Later calls return false without touching the stream.
        /// </summary>
        public bool ReadFirstData()
        {
            if (!this.FInitialized)
            {
                this.FInitialized = true;
                return this.ReadData();
            }
            return false;
        }

        protected override void DerivedClose()
        {
            // A negative row handle skips sending the close message to the peer. The byte reader
            // is freed in either case.
            if ((this.FDbxWriter != null) && (this.FRowHandle >= 0))
            {
                this.FDbxWriter.WriteReaderCloseObject(this.FRowHandle, this.FCommandHandle);
            }
            object reader1 = this.FByteReader;
            SysUtils.FreeAndNil(ref reader1);
            this.FByteReader = reader1 as TDBXByteReader;
        }

        protected override bool DerivedNext()
        {
            // The first Next consumes no stream data. It only reports whether the block already
            // loaded, for example by ReadFirstData, holds any bytes.
            if (this.FPosition < 0L)
            {
                this.FPosition = 0L;
                return this.FDbxRowBuffer.ReadSize > 0;
            }
            if (this.FDbxRowBuffer.NextRow())
            {
                this.FPosition += 1L;
                return true;
            }
            if (this.FReadLastBuffer)
            {
                return false;
            }
            // The request names the next wanted row index, FPosition + 1; for example, after rows
            // 0 to 9 it asks for 10. Client-side and server-side buffers use different request
            // messages.
            if (this.FDbxRowBuffer.Client)
            {
                this.FDbxWriter.WriteClientNextObject(this.FRowHandle, this.FPosition + 1L, this.FCommandHandle);
            }
            else
            {
                this.FDbxWriter.WriteServerNextObject(this.FRowHandle, this.FPosition + 1L, this.FCommandHandle);
            }
            // Flush pushes the request out before ReadData waits for the reply block.
            this.FDbxWriter.Flush();
            if (this.ReadData())
            {
                this.FPosition += 1L;
                return true;
            }
            return false;
        }

        protected override int GetRowHandle()
        {
            return this.FRowHandle;
        }

        protected override TDBXByteReader GetByteReader()
        {
            if (this.FByteReader == null)
            {
                this.FByteReader = new TDBXJSonByteReader(base.DBXContext, base.RowHandle, this, this.FDbxReader, this.FDbxWriter, this.FDbxRowBuffer);
            }
            return this.FByteReader;
        }

        protected override bool IsUpdateable()
        {
            return this.FUpdateable;
        }

        /// <summary>
        /// Expects an object that starts with a string code. After a Data code, the first integer
        /// of the array is the byte count: positive means more blocks follow, zero or negative
        /// marks the last. For example, -512 loads 512 bytes and sets FReadLastBuffer. An Error
        /// code reads the error body, and other codes read no payload. SkipToEndOfObject runs in
        /// every case, so the stream ends up past the object.
        /// </summary>
        internal bool ReadData()
        {
            int byteCount;
            int code;
            bool dataRead = false;
            this.FDbxReader.Next(TDBXTokens.ObjectStartToken);
            this.FDbxReader.Next(TDBXTokens.StringStartToken);
            code = this.FDbxReader.ReadStringCode();
            if (code != TDBXStringCodes.Data)
            {
                if (code == TDBXStringCodes.Error)
                {
                    this.FDbxReader.ReadErrorBody();
                }
            }
            else
            {
                this.FDbxReader.Next(TDBXTokens.NameSeparatorToken);
                this.FDbxReader.Next(TDBXTokens.ArrayStartToken);
                byteCount = this.FDbxReader.ReadInt();
                if (byteCount > 0)
                {
                    this.FReadLastBuffer = false;
                }
                else
                {
                    this.FReadLastBuffer = true;
                    byteCount = -byteCount;
                }
                if (byteCount != 0)
                {
                    byte[] buffer = this.FDbxRowBuffer.Buffer;
                    int bufferLength = (buffer != null) ? buffer.Length : 0;
                    // The buffer only grows, and only by the shortfall. For example, a 4096-byte
                    // buffer receiving a 5000-byte block grows by 904.
                    if (bufferLength < byteCount)
                    {
                        this.FDbxRowBuffer.Growbuf(byteCount - bufferLength);
                    }
                    this.FDbxReader.Next(TDBXTokens.ValueSeparatorToken);
                    this.FDbxReader.ReadDataBytes(this.FDbxRowBuffer.Buffer, 0, byteCount);
                    dataRead = true;
                }
                // ReadSize is set even for an empty block, so the first DerivedNext call then
                // returns false.
                this.FDbxRowBuffer.ReadSize = byteCount;
            }
            this.FDbxReader.SkipToEndOfObject();
            return dataRead;
        }

        static TDBXJSonReader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamer).TypeHandle);
        }
    }
}
