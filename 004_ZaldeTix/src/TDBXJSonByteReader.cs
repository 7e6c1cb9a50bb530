/*
 * Supplies raw field bytes for the current row of a JSON-streamed reader. Each typed getter
 * positions the shared TDBXRowBuffer on the requested ordinal and reports null through IsNull.
 * Otherwise it reads the value from the buffer and copies it into Value at Offset. The row buffer
 * and client reader are the same objects the owning TDBXJSonReader holds, so reads follow
 * whichever row that reader last advanced to. The 16-bit getters special-case columns whose
 * DataType is 4, and GetDouble defers to the base class for SubType 27.
 */
namespace ZaldeTix
{
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("ZaldeTix.DBXClient")]
    public class TDBXJSonByteReader : TDBXReaderByteReader
    {
        internal int FReaderHandle;
        internal TDBXJSonStreamReader FDbxStreamReader;
        internal TDBXJSonStreamWriter FDbxStreamWriter;
        internal TDBXRowBuffer FDbxRowBuffer;
        internal TDBXJSonReader FDbxClientReader;

        public TDBXJSonByteReader(TDBXContext DBXContext, int ReaderHandle, TDBXJSonReader ClientReader, TDBXJSonStreamReader DbxReader, TDBXJSonStreamWriter DbxWriter, TDBXRowBuffer DbxRowBuffer) : base(DBXContext, ClientReader)
        {
            this.FReaderHandle = ReaderHandle;
            this.FDbxStreamReader = DbxReader;
            this.FDbxStreamWriter = DbxWriter;
            this.FDbxRowBuffer = DbxRowBuffer;
            this.FDbxClientReader = ClientReader;
        }

        /// <summary>
        /// IsNull is set to LongBool -1 for null and 0 otherwise. GoToField must run first, because
        /// Null and the Read calls refer to the field it selects.
        /// </summary>
        public override void GetAnsiString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                // Unlike the numeric getters, the string getters pass the client reader's
                // RowHandle to the buffer read.
                this.FDbxRowBuffer.ReadAnsiStringBytes(this.FDbxClientReader.RowHandle, Value, Offset);
            }
        }

        public override void GetWideString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                this.FDbxRowBuffer.ReadStringBytes(this.FDbxClientReader.RowHandle, Value, Offset);
            }
        }

        public override void GetUInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                TDBXPlatform.CopyUInt8(this.FDbxRowBuffer.ReadByte(), Value, Offset);
            }
        }

        public override void GetInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                // The byte is reinterpreted as signed, so a stored 0xff comes out as -1.
                TDBXPlatform.CopyInt8((sbyte) this.FDbxRowBuffer.ReadByte(), Value, Offset);
            }
        }

        public override void GetUInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                // The column's type metadata decides how the field is stored in the buffer.
                // DataType 4 fields are read with ReadBoolean rather than ReadInt16.
                TDBXValue value1 = this.FDbxClientReader[Ordinal];
                if (value1.ValueType.DataType == 4)
                {
                    if (this.FDbxRowBuffer.ReadBoolean())
                    {
                        // True becomes two 0xff bytes (65535 as unsigned, -1 as signed), and false
                        // becomes two zero bytes. Both bytes are written directly, so Value must
                        // have room at Offset + 1.
                        Value[Offset] = 0xff;
                        Value[Offset + 1] = 0xff;
                    }
                    else
                    {
                        Value[Offset] = 0;
                        Value[Offset + 1] = 0;
                    }
                }
                else
                {
                    // The value is read as signed and then cast, so a stored -1 comes out as
                    // 65535.
                    TDBXPlatform.CopyUInt16((ushort) this.FDbxRowBuffer.ReadInt16(), Value, Offset);
                }
            }
        }

        public override void GetInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                TDBXValue value1 = this.FDbxClientReader[Ordinal];
                if (value1.ValueType.DataType == 4)
                {
                    if (this.FDbxRowBuffer.ReadBoolean())
                    {
                        // Same boolean mapping as GetUInt16: true gives two 0xff bytes, which read
                        // as -1 in a signed 16-bit value.
                        Value[Offset] = 0xff;
                        Value[Offset + 1] = 0xff;
                    }
                    else
                    {
                        Value[Offset] = 0;
                        Value[Offset + 1] = 0;
                    }
                }
                else
                {
                    TDBXPlatform.CopyInt16(this.FDbxRowBuffer.ReadInt16(), Value, Offset);
                }
            }
        }

        public override void GetInt32(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                TDBXPlatform.CopyInt32(this.FDbxRowBuffer.ReadInt32(), Value, Offset);
            }
        }

        public override void GetInt64(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.FDbxRowBuffer.GoToField(Ordinal);
            if (this.FDbxRowBuffer.Null)
            {
                IsNull = (LongBool) (-1);
            }
            else
            {
                IsNull = (LongBool) 0;
                TDBXPlatform.CopyInt64(this.FDbxRowBuffer.ReadInt64(), Value, Offset);
            }
        }

        /// <summary>
        /// SubType is checked before GoToField. For SubType 27, the base class therefore handles
        /// positioning and null reporting itself.
        /// </summary>
        public override void GetDouble(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            if (this.FDbxClientReader[Ordinal].ValueType.SubType == 27)
            {
                base.GetDouble(Ordinal, Value, Offset, ref IsNull);
            }
            else
            {
                this.FDbxRowBuffer.GoToField(Ordinal);
                if (this.FDbxRowBuffer.Null)
                {
                    IsNull = (LongBool) (-1);
                }
                else
                {
                    IsNull = (LongBool) 0;
                    // The double's bits are read as an Int64 and copied as 8 bytes, so the value
                    // is moved without any floating-point conversion.
                    TDBXPlatform.CopyInt64(this.FDbxRowBuffer.ReadDoubleAsInt64(), Value, Offset);
                }
            }
        }

        /// <summary>
        /// Runs the DBXClient unit's static constructor before this type is first used.
        /// </summary>
        static TDBXJSonByteReader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXClient).TypeHandle);
        }
    }
}
