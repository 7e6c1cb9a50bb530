namespace Elrevia.CSharp.SCI
{
	/// <summary>
	/// What the C# model asks of the language's text rules: line terminators, the keywords that
	/// stand for predefined types, identifiers written verbatim (@class).
	/// </summary>
	internal class CSharp
	{
		internal static bool IsLineTerminator(char c)
		{
			return c == '\n' || c == '\r' || c == '\u0085' || c == '\u2028' || c == '\u2029';
		}

		/// <summary>The keyword for a predefined type's full name (System.Int32 is int), or null.</summary>
		internal static string ShorthandFor(string qualifiedName)
		{
			string name = qualifiedName == null ? null : qualifiedName.Replace("@", "");
			string keyword = Elrevia.CSharp.CSharpTypes.KeywordFor(name);
			return keyword;
		}

		internal class Identifiers
		{
			/// <summary>A keyword used as a name is written with @.</summary>
			internal static string MakeVerbatimIdentifier(string name)
			{
				return name != null && Tokens.IsReservedWord(name) ? "@" + name : name;
			}

			internal static string RemoveVerbatimSign(string name)
			{
				return name != null && name.StartsWith("@") ? name.Substring(1) : name;
			}
		}
	}
}
