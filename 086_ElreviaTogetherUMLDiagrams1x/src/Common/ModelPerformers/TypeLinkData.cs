using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for TypeLinkData.
	/// </summary>
	internal class TypeLinkData : LinkMetaData
	{

		/// <summary>
		/// Registers link metadata "TypeLink"; the meaning of the flag and the second name lies in
		/// LinkMetaData.
		/// </summary>
		public TypeLinkData()
			: base("TypeLink", true, "TypeLink")
		{ }
	}
}
