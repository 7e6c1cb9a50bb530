/*
 * Answers whether a word is a C# keyword, split into built-in type names and all other keywords.
 * Two static tables are filled once, on the first call to any lookup, by Initialize, which each
 * public check calls before reading. After that, each check is a hash lookup that tests the stored
 * value for non-null.
 */
using System.Collections;

namespace Elrevia.CSharp.CodeDom
{
	/// <summary>
	/// Lookup tables for the C# keywords.
	/// </summary>
	internal class ReservedWords
	{
		/// <summary>
		/// Built-in type keywords such as int or string. It stays null until Initialize runs, and
		/// its null state is the only thing Initialize checks before filling both tables.
		/// </summary>
		private static Hashtable typeReservedWords;
		private static Hashtable reservedWords;

		/// <summary>
		/// True for one of the 16 type words. The default Hashtable comparison is case-sensitive,
		/// so "int" is found but "Int" and "Int32" are not. A null word makes the indexer throw.
		/// </summary>
		internal static bool IsTypeKeyword(string word)
		{
			Initialize();

			return null != typeReservedWords[word];
		}

		/// <summary>
		/// True for every keyword that is not a type name. For example, "class" gives true and
		/// "bool" gives false.
		/// </summary>
		internal static bool IsNonTypeKeyword(string word)
		{
			Initialize();

			return null != reservedWords[word];
		}

		internal static bool IsKeyword(string word)
		{
			Initialize();

			// A word counts as a keyword if either table holds it. No word is in both tables, so
			// the two checks never overlap.
			return ((null != typeReservedWords[word]) || (null != reservedWords[word]));
		}

		internal static void Initialize()
		{
			// if we haven't initialized yet, do so now
			if (null == typeReservedWords)
			{
				// Load the type reserved types
				typeReservedWords = new Hashtable(16);

				// One shared sentinel is stored as every value. Only its being non-null matters,
				// because the Hashtable indexer returns null for a missing key.
				object objectFound = new object();
				typeReservedWords.Add("bool", objectFound);
				typeReservedWords.Add("byte", objectFound);
				typeReservedWords.Add("char", objectFound);
				typeReservedWords.Add("double", objectFound);
				typeReservedWords.Add("float", objectFound);
				typeReservedWords.Add("int", objectFound);
				typeReservedWords.Add("long", objectFound);
				typeReservedWords.Add("object", objectFound);
				typeReservedWords.Add("sbyte", objectFound);
				typeReservedWords.Add("short", objectFound);
				typeReservedWords.Add("string", objectFound);
				typeReservedWords.Add("uint", objectFound);
				typeReservedWords.Add("ulong", objectFound);
				typeReservedWords.Add("ushort", objectFound);
				typeReservedWords.Add("void", objectFound);
				typeReservedWords.Add("decimal", objectFound);
				

				// load the reserved words 
				reservedWords = new Hashtable(70);

				reservedWords.Add("abstract", objectFound);
				reservedWords.Add("as", objectFound);
				reservedWords.Add("base", objectFound);
				reservedWords.Add("break", objectFound);
				reservedWords.Add("case", objectFound);
				reservedWords.Add("catch", objectFound);
				reservedWords.Add("checked", objectFound);
				reservedWords.Add("class", objectFound);
				reservedWords.Add("const", objectFound);
				reservedWords.Add("continue", objectFound);
				reservedWords.Add("default", objectFound);
				reservedWords.Add("delegate", objectFound);
				reservedWords.Add("do", objectFound);
				reservedWords.Add("else", objectFound);
				reservedWords.Add("enum", objectFound);
				reservedWords.Add("event", objectFound);
				reservedWords.Add("explicit", objectFound);
				reservedWords.Add("extern", objectFound);
				reservedWords.Add("false", objectFound);
				reservedWords.Add("finally", objectFound);
				reservedWords.Add("fixed", objectFound);
				reservedWords.Add("for", objectFound);
				reservedWords.Add("foreach", objectFound);
				reservedWords.Add("goto", objectFound);
				reservedWords.Add("if", objectFound);
				reservedWords.Add("implicit", objectFound);
				reservedWords.Add("in", objectFound);
				reservedWords.Add("interface", objectFound);
				reservedWords.Add("internal", objectFound);
				reservedWords.Add("is", objectFound);
				reservedWords.Add("lock", objectFound);
				reservedWords.Add("namespace", objectFound);
				reservedWords.Add("new", objectFound);
				reservedWords.Add("null", objectFound);
				reservedWords.Add("operator", objectFound);
				reservedWords.Add("out", objectFound);
				reservedWords.Add("override", objectFound);
				reservedWords.Add("params", objectFound);
				reservedWords.Add("private", objectFound);
				reservedWords.Add("protected", objectFound);
				reservedWords.Add("public", objectFound);
				reservedWords.Add("readonly", objectFound);
				reservedWords.Add("ref", objectFound);
				reservedWords.Add("return", objectFound);
				reservedWords.Add("sealed", objectFound);
				reservedWords.Add("sizeof", objectFound);
				reservedWords.Add("stackalloc", objectFound);
				reservedWords.Add("static", objectFound);
				reservedWords.Add("struct", objectFound);
				reservedWords.Add("switch", objectFound);
				reservedWords.Add("this", objectFound);
				reservedWords.Add("throw", objectFound);
				reservedWords.Add("true", objectFound);
				reservedWords.Add("try", objectFound);
				reservedWords.Add("typeof", objectFound);
				reservedWords.Add("unchecked", objectFound);
				reservedWords.Add("unsafe", objectFound);
				reservedWords.Add("using", objectFound);
				reservedWords.Add("virtual", objectFound);
				reservedWords.Add("volatile", objectFound);
				reservedWords.Add("while", objectFound);

				// The four double-underscore keywords for variable argument lists and typed
				// references are reserved too, so IsNonTypeKeyword returns true for them.
				reservedWords.Add("__arglist", objectFound);
				reservedWords.Add("__makeref", objectFound);
				reservedWords.Add("__reftype", objectFound);
				reservedWords.Add("__refvalue", objectFound);
			}
		}
	}
}
