using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Children;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Children
{
	/// <summary>
	/// Class returns children of a project in containment root
	/// </summary>
	internal class DelphiProjectChildrenPerformer : ProjectChildNodesPerformer
	{
		/// <summary>
		/// Specifies which elements can be children of project
		/// </summary>
		/// <param name="kind">kind of the element which is in question</param>
		/// <returns>true if the element can be child of project, false otherwise</returns>
		override protected bool IsValidSciKind(SciElementKind kind)
		{
			// The same kinds are accepted as under a package, so units and delegates can also sit
			// directly in the project root.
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
