using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// Creates the value specification of a constraint (the child that holds its body, see
	/// ConstraintData): a constraint has one, so a second is refused. Written from its callers
	/// (the class model provider, ConstraintPostCreatePerformer).
	/// </summary>
	public class ValueSpecificationCreatePerformer : DMCreateNodePerformer
	{
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template)
		{
			return base.CanCreate(parent, childMetaclass, template)
				&& ModelSearchHelper.FindFirstChildEntityByMetaclass(parent, VALUE_SPECIFICATION) == null;
		}

		internal const string VALUE_SPECIFICATION = "ValueSpecification";
	}
}
