using System;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// Base of the form writer and reader: the stream they work on.
	/// </summary>
	public abstract class TFiler : System.MarshalByRefObject, IDisposable {
		// The stream; for the reader its buffer, the count of bytes in it and the read position.
		internal TStream FStream;
		internal byte[] FBuffer;
		internal int FBufEnd;
		internal int FBufPos;
		// The root being read or written and the root whose components names are looked up in.
		internal System.ComponentModel.Component FRoot;
		internal System.ComponentModel.Component FLookupRoot;
		internal System.MarshalByRefObject FAncestor;

		public TFiler(TStream Stream, int BufSize) {
			FStream = Stream;
			FBuffer = new byte[BufSize];
		}

		public System.ComponentModel.Component Root { get { return FRoot; } set { FRoot = value; } }
		public System.ComponentModel.Component LookupRoot { get { return FLookupRoot; } }
		public System.MarshalByRefObject Ancestor { get { return FAncestor; } set { FAncestor = value; } }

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
	public partial class TWriter : TFiler {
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

		/// <summary>Where the next write goes: its stream's position, as it keeps no buffer.</summary>
		public int Position { get { return (int) FStream.Position; } set { FStream.Position = value; } }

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
			int Length = System.Math.Min(Bytes.Length, 255);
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
		public void WriteCurrency(decimal Value) { WriteValue(TValueType.vaCurrency); FStream.WriteBuffer(decimal.ToOACurrency(Value), 8); }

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

		public void WriteInt64(long Value) { WriteValue(TValueType.vaInt64); FStream.WriteBuffer(Value, 8); }

		public void WriteDouble(double Value) { WriteFloat(Value); }

		// Raw bytes, with no value type (CopyValue copies a value's body this way).
		public void Write(byte[] Buffer, int Count) { FStream.WriteBuffer(Buffer, Count); }
		public void Write(int Value, int Count) { FStream.WriteBuffer(Value, Count); }

		/// <summary>
		/// Writes Root and the components it owns: the signature, then Root through its own
		/// WriteState.
		/// </summary>
		public void WriteRootComponent(System.ComponentModel.Component Root) {
			FRoot = Root;
			FLookupRoot = Root;
			WriteSignature();
			WriteComponent(Root);
		}

		public void WriteComponent(System.ComponentModel.Component Component) {
			TComponentState State = TComponentHelper.get_ComponentState(Component);
			TComponentHelper.SetComponentState(Component, State | TComponentState.csWriting);
			try {
				(Elrevia.Delphi.Units.System.GetHelperInterface(Component, typeof(TComponentHelper)) as IVclComponent).WriteState(this);
			}
			finally {
				TComponentHelper.SetComponentState(Component, State);
			}
		}

		/// <summary>
		/// A component's header (class name, name), its properties, the end of them, the
		/// components it owns and the end of those, as TReader.ReadComponent reads them.
		/// </summary>
		public void WriteData(System.ComponentModel.Component Instance) {
			WriteStr(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.TObjectHelper.ClassType(Instance)));
			WriteStr(TComponentHelper.get_Name(Instance) ?? "");
			WriteProperties(Instance);
			WriteListEnd();
			((Instance as IVclComponent) ?? (IVclComponent)Elrevia.Delphi.Units.System.GetHelperInterface(Instance, typeof(TComponentHelper))).GetChildren(WriteComponent, FRoot);
			WriteListEnd();
		}

		/// <summary>
		/// The published properties whose value is not their DefaultValue, then those the
		/// instance defines itself (DefineProperties).
		/// </summary>
		public void WriteProperties(System.MarshalByRefObject Instance) {
			foreach (System.Reflection.MemberInfo M in Elrevia.Vcl.TypInfo.Unit.GetProperties(Instance.GetType())) {
				System.Reflection.PropertyInfo P = (System.Reflection.PropertyInfo) M;
				if (!P.CanWrite) continue;
				// A property with a stored test (stored_Name) is written only when it says so.
				System.Reflection.MethodInfo Stored = Instance.GetType().GetMethod("stored_" + P.Name, System.Type.EmptyTypes);
				if (Stored != null && Stored.ReturnType == typeof(bool) && !(bool) Stored.Invoke(Instance, null)) continue;
				object Value = P.GetValue(Instance, null);
				System.ComponentModel.DefaultValueAttribute D = (System.ComponentModel.DefaultValueAttribute) Attribute.GetCustomAttribute(P, typeof(System.ComponentModel.DefaultValueAttribute));
				if (D != null && object.Equals(D.Value, Value)) continue;
				WriteProperty(P.Name, Value);
			}
			System.ComponentModel.Component C = Instance as System.ComponentModel.Component;
			if (C != null) TComponentHelper.DefineProperties(C, this);
		}

		void WriteProperty(string Name, object Value) {
			if (Value == null) return;
			if (Value is System.ComponentModel.Component) {
				// A reference to another component is written as its name, qualified by its owner's
				// when that is not the root being written (the reader resolves it globally).
				System.ComponentModel.Component Owner = TComponentHelper.get_Owner((System.ComponentModel.Component) Value);
				WriteStr(Name);
				WriteIdent((Owner == null || Owner == FLookupRoot || Value == FLookupRoot ? "" : TComponentHelper.get_Name(Owner) + ".") + TComponentHelper.get_Name((System.ComponentModel.Component) Value));
				return;
			}
			if (Value is TCollection) {
				WriteStr(Name);
				WriteCollection((TCollection) Value);
				return;
			}
			switch (Elrevia.Vcl.TypInfo.Unit.KindOf(Value.GetType())) {
				case Elrevia.Vcl.TypInfo.TTypeKind.tkInteger: case Elrevia.Vcl.TypInfo.TTypeKind.tkWChar:
					WriteStr(Name); WriteInteger(System.Convert.ToInt64(Value)); break;
				case Elrevia.Vcl.TypInfo.TTypeKind.tkInt64:
					WriteStr(Name); WriteInt64(System.Convert.ToInt64(Value)); break;
				case Elrevia.Vcl.TypInfo.TTypeKind.tkEnumeration:
					WriteStr(Name); WriteIdent(Value.ToString()); break;
				case Elrevia.Vcl.TypInfo.TTypeKind.tkSet:
					WriteStr(Name);
					WriteValue(TValueType.vaSet);
					foreach (object E in Enum.GetValues(Value.GetType()))
						if (System.Convert.ToInt64(E) != 0 && ((Enum) Value).HasFlag((Enum) E)) WriteStr(E.ToString());
					WriteStr("");
					break;
				case Elrevia.Vcl.TypInfo.TTypeKind.tkFloat:
					WriteStr(Name);
					if (Value is decimal) WriteCurrency((decimal) Value);
					else if (Value is TDateTime) WriteDate((TDateTime) Value);
					else WriteFloat(System.Convert.ToDouble(Value));
					break;
				case Elrevia.Vcl.TypInfo.TTypeKind.tkWString:
					WriteStr(Name); WriteString((string) Value); break;
			}
		}

		public void WriteBinary(byte[] Data, int Count) {
			WriteValue(TValueType.vaBinary);
			FStream.WriteBuffer(Count, 4);
			FStream.WriteBuffer(Data, Count);
		}
	}
}
