/*
 * Holds fixed Delphi language data for name resolution: a table from Delphi type names to
 * qualified target names, the reserved-word set, and a table that folds qualified alias names into
 * canonical ones. Everything is static and is built once by the static constructor in a fixed
 * order, because each fill method reads arrays and TYPE_ constants assigned before it. Each lookup
 * runs against a case-insensitive Hashtable, so callers may pass names in any casing.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DCU;

namespace Elrevia.SCI.Impl.Delphi.resolver
{
	/// <summary>  DelphiLanguage defines some well known elements of Delphi language, such as boolean constants, 
	/// keywords, etc.
	///  
	/// </summary>
	public class DelphiLanguage
	{
		public const char NS_separator = '.';
		// type names
		public static System.String TYPE_BOOL;
		public static System.String TYPE_BYTE;
		public static System.String TYPE_CHAR;
		public static System.String TYPE_DECIMAL;
		public static System.String TYPE_DOUBLE;
		public static System.String TYPE_FLOAT;
		public static System.String TYPE_INT;
		public static System.String TYPE_LONG;
		public static System.String TYPE_SBYTE;
		public static System.String TYPE_SHORT;
		public static System.String TYPE_UINT;
		public static System.String TYPE_ULONG;
		public static System.String TYPE_USHORT;
		public static System.String TYPE_STRING;
		public static System.String TYPE_OBJECT;
		public static System.String TYPE_TYPE;
		public static System.String TYPE_ARRAY;
		public static System.String TYPE_DELEGATE;
		public static System.String TYPE_ICLONEABLE;
		public static System.String TYPE_VALUETYPE;
		/// <summary>
		/// Ends with the separator, so appending a lowercase Delphi type name gives values of the
		/// same form as TYPE_DELPHI_LONGINT and the rest below.
		/// </summary>
		public static System.String TYPE_DELPHI_PREFIX;
		public static System.String TYPE_DELPHI_NO_SYSTEM_PREFIX;
		public static System.String TYPE_DELPHI_LONGINT;
		public static System.String TYPE_DELPHI_LONGWORD;
		public static System.String TYPE_DELPHI_NATIVEINT;
		public static System.String TYPE_DELPHI_NATIVEUINT;
		public static System.String TYPE_DELPHI_ANSICHAR;
		public static System.String TYPE_DELPHI_WIDECHAR;
		public static System.String TYPE_DELPHI_PANSICHAR;
		public static System.String TYPE_DELPHI_PWIDECHAR;
		public static System.String TYPE_DELPHI_BYTEBOOL;
		public static System.String TYPE_DELPHI_WORDBOOL;
		public static System.String TYPE_DELPHI_LONGBOOL;
		public static System.String TYPE_DELPHI_REAL;
		public static System.String TYPE_DELPHI_EXTENDED;
		public static System.String TYPE_DELPHI_REAL48;
		public static System.String TYPE_DELPHI_COMP;
		public static System.String TYPE_DELPHI_SHORTSTRING;
		public static System.String TYPE_DELPHI_ANSISTRING;
		public static System.String TYPE_DELPHI_WIDESTRING;
		public static System.String TYPE_DELPHI_TINTERFACEDOBJECT;
        public static System.String TYPE_DELPHI_IINTERFACE;

		
		/// <summary>
		/// The order of the blocks matters: the TYPE_ strings must be set before the conversion
		/// rows copy them (an unassigned field would be stored as null), conversion must be filled
		/// before fillSimpleTypes reads it, and reserved_words before fillReserved.
		/// </summary>
		static DelphiLanguage()
		{
			{
				TYPE_BOOL = "System.Boolean";
				TYPE_BYTE = "System.Byte";
				TYPE_CHAR = "System.Char";
				TYPE_DECIMAL = "System.Decimal";
				TYPE_DOUBLE = "System.Double";
				TYPE_FLOAT = "System.Single";
				TYPE_INT = "System.Int32";
				TYPE_LONG = "System.Int64";
				TYPE_SBYTE = "System.SByte";
				TYPE_SHORT = "System.Int16";
				TYPE_UINT = "System.UInt32";
				TYPE_ULONG = "System.UInt64";
				TYPE_USHORT = "System.UInt16";
				TYPE_STRING = "System.String";
				TYPE_OBJECT = "System.Object";
				TYPE_TYPE = "System.Type";
				TYPE_ARRAY = "System.Array";
				TYPE_DELEGATE = "System.Delegate";
				TYPE_ICLONEABLE = "System.ICloneable";
				TYPE_VALUETYPE = "System.ValueType";
				TYPE_DELPHI_PREFIX = "elrevia.delphi.system.";
				TYPE_DELPHI_NO_SYSTEM_PREFIX = "elrevia.delphi.";
				TYPE_DELPHI_LONGINT = "elrevia.delphi.system.longint";
				TYPE_DELPHI_LONGWORD = "elrevia.delphi.system.longword";
				TYPE_DELPHI_NATIVEINT = "elrevia.delphi.system.nativeint";
				TYPE_DELPHI_NATIVEUINT = "elrevia.delphi.system.nativeuint";
				TYPE_DELPHI_ANSICHAR = "elrevia.delphi.system.ansichar";
				TYPE_DELPHI_WIDECHAR = "elrevia.delphi.system.widechar";
				TYPE_DELPHI_PANSICHAR = "elrevia.delphi.system.pansichar";
				TYPE_DELPHI_PWIDECHAR = "elrevia.delphi.system.pwidechar";
				TYPE_DELPHI_BYTEBOOL = "elrevia.delphi.system.bytebool";
				TYPE_DELPHI_WORDBOOL = "elrevia.delphi.system.wordbool";
				TYPE_DELPHI_LONGBOOL = "elrevia.delphi.system.longbool";
				TYPE_DELPHI_REAL = "elrevia.delphi.system.real";
				TYPE_DELPHI_EXTENDED = "elrevia.delphi.system.extended";
				TYPE_DELPHI_REAL48 = "elrevia.delphi.system.real48";
				TYPE_DELPHI_COMP = "elrevia.delphi.system.comp";
				TYPE_DELPHI_SHORTSTRING = "elrevia.delphi.system.shortstring";
				TYPE_DELPHI_ANSISTRING = "elrevia.delphi.system.ansistring";
				TYPE_DELPHI_WIDESTRING = "elrevia.delphi.system.widestring";
				TYPE_DELPHI_TINTERFACEDOBJECT = "elrevia.delphi.system.tinterfacedobject";
				TYPE_DELPHI_IINTERFACE = "elrevia.delphi.system.iinterface";
			}
			{
				// Each row is a Delphi type name in column 0 and a qualified name in column 1,
				// either a System.* name or an elrevia.delphi.system.* name. Adding a row means
				// raising the first dimension from 34, or the new index throws
				// IndexOutOfRangeException.
				conversion = new System.String[34, 2];
				conversion[0, 0] = "Integer"; conversion[0, 1] = TYPE_INT;
				conversion[1, 0] = "Cardinal"; conversion[1, 1] = TYPE_UINT;
				conversion[2, 0] = "Byte"; conversion[2, 1] = TYPE_BYTE;
				conversion[3, 0] = "Shortint"; conversion[3, 1] = TYPE_SBYTE;
				conversion[4, 0] = "Word"; conversion[4, 1] = TYPE_USHORT;
				conversion[5, 0] = "Smallint"; conversion[5, 1] = TYPE_SHORT;
				conversion[6, 0] = "Int64"; conversion[6, 1] = TYPE_LONG;
				conversion[7, 0] = "Uint64"; conversion[7, 1] = TYPE_ULONG;
				conversion[8, 0] = "LongWord"; conversion[8, 1] = TYPE_DELPHI_LONGWORD;
				conversion[9, 0] = "NativeInt"; conversion[9, 1] = TYPE_DELPHI_NATIVEINT;
				conversion[10, 0] = "NativeUInt"; conversion[10, 1] = TYPE_DELPHI_NATIVEUINT;
				conversion[11, 0] = "Longint"; conversion[11, 1] = TYPE_DELPHI_LONGINT;
				conversion[12, 0] = "Char"; conversion[12, 1] = TYPE_CHAR;
				conversion[13, 0] = "Ansichar"; conversion[13, 1] = TYPE_DELPHI_ANSICHAR;
				conversion[14, 0] = "WideChar"; conversion[14, 1] = TYPE_DELPHI_WIDECHAR;
				conversion[15, 0] = "PAnsiChar"; conversion[15, 1] = TYPE_DELPHI_PANSICHAR;
				conversion[16, 0] = "PWideChar"; conversion[16, 1] = TYPE_DELPHI_PWIDECHAR;
				conversion[17, 0] = "Boolean"; conversion[17, 1] = TYPE_BOOL;
				conversion[18, 0] = "ByteBool"; conversion[18, 1] = TYPE_DELPHI_BYTEBOOL;
				conversion[19, 0] = "WordBool"; conversion[19, 1] = TYPE_DELPHI_WORDBOOL;
				conversion[20, 0] = "LongBool"; conversion[20, 1] = TYPE_DELPHI_LONGBOOL;
				conversion[21, 0] = "Single"; conversion[21, 1] = TYPE_FLOAT;
				conversion[22, 0] = "Double"; conversion[22, 1] = TYPE_DOUBLE;
				conversion[23, 0] = "Real"; conversion[23, 1] = TYPE_DELPHI_REAL;
				conversion[24, 0] = "Extended"; conversion[24, 1] = TYPE_DELPHI_EXTENDED;
				conversion[25, 0] = "Real48"; conversion[25, 1] = TYPE_DELPHI_REAL48;
				conversion[26, 0] = "Comp"; conversion[26, 1] = TYPE_DELPHI_COMP;
				conversion[27, 0] = "String"; conversion[27, 1] = TYPE_STRING;
				conversion[28, 0] = "ShortString"; conversion[28, 1] = TYPE_DELPHI_SHORTSTRING;
				conversion[29, 0] = "AnsiString"; conversion[29, 1] = TYPE_DELPHI_ANSISTRING;
				conversion[30, 0] = "WideString"; conversion[30, 1] = TYPE_DELPHI_WIDESTRING;
				conversion[31, 0] = "TObject"; conversion[31, 1] = TYPE_OBJECT;
				conversion[32, 0] = "TInterfacedObject"; conversion[32, 1] = TYPE_DELPHI_TINTERFACEDOBJECT;
				conversion[33, 0] = "IUnknown"; conversion[33, 1] = TYPE_DELPHI_IINTERFACE;
				SimpleTypes = fillSimpleTypes();
			}
			{
				// Duplicates must not be added here: fillReserved uses Hashtable.Add, which throws
				// on a repeated key under the case-insensitive comparer, and inside a static
				// constructor that makes every later use of the class fail with
				// TypeInitializationException.
				reserved_words = new System.String[]{"and", "else", "inherited", "packed", "then", "array", "end", "initialization", "procedure", "threadvar", "as", "except", "inline", "program", "to", "asm", "exports", "interface", "property", "try", "begin", "file", "is", "raise", "type", "case", "final", "label", "record", "unit", "class", "finalization", "library", "repeat", "unsafe", "const", "finally", "mod", "resourcestring", "until", "constructor", "for", "nil", "sealed", "uses", "destructor", "function", "not", "set", "var", "dispinterface", "goto", "object", "shl", "while", "div", "if", "of", "shr", "with", "do", "implementation", "or", "static", "xor", "downto", "in", "out", "string"};
				Reserved = fillReserved();
			}
			// Built last because its values are the TYPE_ strings assigned in the first block.
			QN2Canonical = fillQN2Canonical();
		}


		// types conversion
		public static System.String[,] conversion;


		/// <summary>
		/// Case-insensitive map from the Delphi names in conversion column 0 to their column 1
		/// targets.
		/// </summary>
		private static System.Collections.Hashtable SimpleTypes;
		
		private static System.Collections.Hashtable fillSimpleTypes()
		{
			System.Collections.Hashtable SimpleTypes = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
			// Length of a two-dimensional array counts every element, so 34 rows times 2 columns
			// gives 68, and 68 / 2 yields the 34 rows to copy.
			for (int i = 0; i < conversion.Length / 2; i++)
			{
				// The indexer, unlike Add, overwrites, so a row whose name repeats an earlier one
				// in any casing replaces it instead of throwing.
				SimpleTypes[conversion[i, 0]] = conversion[i, 1];
			}
			return SimpleTypes;
		}


		/// <summary>
		/// Matching ignores case, so "integer" and "INTEGER" both return true; a null name makes
		/// Hashtable.ContainsKey throw ArgumentNullException.
		/// </summary>
		public static bool IsSimpleTypeName(System.String name)
		{
			return SimpleTypes.ContainsKey(name);
		}
		
		
		/// <summary>
		/// Returns the column 1 entry for a Delphi type name, matched without regard to case, or
		/// null when the name is not in the table. For example "cardinal" gives "System.UInt32",
		/// while "Longint" gives "elrevia.delphi.system.longint" rather than a System.* name.
		/// </summary>
		public static System.String getAliasedTypeQualifiedName(System.String predefinedType)
		{
			if (SimpleTypes.ContainsKey(predefinedType))
				return (System.String) SimpleTypes[predefinedType];
			
			return null;
		}
		
		
		// Keywords
		public static System.String[] reserved_words;
        /// <summary>
        /// Used only as a set: fillReserved stores null as every value, so only key membership
        /// carries meaning.
        /// </summary>
        private static IDictionary Reserved;


		private static System.Collections.Hashtable fillReserved()
		{
			System.Collections.Hashtable Reserved = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
			for (int i = 0; i < reserved_words.Length; i++)
				Reserved.Add(reserved_words[i], null);
			return Reserved;
		}

		/// <summary>
		/// Case-insensitive membership test against reserved_words, e.g. "Begin" and "BEGIN" both
		/// count; a null name throws NullReferenceException from ToLower before the lookup.
		/// </summary>
		public static bool IsKW(System.String name)
		{
			return Reserved.Contains(name.ToLower());
		}
		
		
		// aliases tables
		private static System.Collections.Hashtable QN2Canonical;

		
		/// <summary>
		/// Targets are mixed: most are System.* names, but a few point to other Delphi names, such
		/// as "system.pchar" to "system.pansichar". TransformQN2Canonical looks up only once, so
		/// such a target is returned as it is and not mapped again.
		/// </summary>
		private static System.Collections.Hashtable fillQN2Canonical()
		{
			System.Collections.Hashtable QN2Canonical = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
			QN2Canonical["system.longint"] = TYPE_INT;
			QN2Canonical["system.longword"] = TYPE_UINT;
			QN2Canonical["system.ansichar"] = TYPE_CHAR;
			QN2Canonical["system.bytebool"] = TYPE_BOOL;
			QN2Canonical["system.wordbool"] = TYPE_BOOL;
			QN2Canonical["system.longbool"] = TYPE_BOOL;
			QN2Canonical["system.ansistring"] = TYPE_STRING;
			QN2Canonical["system.textfile"] = "system.text";
			QN2Canonical["system.pchar"] = "system.pansichar";
			QN2Canonical["elrevia.delphi.system.longint"] = TYPE_INT;
			QN2Canonical["elrevia.delphi.system.longword"] = TYPE_UINT;
			QN2Canonical["elrevia.delphi.system.bytebool"] = TYPE_BOOL;
			QN2Canonical["elrevia.delphi.system.wordbool"] = TYPE_BOOL;
			QN2Canonical["elrevia.delphi.system.longbool"] = TYPE_BOOL;
			QN2Canonical["elrevia.delphi.system.widechar"] = TYPE_CHAR;
			QN2Canonical["elrevia.delphi.system.comp"] = TYPE_LONG;
			QN2Canonical["elrevia.delphi.system.real"] = TYPE_DOUBLE;
			QN2Canonical["elrevia.delphi.system.widestring"] = TYPE_STRING;
			QN2Canonical["elrevia.delphi.system.tinterfacedobject"] = TYPE_OBJECT;
			QN2Canonical["elrevia.delphi.system.pchar"] = "elrevia.delphi.system.pwidechar";
			return QN2Canonical;
		}

		
		/// <summary>
		/// Returns the canonical name for a qualified type name, or the name unchanged when no
		/// alias applies. For example "Elrevia.Delphi.System.Comp" matches without regard to case
		/// and yields "System.Int64", while "System.Int32" has no entry and comes back as given.
		/// </summary>
		public static System.String TransformQN2Canonical(System.String qualified, SciElement elem)
		{
			if (elem != null)
			{
				// Only a DcuTypedef that has an OriginalType changes the input. Any other element,
				// or null, leaves qualified as passed in.
				if (elem is DcuTypedef)
				{
					DcuTypedef typedef = (DcuTypedef) elem;
					if (((SciTypeDef)typedef).OriginalType != null)
					{
						// The caller's string is discarded here, and the typedef's original type
						// text is what gets mapped, so a typedef of Longint resolves through the
						// Longint entry.
						qualified = ((SciTypeDef)typedef).OriginalType.ReferenceText;
					}
				}
			}
			
			// A null qualified, with no typedef to replace it, makes ContainsKey throw
			// ArgumentNullException.
			if (QN2Canonical.ContainsKey(qualified))
				return (System.String) QN2Canonical[qualified];
			
			return qualified;
		}
	}
}
