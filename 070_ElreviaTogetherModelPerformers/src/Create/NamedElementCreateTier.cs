using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// This class implements performer for named elements <br/>
	/// NamedElementCreateTier is a common ancestor for performers of named elements.
	/// </summary>
	public class NamedElementCreateTier : SciCreateNodePerformer
	{

		/// <summary>
		/// Rename the element based on its template properties
		/// 
		/// ModelPerformers: Overrides SciCreateNodePerformer.afterCreateSciElement
		/// </summary>
		protected override void afterCreateSciElement(SciElement sciElement, Entity template)
		{
			string name = this.getTemplateElementProperty(template,
				"$name", true);
			// The template name is applied only when it is non-empty and the code element accepts
			// it; otherwise the default name stays.
			if (name != null && name.Length > 0 && sciElement.CanSetName(name))
			{
				sciElement.Name = name;
			}

		}

	}// NamedElementCreateTier
}
