/*
 * Converts model property values between their readable form and the coded strings kept in
 * properties, using pairs of lookup tables that the constructor fills once. getInstance creates
 * one shared instance on its first call and registers it then with PropValueConverterManager, so
 * conversions made through the manager reach these tables. Each conversion method reads one table
 * and falls back to a fixed default when the key is missing. The stereotype methods wrap a
 * non-empty code in double angle brackets.
 */
using System;
using System.Collections;
using Elrevia.Together.Core.Util;
using Elrevia.Together.OpenAPI3.Properties;

namespace Elrevia.Together.ModelBasics.BasicPerformers {
	public class PropConverter : IPropValueConverter {

		/// <summary>
		/// Shared instance; it stays null until the first getInstance call.
		/// </summary>
		private static PropConverter instance = null;
		/// <summary>
		/// The constructor fills each table once. Hashtable.Add throws on a repeated key, so each
		/// key may appear only once per table.
		/// </summary>
		private Hashtable bool2Str = new Hashtable();
		private Hashtable str2Bool = new Hashtable();
		private Hashtable access2Str = new Hashtable();
		private Hashtable str2Access = new Hashtable();
		private Hashtable type2Str = new Hashtable();

		/// <summary>
		/// Holds the pairs of type2Str in reverse, from code back to type name.
		/// </summary>
		private Hashtable enum2str = new Hashtable();
		private Hashtable str2LinkType = new Hashtable();
		private Hashtable linkType2Str = new Hashtable();
		private Hashtable str2LinkDirected = new Hashtable();
		private Hashtable linkDirected2Str = new Hashtable();

		/// <summary>
		/// Registration with PropValueConverterManager happens only on the call that creates the
		/// instance.
		/// </summary>
		public static PropConverter getInstance() {
			if (instance == null) {
				instance = new PropConverter();
				PropValueConverterManager.setConverter(instance);
			}
			return instance;
		}

		public string getLinkCardinalityName( string sCode ) {
			return sCode;
		}

		/// <summary>
		/// An empty code gives an empty name, while a code such as "entity" becomes
		/// "&lt;&lt;entity&gt;&gt;". The other stereotype methods below follow the same rule.
		/// </summary>
		public string getLinkStereotypeName( string sCode ) {
			 
			string sName = "";
			if( sCode.Length > 0 )
			{
				sName = "<<" + sCode + ">>";
			}
			return sName;
		}


		public string getActorStereotypeName( string sCode ) {
			string sName = "";
			if (sCode.Length > 0) {
				sName = "<<" + sCode + ">>";
			}
			return sName;
		}

		public string getUseCaseStereotypeName( string sCode ) {
			string sName = "";
			if (sCode.Length > 0) {
				sName = "<<" + sCode + ">>";
			}
			return sName;
		}


		public string getClassStereotypeName( string sCode ) {
			string sName = "";
			if (sCode.Length > 0) {
				sName = "<<" + sCode + ">>";
			}
			return sName;
		}

		public string getPackageStereotypeName( string sCode ) {
			string sName = "";
			if (sCode.Length > 0) {
				sName = "<<" + sCode + ">>";
			}
			return sName;
		}

		public string getObjectStereotypeName( string sCode ) {
			string sName = "";
			if (sCode.Length > 0) {
				sName = "<<" + sCode + ">>";
			}
			return sName;
		}

		public string getComponentStereotypeName( string sCode ) {
			string sName = "";
			if( sCode.Length > 0)
			{
				sName = "<<" + sCode + ">>";
			}
			return sName;
		}




		/// <summary>
		/// Each helper fills its own tables, so the order of these calls does not matter. The
		/// constructor is protected, so instances normally come through getInstance.
		/// </summary>
		protected PropConverter() {
			init();
			visibility();
			enums();
			aggregation();
			linkDirected();
		}

		/// <summary>
		/// false gives "0" and true gives "1".
		/// </summary>
		public string Bool2Str(bool blnValue) {
			return (string) bool2Str[blnValue];
		}

		/// <summary>
		/// Only the exact keys "1" and "True" give true, so "true" in lower case or "yes" gives
		/// false. The null check comes first because a Hashtable rejects a null key.
		/// </summary>
		public bool Str2Bool(string sValue) {
			if (sValue == null) {
				return false;
			}
			else {
				return (str2Bool.Contains(sValue) &&
					(bool) str2Bool[sValue]);
			}
		}

		/// <summary>
		/// Maps a C# access keyword to its code, so "protected internal" gives "1". An unknown
		/// keyword gives "0", the code for public.
		/// </summary>
		public string Access2Str(string sValue) {
			object vObj = access2Str[sValue];
			if (vObj is string) {
				return (string) vObj;
			}
			else {
				return "0";
			}
		}

		/// <summary>
		/// Reverses Access2Str, so "4" gives "private" and any unknown code gives "public".
		/// </summary>
		public string Str2Access(string sValue) {
			object vObj = str2Access[sValue];
			if (vObj is string) {
				return (string) vObj;
			}
			else {
				return "public";
			}
		}

		/// <summary>
		/// Maps a type keyword to its code, so "int" gives "6".
		/// </summary>
		public string Type2Str(string sValue) {
			string strResult = null;
			object obj = type2Str[ sValue ];
			if (obj is string) {
				strResult = (string) obj;
			}
			else {
				//should not happen. Just to be safe, return
				//the code of object:
				strResult = "8";
			}
			return strResult;
		}

		/// <summary>
		/// A link type with no entry gives an empty string.
		/// </summary>
		public string LinkType2Str(string sValue) {
			string strRet = null;
			strRet = (string)linkType2Str[sValue];
			if (null == strRet) {
				strRet = "";
			}
			return strRet;
		}

		/// <summary>
		/// A null or unknown name falls back to the entry under the empty key, which aggregation()
		/// sets to ASSOCIATION. "aggregationByValue" maps to COMPOSITION.
		/// </summary>
		public string Str2LinkType(string sValue) {
			string strRet = null;
			if (null != sValue) {
				strRet = (string)str2LinkType[sValue];
			}
			if (null == strRet) {
				strRet = (string)str2LinkType[""];
			}
			return strRet;
		}

		/// <summary>
		/// Unlike Str2LinkType, a null or unknown name gives an empty string and not a default
		/// direction.
		/// </summary>
		public string Str2LinkDirected(string sValue) {
			string strRet = null;
			if (null != sValue) {
				strRet = (string)str2LinkDirected[sValue];
			}
			if (null == strRet) {
				strRet = "";
			}
			return strRet;
		}

		public string LinkDirected2Str(string sValue) {
			string strRet = null;
			strRet = (string)linkDirected2Str[sValue];
			if (null == strRet) {
				strRet = "";
			}
			return strRet;
		}

		private void init () {
			//bool
			bool2Str.Add(false, "0");
			bool2Str.Add(true, "1");

			str2Bool.Add("0", false);
			str2Bool.Add("1", true);
			// bool.ToString gives "False" and "True", so these capitalised words are accepted as
			// well as the digits.
			str2Bool.Add(false.ToString(), false);
			str2Bool.Add(true.ToString(), true);
		}

		private void visibility () {
			// Codes run from "0" for public to "4" for private, and str2Access holds the exact
			// reverse.
			access2Str.Add("public", "0");
			access2Str.Add("protected internal", "1");
			access2Str.Add("protected", "2");
			access2Str.Add("internal", "3");
			access2Str.Add("private", "4");
			str2Access.Add("0", "public");
			str2Access.Add("1", "protected internal");
			str2Access.Add("2", "protected");
			str2Access.Add("3", "internal");
			str2Access.Add("4", "private");
		}

		private void enums () {
			// Sixteen C# type keywords get the codes "0" to "15".
			type2Str.Add("bool", "0");
			type2Str.Add("byte", "1");
			type2Str.Add("char", "2");
			type2Str.Add("decimal", "3");
			type2Str.Add("double", "4");
			type2Str.Add("float", "5");
			type2Str.Add("int", "6");
			type2Str.Add("long", "7");
			type2Str.Add("object", "8");
			type2Str.Add("sbyte", "9");
			type2Str.Add("short", "10");
			type2Str.Add("string", "11");
			type2Str.Add("uint", "12");
			type2Str.Add("ulong", "13");
			type2Str.Add("ushort", "14");
			type2Str.Add("void", "15");

			enum2str.Add("0", "bool");
			enum2str.Add("1", "byte");
			enum2str.Add("2", "char");
			enum2str.Add("3", "decimal");
			enum2str.Add("4", "double");
			enum2str.Add("5", "float");
			enum2str.Add("6", "int");
			enum2str.Add("7", "long");
			enum2str.Add("8", "object");
			enum2str.Add("9", "sbyte");
			enum2str.Add("10", "short");
			enum2str.Add("11", "string");
			enum2str.Add("12", "uint");
			enum2str.Add("13", "ulong");
			enum2str.Add("14", "ushort");
			enum2str.Add("15", "void");

		}

		private void aggregation() {
			// The empty string stands for a plain association, which is why Str2LinkType can use
			// it as its fallback key.
			str2LinkType.Add("", PropertiesValue.LinkType.ASSOCIATION);
			str2LinkType.Add("aggregation", PropertiesValue.LinkType.AGGREGATION);
			str2LinkType.Add("aggregationByValue", PropertiesValue.LinkType.COMPOSITION);

			linkType2Str.Add(PropertiesValue.LinkType.ASSOCIATION, "");
			linkType2Str.Add(PropertiesValue.LinkType.AGGREGATION, "aggregation");
			linkType2Str.Add(PropertiesValue.LinkType.COMPOSITION, "aggregationByValue");
		}

		private void linkDirected() {
			str2LinkDirected.Add("Automatic", PropertiesValue.LinkDirected.AUTOMATIC);
			str2LinkDirected.Add("Directed", PropertiesValue.LinkDirected.DIRECTED);
			str2LinkDirected.Add("Undirected", PropertiesValue.LinkDirected.UNDIRECTED);

			linkDirected2Str.Add(PropertiesValue.LinkDirected.AUTOMATIC, "Automatic");
			linkDirected2Str.Add(PropertiesValue.LinkDirected.DIRECTED, "Directed");
			linkDirected2Str.Add(PropertiesValue.LinkDirected.UNDIRECTED, "Undirected");

		}

	}
}
