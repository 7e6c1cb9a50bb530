using System;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// Base of the form writer and reader: the stream they work on.
	/// </summary>
	public abstract class TFiler : System.MarshalByRefObject, IDisposable {
		internal TStream FStream;

		public TFiler(TStream Stream, int BufSize) {
			FStream = Stream;
		}

		/// <summary>
		/// A property that the persistent object stores itself (DefineProperties): the reader
		/// calls ReadData when the name comes up, the writer calls WriteData when HasData.
		/// </summary>
		public abstract void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData);
		public abstract void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData);
		public abstract void FlushBuffer();

		public virtual void Dispose() {
		}

		public void Free() { Dispose(); }
	}

	/// <summary>
	/// Writes values in the binary form format: a TValueType byte, then the value's bytes
	/// (little-endian); integers take the smallest of Int8, Int16, Int32, Int64 that holds them.
	/// </summary>
	public class TWriter : TFiler {
		public TWriter(TStream Stream, int BufSize) : base(Stream, BufSize) {
		}

		public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) {
			if (HasData && WriteData != null) {
				WriteStr(Name);
				WriteData(this);
			}
		}

		public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData) {
			if (HasData && WriteData != null) {
				TMemoryStream Data = new TMemoryStream();
				WriteData(Data);
				WriteStr(Name);
				WriteBinary(Data.Memory, (int) Data.Size);
			}
		}

		// The writer writes straight to its stream and keeps no buffer.
		public override void FlushBuffer() {
		}

		public void WriteSignature() {
			FStream.WriteBuffer(Encoding.ASCII.GetBytes("TPF0"), 4);
		}

		internal void WriteByte(byte Value) { FStream.WriteBuffer(Value, 1); }

		public void WriteValue(TValueType Value) { WriteByte((byte) Value); }

		public void WriteListBegin() { WriteValue(TValueType.vaList); }

		public void WriteListEnd() { WriteValue(TValueType.vaNull); }

		/// <summary>
		/// A short string: one length byte and at most 255 ASCII bytes, no value type.
		/// </summary>
		public void WriteStr(string Value) {
			byte[] Bytes = Encoding.ASCII.GetBytes(Value);
			int Length = Math.Min(Bytes.Length, 255);
			WriteByte((byte) Length);
			FStream.WriteBuffer(Bytes, Length);
		}

		public void WriteInteger(long Value) {
			if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue) { WriteValue(TValueType.vaInt8); FStream.WriteBuffer(Value, 1); }
			else if (Value >= short.MinValue && Value <= short.MaxValue) { WriteValue(TValueType.vaInt16); FStream.WriteBuffer(Value, 2); }
			else if (Value >= int.MinValue && Value <= int.MaxValue) { WriteValue(TValueType.vaInt32); FStream.WriteBuffer(Value, 4); }
			else { WriteValue(TValueType.vaInt64); FStream.WriteBuffer(Value, 8); }
		}

		public void WriteBoolean(bool Value) { WriteValue(Value ? TValueType.vaTrue : TValueType.vaFalse); }

		public void WriteFloat(double Value) { WriteValue(TValueType.vaDouble); FStream.WriteBuffer(Value, 8); }

		public void WriteSingle(float Value) { WriteValue(TValueType.vaSingle); FStream.WriteBuffer(BitConverter.GetBytes(Value), 4); }

		/// <summary>
		/// Currency is held as a 64-bit integer of ten-thousandths.
		/// </summary>
		public void WriteCurrency(double Value) { WriteValue(TValueType.vaCurrency); FStream.WriteBuffer((long) Math.Round(Value * 10000), 8); }

		public void WriteDate(double Value) { WriteValue(TValueType.vaDate); FStream.WriteBuffer(Value, 8); }

		/// <summary>
		/// True, False, nil and Null have value types of their own; any other identifier is
		/// written as vaIdent and a short string.
		/// </summary>
		public void WriteIdent(string Ident) {
			if (string.Equals(Ident, "False", StringComparison.OrdinalIgnoreCase)) WriteValue(TValueType.vaFalse);
			else if (string.Equals(Ident, "True", StringComparison.OrdinalIgnoreCase)) WriteValue(TValueType.vaTrue);
			else if (string.Equals(Ident, "nil", StringComparison.OrdinalIgnoreCase)) WriteValue(TValueType.vaNil);
			else if (string.Equals(Ident, "Null", StringComparison.OrdinalIgnoreCase)) WriteValue(TValueType.vaNull);
			else { WriteValue(TValueType.vaIdent); WriteStr(Ident); }
		}

		/// <summary>
		/// ASCII text of up to 255 characters is a vaString, longer ASCII text a vaLString, and
		/// text with other characters a vaUTF8String; the long forms carry a 32-bit length.
		/// </summary>
		public void WriteString(string Value) {
			bool Ascii = true;
			foreach (char C in Value) if (C > '\x007f') Ascii = false;
			byte[] Bytes = Ascii ? Encoding.ASCII.GetBytes(Value) : Encoding.UTF8.GetBytes(Value);
			if (Ascii && Bytes.Length <= 255) {
				WriteValue(TValueType.vaString);
				WriteByte((byte) Bytes.Length);
			}
			else {
				WriteValue(Ascii ? TValueType.vaLString : TValueType.vaUTF8String);
				FStream.WriteBuffer(Bytes.Length, 4);
			}
			FStream.WriteBuffer(Bytes, Bytes.Length);
		}

		public void WriteBinary(byte[] Data, int Count) {
			WriteValue(TValueType.vaBinary);
			FStream.WriteBuffer(Count, 4);
			FStream.WriteBuffer(Data, Count);
		}
	}
}
