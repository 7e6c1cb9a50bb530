using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Children;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Children
{
	/// <summary>
	/// Class returns children of a package
	/// </summary>
	internal class DelphiPackageChildrenPerformer : NamespaceChildEntitiesPerformer
	{		
		/// <summary>
		/// Constructor
		/// </summary>
		public DelphiPackageChildrenPerformer(){}

		/// <summary>
		/// Specifies which elements can be children of package
		/// </summary>
		/// <param name="kind">kind of the element which is in question</param>
		/// <returns>true if the element can be child of package, false otherwise</returns>
		override protected bool IsValidSciKind(SciElementKind kind)
		{
			// Only these kinds are listed under a package; members such as operations or
			// properties are filtered out.
			switch(kind)
			{
				case SciElementKind.Namespace:
				case SciElementKind.Class:
				case SciElementKind.Interface:
				case SciElementKind.Enum:
				case SciElementKind.Module:
				case SciElementKind.Delegate:
					return true;
				default:
					return false;
			}
		}
	}
}
