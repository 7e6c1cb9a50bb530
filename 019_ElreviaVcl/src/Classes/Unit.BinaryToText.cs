/*
 * Turns one object of a binary form stream into its text form. A TReader over Input checks the
 * signature, then ConvertBinaryObject writes the object line, its properties and, recursing one
 * level deeper, its children, while ConvertBinaryValue writes each value according to its type tag
 * and recurses for lists and collections. All text collects in a StringBuilder and reaches Output
 * only at the end, as UTF-8 bytes.
 */
using System.Text;

namespace Elrevia.Vcl.Classes {
	/// <summary>
	/// ObjectTextToBinary's converse, as the design-time clipboard (036's VCLEditors) calls it:
	/// one object of a binary form stream (signature, header, properties, children) written to
	/// Output as its text ("object Name: TClass ... end"). Input is left just past the object.
	/// </summary>
	public partial class Unit {
		public static void ObjectBinaryToText(TStream Input, TStream Output) {
			StringBuilder Text = new StringBuilder();
			// 4096 is the reader's buffer size; the finally disposes the reader even when
			// conversion throws, and in that case nothing reaches Output.
			TReader Reader = new TReader(Input, 4096);
			try {
				Reader.ReadSignature();
				ConvertBinaryObject(Reader, Text, 0);
			}
			finally {
				Reader.Dispose();
			}
			byte[] Bytes = Encoding.UTF8.GetBytes(Text.ToString());
			// Uses Write, not WriteBuffer, so a short write is not raised as an error.
			Output.Write(Bytes, Bytes.Length);
		}

		static void ConvertBinaryObject(TReader Reader, StringBuilder Text, int Level) {
			TFilerFlags Flags = 0;
			int Position = -1;
			// Flags and Position come from the object's prefix; Position stays -1 unless the
			// prefix carries a child position.
			Reader.ReadPrefix(ref Flags, ref Position);
			string Indent = new string(' ', Level * 2);
			// ffInherited is tested before ffInline, so an object with both flags is written as
			// inherited.
			Text.Append(Indent).Append((Flags & TFilerFlags.ffInherited) != 0 ? "inherited " : (Flags & TFilerFlags.ffInline) != 0 ? "inline " : "object ");
			string ClassName = Reader.ReadStr(), ObjectName = Reader.ReadStr();
			// An unnamed object prints only its class, e.g. "object TFont" instead of "object
			// Font1: TFont".
			if (ObjectName != "") Text.Append(ObjectName).Append(": ");
			Text.Append(ClassName);
			if ((Flags & TFilerFlags.ffChildPos) != 0) Text.Append(" [").Append(Position).Append(']');
			Text.Append("\r\n");
			// Properties come first, each as "Name = value" one step deeper, up to the first
			// end-of-list marker; children follow up to the second.
			while (!Reader.EndOfList()) {
				Text.Append(Indent).Append("  ").Append(Reader.ReadStr()).Append(" = ");
				ConvertBinaryValue(Reader, Text, Level + 1);
				Text.Append("\r\n");
			}
			Reader.ReadListEnd();
			while (!Reader.EndOfList()) ConvertBinaryObject(Reader, Text, Level + 1);
			Reader.ReadListEnd();
			Text.Append(Indent).Append("end\r\n");
		}

		static void ConvertBinaryValue(TReader Reader, StringBuilder Text, int Level) {
			switch (Reader.NextValue()) {
				case TValueType.vaList:
					Reader.ReadValue();
					Text.Append('(');
					while (!Reader.EndOfList()) { Text.Append(' '); ConvertBinaryValue(Reader, Text, Level + 1); }
					Reader.ReadListEnd();
					Text.Append(')');
					break;
				case TValueType.vaInt8: case TValueType.vaInt16: case TValueType.vaInt32:
					Text.Append(Reader.ReadInteger());
					break;
				case TValueType.vaInt64:
					Text.Append(Reader.ReadInt64());
					break;
				case TValueType.vaExtended: case TValueType.vaDouble:
					Text.Append(Reader.ReadFloat().ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;
				case TValueType.vaSingle:
					Text.Append(Reader.ReadSingle().ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('s');
					break;
				case TValueType.vaCurrency:
					// Currency and dates use the current culture's ToString, unlike the floats
					// above, which use the invariant culture.
					Text.Append(Reader.ReadCurrency().ToString()).Append('c');
					break;
				case TValueType.vaDate:
					Text.Append(Reader.ReadDate().ToString()).Append('d');
					break;
				case TValueType.vaString: case TValueType.vaLString: case TValueType.vaWString: case TValueType.vaUTF8String:
					// Every string kind is read as a wide string with its quotes doubled: it's
					// becomes 'it''s'.
					Text.Append('\'').Append(Reader.ReadWideString().Replace("'", "''")).Append('\'');
					break;
				case TValueType.vaIdent: case TValueType.vaFalse: case TValueType.vaTrue: case TValueType.vaNil: case TValueType.vaNull:
					Text.Append(Reader.ReadIdent());
					break;
				case TValueType.vaSet:
					Reader.ReadValue();
					Text.Append('[');
					// Elements are read until an empty name ends the set; Sep is empty only before
					// the first, so A then B gives [A, B].
					for (string Element = Reader.ReadStr(), Sep = ""; Element != ""; Element = Reader.ReadStr(), Sep = ", ")
						Text.Append(Sep).Append(Element);
					Text.Append(']');
					break;
				case TValueType.vaCollection:
					Reader.ReadValue();
					Text.Append('<');
					while (!Reader.EndOfList()) {
						Text.Append("\r\n").Append(new string(' ', Level * 2)).Append("item\r\n");
						// A collection item may begin with an integer index, which is read and
						// dropped.
						if (Reader.NextValue() == TValueType.vaInt8 || Reader.NextValue() == TValueType.vaInt16 || Reader.NextValue() == TValueType.vaInt32) Reader.ReadInteger();
						Reader.ReadListBegin();
						while (!Reader.EndOfList()) {
							Text.Append(new string(' ', Level * 2 + 2)).Append(Reader.ReadStr()).Append(" = ");
							ConvertBinaryValue(Reader, Text, Level + 2);
							Text.Append("\r\n");
						}
						Reader.ReadListEnd();
						Text.Append(new string(' ', Level * 2)).Append("end");
					}
					Reader.ReadListEnd();
					Text.Append('>');
					break;
				default:
					// Any other type tag is skipped, so its property line ends in "= " with no
					// value after it.
					Reader.SkipValue();
					break;
			}
		}
	}
}
