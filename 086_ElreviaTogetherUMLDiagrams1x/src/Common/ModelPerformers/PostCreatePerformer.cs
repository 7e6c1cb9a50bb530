/*
 * After a child entity is created, refreshes the elements that depend on the parent through
 * PerformerUtils; the child and template are ignored.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for PostCreatePerformer.
	/// </summary>
	public class PostCreatePerformer : BasicPostCreatePerformer
	{
		public PostCreatePerformer()
		{}

		protected override void PostCreate(Entity parent, Entity child, Entity template)
		{
			PerformerUtils.RefreshDepedantElements(parent);
		}
	}
}
