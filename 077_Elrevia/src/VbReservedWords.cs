/*
 * Answers whether a token is a VB keyword or a VB primitive type name by lowercasing it and
 * scanning fixed lowercase word lists, and keeps a map from framework type names to their VB
 * spellings. The lists are plain arrays searched one entry at a time, so their order does not
 * affect the result. The map is filled by the static constructor, which runs before the first use
 * of any static member, so callers see it populated.
 */
using System;
using System.Collections;

/// <summary>
/// The purpose of this class is provide various information on keywords validation, etc.
/// </summary>
internal class VbReservedWords
{
    // utility methods
    internal static bool IsPrimitiveTypeName(string token)
    {
        // The token is lowercased and compared with entries that are already lowercase, so
        // "Integer", "INTEGER" and "integer" all return true. A null token throws
        // NullReferenceException at ToLower, and an empty string matches no entry and returns
        // false.
        foreach (string key in VBTypeWords)
        {
            if (key.Equals(token.ToLower()))
            {
                // Returns at the first matching entry; the rest of the list is not scanned.
                return true;
            }
        }
        // Reached only when no entry matched, for example for "int" or "Int32", which are not in
        // the VB list even though they name the same type as "integer".
        return false;
    }
    /// <summary>
    /// Uses the same lowercase-and-scan approach over VBKeywords. Every word in VBTypeWords also
    /// appears in VBKeywords, so any token for which IsPrimitiveTypeName is true is also a keyword
    /// here; the reverse does not hold, since "dim" is a keyword but not a type name.
    /// </summary>
    internal static bool IsKeyword(string token)
    {
        foreach (string key in VBKeywords)
        {
            // The list includes literal words such as "true", "false" and "nothing", and words
            // such as "gosub", "wend", "variant" and "let", so those tokens also count as
            // keywords.
            if (key.Equals(token.ToLower()))
            {
                return true;
            }
        }
        // Reached for any token not listed, for example "var" or "foreach", while "each" on its
        // own returns true.
        return false;
    }

    /// <summary>
    /// Converts .NET types to VB keywords.
    /// </summary>
	internal static Hashtable typeNameMap = new Hashtable();

    /// <summary>
    /// Lowercase VB names of the primitive types, eleven in all, one for each typeNameMap value;
    /// for example "integer" pairs with the value "Integer" for System.Int32. If a type is added to
    /// the map, IsPrimitiveTypeName recognizes its VB name only once the lowercase form is listed
    /// here as well.
    /// </summary>
    static string[] VBTypeWords = new String[] {"boolean",
                                                "date",
                                                "char",
                                                "string",
                                                "decimal",
                                                "byte",
                                                "short",
                                                "integer",
                                                "long",
                                                "single",                                                   
                                                "double"
                                                };
    /// <summary>
    /// Lowercase VB reserved words checked by IsKeyword. Entries must stay lowercase, because the
    /// token is lowercased before comparing, so a mixed-case entry such as "AddHandler" could never
    /// match. The words are listed alphabetically, which helps a reader find one, but the scan is
    /// linear and does not depend on that order.
    /// </summary>
    static string[] VBKeywords = new String[] {"addhandler"       ,
                                                  "addressof"        ,
                                                  "alias"            ,
                                                  "and"              ,
                                                  "andalso"          ,
                                                  "ansi"             ,
                                                  "as"               ,
                                                  "assembly"         ,
                                                  "auto"             ,
                                                  "boolean"          ,
                                                  "byref"            ,
                                                  "byte"             ,
                                                  "byval"            ,
                                                  "call"             ,
                                                  "case"             ,
                                                  "catch"            ,
                                                  "cbool"            ,
                                                  "cbyte"            ,
                                                  "cchar"            ,
                                                  "cdate"            ,
                                                  "cdbl"             ,
                                                  "cdec"             ,
                                                  "char"             ,
                                                  "cint"             ,
                                                  "class"            ,
                                                  "clng"             ,
                                                  "cobj"             ,
                                                  "const"            ,
                                                  "cshort"           ,
                                                  "csng"             ,
                                                  "cstr"             ,
                                                  "ctype"            ,
                                                  "date"             ,
                                                  "decimal"          ,
                                                  "declare"          ,
                                                  "default"          ,
                                                  "delegate"         ,
                                                  "dim"              ,
                                                  "directcast"       ,
                                                  "do"               ,
                                                  "double"           ,
                                                  "each"             ,
                                                  "else"             ,
                                                  "elseif"           ,
                                                  "end"              ,
                                                  "endif"            ,
                                                  "enum"             ,
                                                  "erase"            ,
                                                  "error"            ,
                                                  "event"            ,
                                                  "exit"             ,
                                                  "false"            ,
                                                  "finally"          ,
                                                  "for"              ,
                                                  "friend"           ,
                                                  "function"         ,
                                                  "get"              ,
                                                  "gettype"          ,
                                                  "gosub"            ,
                                                  "goto"             ,
                                                  "handles"          ,
                                                  "if"               ,
                                                  "implements"       ,
                                                  "imports"          ,
                                                  "in"               ,
                                                  "inherits"         ,
                                                  "integer"          ,
                                                  "interface"        ,
                                                  "is"               ,
                                                  "let"              ,
                                                  "lib"              ,
                                                  "like"             ,
                                                  "long"             ,
                                                  "loop"             ,
                                                  "me"               ,
                                                  "mod"              ,
                                                  "module"           ,
                                                  "mustinherit"      ,
                                                  "mustoverride"     ,
                                                  "mybase"           ,
                                                  "myclass"          ,
                                                  "namespace"        ,
                                                  "new"              ,
                                                  "next"             ,
                                                  "not"              ,
                                                  "nothing"          ,
                                                  "notinheritable"   ,
                                                  "notoverridable"   ,
                                                  "object"           ,
                                                  "on"               ,
                                                  "option"           ,
                                                  "optional"         ,
                                                  "or"               ,
                                                  "orelse"           ,
                                                  "overloads"        ,
                                                  "overridable"      ,
                                                  "overrides"        ,
                                                  "paramarray"       ,
                                                  "preserve"         ,
                                                  "private"          ,
                                                  "property"         ,
                                                  "protected"        ,
                                                  "public"           ,
                                                  "raiseevent"       ,
                                                  "readonly"         ,
                                                  "redim"            ,
                                                  "rem"              ,
                                                  "removehandler"    ,
                                                  "resume"           ,
                                                  "return"           ,
                                                  "select"           ,
                                                  "set"              ,
                                                  "shadows"          ,
                                                  "shared"           ,
                                                  "short"            ,
                                                  "single"           ,
                                                  "static"           ,
                                                  "step"             ,
                                                  "stop"             ,
                                                  "string"           ,
                                                  "structure"        ,
                                                  "sub"              ,
                                                  "synclock"         ,
                                                  "then"             ,
                                                  "throw"            ,
                                                  "to"               ,
                                                  "true"             ,
                                                  "try"              ,
                                                  "typeof"           ,
                                                  "unicode"          ,
                                                  "until"            ,
                                                  "variant"          ,
                                                  "wend"             ,
                                                  "when"             ,
                                                  "while"            ,
                                                  "with"             ,
                                                  "withevents"       ,
                                                  "writeonly"        ,
                                                  "xor"
                                              };
    /// <summary>
    /// Fills typeNameMap with full framework type names as keys and VB type keywords as values.
    /// Hashtable compares string keys case-sensitively by default, so typeNameMap["System.Int32"]
    /// gives "Integer", while "system.int32" or the short name "Int32" gives null, which is what
    /// the Hashtable indexer returns for a missing key. The values are capitalized as they appear
    /// in VB code, unlike the lowercase lists above.
    /// </summary>
    static VbReservedWords()
    {
		typeNameMap["System.Boolean"] = "Boolean";
		// System.DateTime maps to Date, so the VB name is not always the framework name without
		// its namespace prefix.
		typeNameMap["System.DateTime"] = "Date"; 
		typeNameMap["System.Char"] = "Char"; 
		typeNameMap["System.String"] = "String";
		typeNameMap["System.Decimal"] = "Decimal"; 
		// Byte is the only byte-sized entry; System.SByte and the unsigned types UInt16, UInt32
		// and UInt64 have no entry, so they look up as null.
		typeNameMap["System.Byte"] = "Byte"; 
		// The signed integer sizes use VB names: Int16 becomes Short, Int32 becomes Integer and
		// Int64 becomes Long.
		typeNameMap["System.Int16"] = "Short"; 
		typeNameMap["System.Int32"] = "Integer"; 
		typeNameMap["System.Int64"] = "Long"; 
		// The floating-point types keep their names: the 32-bit System.Single is Single and the
		// 64-bit System.Double is Double.
		typeNameMap["System.Single"] = "Single"; 
		typeNameMap["System.Double"] = "Double"; 
   }
}
