using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;

namespace Elrevia.Delphi
{
	/// <summary>
	/// The code generator's options for Pascal source: the CodeDom options, with two-space
	/// indents, and the column at which long lines wrap.
	/// </summary>
	public class DelphiCodeGeneratorOptions : CodeGeneratorOptions
	{
		private int wrapLocation = 80;

		public DelphiCodeGeneratorOptions()
		{
			IndentString = "  ";
		}

		public int WrapLocation
		{
			get { return wrapLocation; }
			set { wrapLocation = value; }
		}
	}

	/// <summary>
	/// A writer that breaks long lines. The wrap character marks where a line may break and is
	/// not written itself; once a line passes the wrap column, it breaks at the last mark, and the
	/// rest goes on the next line with the line's indent (one more level if indentNextLines).
	/// A wrap character of '\0' turns the marks off.
	/// </summary>
	public class WrappedTextWriter : TextWriter
	{
		private TextWriter inner;
		private char wrapChar;
		private int wrapColumn;
		private bool indentNextLines;
		private IndentedTextWriter indentedWriter;
		private StringBuilder line = new StringBuilder();
		private int breakAt = -1;

		public WrappedTextWriter(TextWriter inner, char wrapChar, int wrapColumn, bool indentNextLines)
		{
			this.inner = inner;
			this.wrapChar = wrapChar;
			this.wrapColumn = wrapColumn;
			this.indentNextLines = indentNextLines;
		}

		public char WrapChar
		{
			get { return wrapChar; }
			set { wrapChar = value; }
		}

		/// <summary>The indenting writer over this one, whose indent string continues a wrapped line.</summary>
		public IndentedTextWriter IndentedWriter
		{
			get { return indentedWriter; }
			set { indentedWriter = value; }
		}

		public override Encoding Encoding
		{
			get { return inner.Encoding; }
		}

		public override void Write(char value)
		{
			if (value == wrapChar && wrapChar != '\0')
			{
				breakAt = line.Length;
				return;
			}
			if (value == '\n')
			{
				inner.Write(line.ToString());
				inner.Write(value);
				line.Length = 0;
				breakAt = -1;
				return;
			}
			line.Append(value);
			if (line.Length > wrapColumn && breakAt > 0 && value != '\r')
				Wrap();
		}

		private void Wrap()
		{
			string text = line.ToString();
			int indentLength = 0;
			while (indentLength < text.Length && (text[indentLength] == ' ' || text[indentLength] == '\t'))
				indentLength++;
			if (breakAt <= indentLength)
				return;
			string indent = text.Substring(0, indentLength);
			if (indentNextLines)
				indent += "  ";
			inner.WriteLine(text.Substring(0, breakAt).TrimEnd());
			line.Length = 0;
			line.Append(indent).Append(text.Substring(breakAt).TrimStart());
			breakAt = -1;
		}

		public override void Flush()
		{
			inner.Write(line.ToString());
			line.Length = 0;
			breakAt = -1;
			inner.Flush();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Flush();
			base.Dispose(disposing);
		}
	}

	/// <summary>What the Pascal code generators share: identifiers and string literals.</summary>
	public static class CodeGenUtils
	{
		/// <summary>
		/// A Pascal identifier, or a dotted name of them; a reserved word is one only when escaped
		/// with '&amp;'. Empty or null is not.
		/// </summary>
		public static bool IsValidIdentifier(string value)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			foreach (string part in value.Split('.'))
			{
				string name = part;
				bool escaped = name.StartsWith("&");
				if (escaped)
					name = name.Substring(1);
				if (name.Length == 0 || !(char.IsLetter(name[0]) || name[0] == '_'))
					return false;
				for (int i = 1; i < name.Length; i++)
				{
					if (!(char.IsLetterOrDigit(name[i]) || name[i] == '_'))
						return false;
				}
				if (!escaped && Scanner.IsKeyword(name))
					return false;
			}
			return true;
		}

		private static readonly string[,] typeNames = {
			{ "System.Int32", "Integer" }, { "System.String", "string" }, { "System.Boolean", "Boolean" },
			{ "System.Object", "TObject" }, { "System.Double", "Double" }, { "System.Single", "Single" },
			{ "System.Int64", "Int64" }, { "System.Byte", "Byte" }, { "System.Char", "Char" },
			{ "System.Int16", "SmallInt" }, { "System.UInt16", "Word" }, { "System.UInt32", "Cardinal" },
			{ "System.SByte", "ShortInt" }, { "System.UInt64", "UInt64" }, { "System.Decimal", "Decimal" },
		};

		/// <summary>
		/// A CodeDom type reference as Pascal names it: the language's own names for the core
		/// types, "array of T" for arrays, "Name&lt;A, B&gt;" for generics, nested types with dots;
		/// null for System.Void, which a procedure returns.
		/// </summary>
		public static string GetTypeOutput(System.CodeDom.CodeTypeReference type)
		{
			if (type.ArrayElementType != null && type.ArrayRank > 0)
				return "array" + (type.ArrayRank > 1 ? "[" + new string(',', type.ArrayRank - 1) + "]" : "") + " of " + GetTypeOutput(type.ArrayElementType);
			string name = type.BaseType.Replace('+', '.');
			if (name == "System.Void" || name == "Void")
				return null;
			for (int i = 0; i < typeNames.GetLength(0); i++)
				if (name == typeNames[i, 0])
					return typeNames[i, 1];
			int tick = name.IndexOf('`');
			if (tick >= 0)
				name = name.Substring(0, tick);
			if (type.TypeArguments.Count > 0)
			{
				StringBuilder sb = new StringBuilder(name).Append('<');
				for (int i = 0; i < type.TypeArguments.Count; i++)
					sb.Append(i > 0 ? ", " : "").Append(GetTypeOutput(type.TypeArguments[i]));
				name = sb.Append('>').ToString();
			}
			return name;
		}

		/// <summary>
		/// Takes out of the new uses the names that are no units: those of the types declared in
		/// the unit and of their containers (a nested type's reference names its container
		/// where a unit stands).
		/// </summary>
		public static void VerifyImports(System.Collections.Hashtable newUses, System.Collections.ArrayList typeDeclarations)
		{
			foreach (object key in new System.Collections.ArrayList(newUses.Keys))
			{
				foreach (string declared in typeDeclarations)
				{
					if (string.Equals((string)key, declared, StringComparison.OrdinalIgnoreCase))
					{
						newUses.Remove(key);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Writes the value as a Pascal string literal: quotes doubled, control characters as
		/// #n, and the literal cut into pieces joined by '+' on new lines where it would pass the
		/// wrap column.
		/// </summary>
		public static void QuoteSnippetString(TextWriter writer, string value, int wrapColumn)
		{
			int pieceLength = Math.Max(wrapColumn - 20, 20);
			StringBuilder piece = new StringBuilder();
			bool quoted = false;
			bool first = true;
			int count = 0;
			foreach (char c in value)
			{
				if (count >= pieceLength)
				{
					if (quoted)
						piece.Append('\'');
					writer.Write(piece.ToString());
					writer.WriteLine(" +");
					piece.Length = 0;
					quoted = false;
					count = 0;
				}
				if (c < ' ')
				{
					if (quoted)
						piece.Append('\'');
					quoted = false;
					piece.Append('#').Append((int)c);
				}
				else
				{
					if (!quoted)
						piece.Append('\'');
					quoted = true;
					if (c == '\'')
						piece.Append('\'');
					piece.Append(c);
				}
				count++;
				first = false;
			}
			if (first)
				piece.Append("''");
			else if (quoted)
				piece.Append('\'');
			writer.Write(piece.ToString());
		}
	}
}

namespace Elrevia.Delphi.CodeDom
{
	/// <summary>Which part of a property the code generator writes: the whole declaration, or its getter or setter method.</summary>
	public enum PropertyGenKind
	{
		Null,
		Get,
		Set
	}
}
