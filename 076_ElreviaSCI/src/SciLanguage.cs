/*
 * Lowercase string constants that name languages. The SciModel lookups, such as GetFactory,
 * GetGenericFactory, GetLanguageHelper and IsLanguageSupported, take a language as a string.
 */
namespace Elrevia.SCI
{
	public class SciLanguage
	{
		public const string Design = "design";
		public const string Java = "java";
		public const string CPP = "cpp";
		public const string OCobol = "ocobol";
		public const string Delphi = "delphi";
		public const string VBasic = "vbasic";
		public const string IDL = "idl";
		public const string COMIDL = "comidl";
		public const string CSharp = "csharp";
		public const string VBNET = "vbnet";
		public const string MSIL = "msil";
	}
}
