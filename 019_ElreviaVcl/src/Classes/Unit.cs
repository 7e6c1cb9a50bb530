using System;
using System.IO;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// The Classes unit's routines: the seek-origin table of the stream wrapper, the parser's
	/// buffer helpers and the conversion of a text form file to its binary form and to a form
	/// resource.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public partial class Unit {
		// TSeekOrigin mapped to System.IO.SeekOrigin, by ordinal.
		internal static readonly SeekOrigin[] SeekOrigins = { SeekOrigin.Begin, SeekOrigin.Current, SeekOrigin.End };

		// The registered classes in their groups (RegisterClass, GetClass, FindClass).
		internal static readonly TRegGroups RegGroups = new TRegGroups();
		// Fixups left unresolved by a load that may be resolved once their root is loaded.
		internal static readonly TList GlobalFixups = new TList();
		// The components loaded by the outermost ReadRootComponent in progress, or null.
		internal static TList GlobalLoaded;
		public static readonly System.Threading.ReaderWriterLock GlobalNameSpace = new System.Threading.ReaderWriterLock();

		// Raises the reader's error for a value it cannot take.
		internal static void PropValueError() {
			ReadError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
		}

		internal static void ClassNotFound(string ClassName) {
			throw new EClassNotFound(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SClassNotFound"), new object[] { ClassName }));
		}

		// A fixup list holds only fixups.
		internal static void CheckFixup(TPropFixup Fixup) {
			if (Fixup == null) PropValueError();
		}

		// Tells the designer of the collection's owner that an item was added or removed.
		internal static void NotifyDesigner(TCollection Collection, object Item, TOperation Operation) {
			IDesignerNotify Designer = TPersistentHelper.GetRootDesigner(Collection);
			if (Designer != null) Designer.Notification(Item as System.MarshalByRefObject, Operation);
		}

		internal static void ReadError(string Message) {
			throw new EReadError(Message);
		}

		internal static void PropertyNotFound(string Name) {
			ReadError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SUnknownProperty"), new object[] { Name }));
		}

		public static void RegisterClass(Elrevia.Delphi.ClassReference AClass) {
			RegGroups.Lock();
			// A class registered again is left as it is; another class under its name is refused.
			try { if (!object.Equals(RegGroups.GetClass(Elrevia.Delphi.TObjectHelper.ClassName(AClass)), AClass)) RegGroups.RegisterClass(AClass); }
			finally { RegGroups.Unlock(); }
		}

		/// <summary>Registers each class of AClasses (084's menu templates and their manager, before their file is read).</summary>
		public static void RegisterClasses(Elrevia.Delphi.ClassReference[] AClasses) {
			foreach (Elrevia.Delphi.ClassReference AClass in AClasses)
				RegisterClass(AClass);
		}

		public static void UnRegisterClass(Elrevia.Delphi.ClassReference AClass) {
			RegGroups.Lock();
			try { RegGroups.UnregisterClass(AClass); }
			finally { RegGroups.Unlock(); }
		}

		public static Elrevia.Delphi.ClassReference GetClass(string AClassName) {
			RegGroups.Lock();
			try { return RegGroups.GetClass(AClassName); }
			finally { RegGroups.Unlock(); }
		}

		public static Elrevia.Delphi.ClassReference FindClass(string ClassName) {
			Elrevia.Delphi.ClassReference Result = GetClass(ClassName);
			if (Result == null) ClassNotFound(ClassName);
			return Result;
		}

		/// <summary>
		/// The component that a dotted name such as "Form1.Button1" names below Root: each part
		/// is an owned component's name, or a component-valued field of the one before.
		/// </summary>
		public static System.ComponentModel.Component FindNestedComponent(System.ComponentModel.Component Root, string NamePath) {
			System.ComponentModel.Component Result = Root;
			foreach (string Name in NamePath.Split('.')) {
				if (Result == null) return null;
				System.ComponentModel.Component Found = TComponentHelper.FindComponent(Result, Name);
				if (Found == null) {
					System.Reflection.FieldInfo Field = Result.GetType().GetField(Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.IgnoreCase);
					Found = Field == null ? null : Field.GetValue(Result) as System.ComponentModel.Component;
				}
				Result = Found;
			}
			return Result;
		}

		/// <summary>
		/// Resolves the global fixups whose target has been loaded since; the others stay.
		/// </summary>
		public static void GlobalFixupReferences() {
			for (int I = GlobalFixups.Count - 1; I >= 0; --I) {
				TPropFixup Fixup = GlobalFixups[I] as TPropFixup;
				System.ComponentModel.Component Root = FindGlobalComponent(Fixup.FRootName);
				object Reference = Root == null ? null : FindNestedComponent(Root, Fixup.FName);
				if (Reference != null) {
					Fixup.ResolveReference(Reference);
					GlobalFixups.Delete(I);
				}
			}
		}

		public static void RemoveFixupReferences(System.ComponentModel.Component Root, string RootName) {
			for (int I = GlobalFixups.Count - 1; I >= 0; --I) {
				TPropFixup Fixup = GlobalFixups[I] as TPropFixup;
				if ((Root == null || Fixup.FInstanceRoot == Root) && (RootName == "" || Fixup.FRootName == RootName)) GlobalFixups.Delete(I);
			}
		}

		/// <summary>
		/// Puts AClass and its descendants in the registration group of AClassGroup (started when
		/// there is none), so a class group activated for one framework finds them.
		/// </summary>
		public static void GroupDescendentsWith(Elrevia.Delphi.ClassReference AClass, Elrevia.Delphi.ClassReference AClassGroup) {
			RegGroups.Lock();
			try {
				RegGroups.GroupWith(AClass, AClassGroup);
			} finally {
				RegGroups.Unlock();
			}
		}

		/// <summary>Starts a registration group headed by AClass (none when it heads one already).</summary>
		public static void StartClassGroup(Elrevia.Delphi.ClassReference AClass) {
			RegGroups.Lock();
			try {
				RegGroups.StartGroup(AClass);
			} finally {
				RegGroups.Unlock();
			}
		}

		/// <summary>Makes the groups that hold AClass the ones class look-ups search; gives back the
		/// class activated before, which its callers activate again when done.</summary>
		public static Elrevia.Delphi.ClassReference ActivateClassGroup(Elrevia.Delphi.ClassReference AClass) {
			RegGroups.Lock();
			try {
				Elrevia.Delphi.ClassReference Result = RegGroups.ActiveClass;
				RegGroups.Activate(AClass);
				return Result;
			} finally {
				RegGroups.Unlock();
			}
		}

		/// <summary>True when both are null or both call the same methods on the same targets.</summary>
		public static bool DelegatesEqual(System.Delegate A, System.Delegate B) {
			return object.Equals(A, B);
		}

		// The modules (forms, data modules) that components may refer to across roots.
		public static readonly System.Collections.Generic.List<TFindGlobalComponent> FindGlobalComponentProcs = new System.Collections.Generic.List<TFindGlobalComponent>();

		public static System.ComponentModel.Component FindGlobalComponent(string Name) {
			foreach (TFindGlobalComponent Proc in FindGlobalComponentProcs) {
				System.ComponentModel.Component Result = Proc(Name);
				if (Result != null) return Result;
			}
			return null;
		}

		public static void RegisterFindGlobalComponentProc(TFindGlobalComponent AFindGlobalComponent) {
			if (!FindGlobalComponentProcs.Contains(AFindGlobalComponent)) FindGlobalComponentProcs.Add(AFindGlobalComponent);
		}

		public static bool IsUniqueGlobalComponentName(string Name) {
			return FindGlobalComponent(Name) == null;
		}

		// The identifier-to-integer maps of the integer types that have one (colours, cursors ...).
		static readonly System.Collections.Generic.Dictionary<System.Type, TIdentToInt> IntConsts = new System.Collections.Generic.Dictionary<System.Type, TIdentToInt>();

		public static void RegisterIntegerConsts(System.Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent) {
			IntConsts[AIntegerType] = AIdentToInt;
		}

		/// <summary>
		/// The value of the map entry whose name is Ident, compared without case; false and Int
		/// unchanged when no entry has that name.
		/// </summary>
		public static bool IdentToInt(string Ident, ref int Int, TIdentMapEntry[] Map) {
			foreach (TIdentMapEntry Entry in Map)
				if (string.Equals(Entry.Name, Ident, System.StringComparison.OrdinalIgnoreCase)) {
					Int = Entry.Value;
					return true;
				}
			return false;
		}

		/// <summary>
		/// The name of the first map entry whose value is Int; false and Ident unchanged when none.
		/// </summary>
		public static bool IntToIdent(int Int, ref string Ident, TIdentMapEntry[] Map) {
			foreach (TIdentMapEntry Entry in Map)
				if (Entry.Value == Int) {
					Ident = Entry.Name;
					return true;
				}
			return false;
		}

		public static TIdentToInt FindIdentToInt(System.Type AIntegerType) {
			TIdentToInt Result;
			return IntConsts.TryGetValue(AIntegerType, out Result) ? Result : null;
		}

		// Form flags of an object header in binary form.
		const byte ffInherited = 1, ffChildPos = 2, ffInline = 4;

		/// <summary>
		/// Index of the first byte of the line that holds position P (just past the last line
		/// feed before it), or 0 when there is none.
		/// </summary>
		internal static int LineStart(byte[] Buffer, int P) {
			while (P > 0 && Buffer[P - 1] != 10) --P;
			return P;
		}

		/// <summary>
		/// Converts pairs of hex digits from Text at TextIndex into up to Count bytes of Buffer at
		/// BufIndex; stops at the first byte that is not a hex digit and returns the bytes made.
		/// </summary>
		public static int HexToBin(byte[] Text, int TextIndex, byte[] Buffer, int BufIndex, int Count) {
			int Result = 0;
			while (Result < Count) {
				int Hi = HexDigit(Text[TextIndex]), Lo = Hi < 0 ? -1 : HexDigit(Text[TextIndex + 1]);
				if (Lo < 0) break;
				Buffer[BufIndex + Result++] = (byte) (Hi << 4 | Lo);
				TextIndex += 2;
			}
			return Result;
		}

		/// <summary>
		/// Writes Count bytes of Buffer from BufIndex as pairs of upper-case hex digits into Text
		/// from TextIndex.
		/// </summary>
		public static void BinToHex(byte[] Buffer, int BufIndex, ref byte[] Text, int TextIndex, int Count) {
			const string Digits = "0123456789ABCDEF";
			for (int I = 0; I < Count; ++I) {
				Text[TextIndex++] = (byte) Digits[Buffer[BufIndex + I] >> 4];
				Text[TextIndex++] = (byte) Digits[Buffer[BufIndex + I] & 15];
			}
		}

		static int HexDigit(byte C) {
			if (C >= '0' && C <= '9') return C - '0';
			if (C >= 'a' && C <= 'f') return C - 'a' + 10;
			if (C >= 'A' && C <= 'F') return C - 'A' + 10;
			return -1;
		}

		/// <summary>
		/// Reads a form in text form ("object Name: TClass ... end") from Input and writes it to
		/// Output in binary form: the signature, then each object's header, properties and
		/// children.
		/// </summary>
		public static void ObjectTextToBinary(TStream Input, TStream Output) {
			TParser Parser = new TParser(Input);
			TWriter Writer = new TWriter(Output, 4096);
			try {
				Writer.WriteSignature();
				ConvertObject(Parser, Writer);
			}
			finally {
				Writer.Dispose();
				Parser.Dispose();
			}
		}

		static void ConvertObject(TParser Parser, TWriter Writer) {
			byte Flags = 0;
			if (Parser.TokenSymbolIs("INHERITED")) Flags |= ffInherited;
			else if (Parser.TokenSymbolIs("INLINE")) Flags |= ffInline;
			else Parser.CheckTokenSymbol("OBJECT");
			Parser.NextToken();
			string ObjectName = "", ClassName = Parser.TokenComponentIdent();
			Parser.NextToken();
			if (Parser.Token == ':') {
				Parser.NextToken();
				ObjectName = ClassName;
				ClassName = Parser.TokenComponentIdent();
				Parser.NextToken();
			}
			int Position = -1;
			if (Parser.Token == '[') {
				Parser.NextToken();
				Parser.CheckToken('\x0003');
				Position = (int) Parser.TokenInt();
				Parser.NextToken();
				Parser.CheckToken(']');
				Parser.NextToken();
				Flags |= ffChildPos;
			}
			if (Flags != 0) {
				Writer.WriteByte((byte) (0xF0 | Flags));
				if (Position >= 0) Writer.WriteInteger(Position);
			}
			Writer.WriteStr(ClassName);
			Writer.WriteStr(ObjectName);
			while (!Parser.TokenSymbolIs("END") && !Parser.TokenSymbolIs("OBJECT") && !Parser.TokenSymbolIs("INHERITED") && !Parser.TokenSymbolIs("INLINE"))
				ConvertProperty(Parser, Writer);
			Writer.WriteListEnd();
			while (!Parser.TokenSymbolIs("END")) ConvertObject(Parser, Writer);
			Writer.WriteListEnd();
			Parser.NextToken();
		}

		static void ConvertProperty(TParser Parser, TWriter Writer) {
			Writer.WriteStr(Parser.TokenComponentIdent());
			Parser.NextToken();
			Parser.CheckToken('=');
			Parser.NextToken();
			ConvertValue(Parser, Writer);
		}

		static void ConvertValue(TParser Parser, TWriter Writer) {
			switch (Parser.Token) {
				case '\x0001':
					Writer.WriteIdent(Parser.TokenComponentIdent());
					break;
				case '\x0002':
				case '\x0005': {
					string S = Parser.TokenWideString();
					while (true) {
						Parser.NextToken();
						if (Parser.Token != '+') break;
						Parser.NextToken();
						if (Parser.Token != '\x0002' && Parser.Token != '\x0005') Parser.CheckToken('\x0002');
						S += Parser.TokenWideString();
					}
					Writer.WriteString(S);
					return;
				}
				case '\x0003':
					Writer.WriteInteger(Parser.TokenInt());
					break;
				case '\x0004':
					switch (Parser.FloatType) {
						case 's': case 'S': Writer.WriteSingle((float) Parser.TokenFloat()); break;
						case 'c': case 'C': Writer.WriteCurrency((decimal) Parser.TokenFloat() / 10000); break;
						case 'd': case 'D': Writer.WriteDate(Parser.TokenFloat()); break;
						default: Writer.WriteFloat(Parser.TokenFloat()); break;
					}
					break;
				case '[':
					Parser.NextToken();
					Writer.WriteValue(TValueType.vaSet);
					while (Parser.Token != ']') {
						Parser.CheckToken('\x0001');
						Writer.WriteStr(Parser.TokenString());
						Parser.NextToken();
						if (Parser.Token == ']') break;
						Parser.CheckToken(',');
						Parser.NextToken();
					}
					Writer.WriteStr("");
					break;
				case '(':
					Parser.NextToken();
					Writer.WriteListBegin();
					while (Parser.Token != ')') ConvertValue(Parser, Writer);
					Writer.WriteListEnd();
					break;
				case '{': {
					TMemoryStream Data = new TMemoryStream();
					Parser.HexToBinary(Data);
					Writer.WriteBinary(Data.Memory, (int) Data.Size);
					return;
				}
				case '<':
					Parser.NextToken();
					Writer.WriteValue(TValueType.vaCollection);
					while (Parser.Token != '>') {
						Parser.CheckTokenSymbol("ITEM");
						Parser.NextToken();
						if (Parser.Token == '[') {
							Parser.NextToken();
							Writer.WriteInteger(Parser.TokenInt());
							Parser.NextToken();
							Parser.CheckToken(']');
							Parser.NextToken();
						}
						Writer.WriteListBegin();
						while (!Parser.TokenSymbolIs("END")) ConvertProperty(Parser, Writer);
						Writer.WriteListEnd();
						Parser.NextToken();
					}
					Writer.WriteListEnd();
					break;
				default:
					Parser.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidProperty"));
					break;
			}
			Parser.NextToken();
		}

		/// <summary>
		/// Converts a text form to binary and writes it as a form resource: the 16-bit resource
		/// header (type RCDATA, the upper-cased class name of the root object, the flags and the
		/// size) followed by the binary form.
		/// </summary>
		public static void ObjectTextToResource(TStream Input, TStream Output) {
			TMemoryStream Binary = new TMemoryStream();
			ObjectTextToBinary(Input, Binary);
			byte[] Data = Binary.Memory;
			int Size = (int) Binary.Size;
			int P = 4;
			if ((Data[P] & 0xF0) == 0xF0) {
				// Skips the form flags and, with ffChildPos, the position integer after them.
				bool HasPosition = (Data[P] & ffChildPos) != 0;
				++P;
				if (HasPosition) P += 1 + (Data[P] == (byte) TValueType.vaInt8 ? 1 : Data[P] == (byte) TValueType.vaInt16 ? 2 : 4);
			}
			byte[] Name = System.Text.Encoding.ASCII.GetBytes(new string(System.Text.Encoding.ASCII.GetChars(Data, P + 1, Data[P])).ToUpperInvariant());
			MemoryStream Header = new MemoryStream();
			Header.WriteByte(0xFF);
			Header.Write(BitConverter.GetBytes((ushort) 10), 0, 2);
			Header.Write(Name, 0, Name.Length);
			Header.WriteByte(0);
			Header.Write(BitConverter.GetBytes((ushort) 0x1030), 0, 2);
			Header.Write(BitConverter.GetBytes(Size), 0, 4);
			Output.WriteBuffer(Header.ToArray(), (int) Header.Length);
			Output.WriteBuffer(Data, Size);
		}
	}
}
