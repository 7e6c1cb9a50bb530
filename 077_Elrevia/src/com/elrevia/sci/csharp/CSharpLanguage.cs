using Elrevia.SCI;

namespace com.elrevia.sci.csharp
{
	/// <summary>
	/// What the C# language says of a type element: whether it is a simple (numeric or char)
	/// type, a struct or an enum.
	/// </summary>
	internal static class CSharpLanguage
	{
		private static readonly string[] simpleTypes = {
			"System.SByte", "System.Byte", "System.Int16", "System.UInt16", "System.Int32", "System.UInt32",
			"System.Int64", "System.UInt64", "System.Char", "System.Single", "System.Double", "System.Decimal" };

		internal static bool isSimpleType(com.tormera.openapi.sci.SciElement element)
		{
			return System.Array.IndexOf(simpleTypes, ((Elrevia.SCI.SciElement)element).QualifiedName) >= 0;
		}

		internal static bool isStruct(com.tormera.openapi.sci.SciElement element)
		{
			return ((Elrevia.SCI.SciElement)element).Kind == SciElementKind.Struct;
		}

		internal static bool isEnum(com.tormera.openapi.sci.SciElement element)
		{
			return ((Elrevia.SCI.SciElement)element).Kind == SciElementKind.Enum;
		}
	}
}
