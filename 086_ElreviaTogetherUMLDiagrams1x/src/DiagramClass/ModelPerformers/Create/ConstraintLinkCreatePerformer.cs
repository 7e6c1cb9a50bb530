using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// Creates a constraint link (from a constraint to the element it constrains); a second link
	/// from the same constraint to the same element is refused: the element already holds the
	/// constraint's uin in a @mod__constraintReferencedElement property (set by
	/// ConstraintLinkPostCreatePerformer, cleared by ConsraintLinkPostDeletePerformer). Written from
	/// its callers (the class model provider, EditConstraintsAction) and those siblings.
	/// </summary>
	public class ConstraintLinkCreatePerformer : DMCreateLinkPerformer
	{
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			if (!base.CanCreate(parent, childMetaclass, template, source, destination))
				return false;
			if (source == null || destination == null)
				return true;
			return !IsReferenced(destination, source.getUniqueName().getUin());
		}

		/// <summary>The element holds the constraint's uin among its constraint references.</summary>
		internal static bool IsReferenced(Entity constrained, string constraintUin)
		{
			PropertyEnumeration references = ((PropertyMap)constrained).properties(REFERENCE_PROPERTY);
			while (references != null && references.hasMoreElements())
			{
				if (references.next().getValue() == constraintUin)
					return true;
			}
			return false;
		}

		internal const string REFERENCE_PROPERTY = "@mod__constraintReferencedElement";
	}
}
