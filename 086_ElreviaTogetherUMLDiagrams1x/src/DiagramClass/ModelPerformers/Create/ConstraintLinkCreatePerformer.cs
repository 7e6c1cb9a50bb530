using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// Creates a constraint link (from a constraint, its parent, to the element it constrains); a
	/// second link from the same constraint to the same element is refused. Written from its callers
	/// (the class model provider, EditConstraintsAction, which counts a constraint's links among its
	/// children) and the constraint link performers.
	/// </summary>
	public class ConstraintLinkCreatePerformer : DMCreateLinkPerformer
	{
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			if (!base.CanCreate(parent, childMetaclass, template, source, destination))
				return false;
			if (source == null || destination == null)
				return true;
			EntityEnumeration children = source.childEntities();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				if (child.getUniqueName().getMetaclass() == CONSTRAINT_LINK && !child.isDeleted()
					&& ((Elrevia.Together.OpenAPI3.Model.Elements.Link)child).Destination == destination)
					return false;
			}
			return true;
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

		private const string CONSTRAINT_LINK = "ConstraintLink";
		internal const string REFERENCE_PROPERTY = "@mod__constraintReferencedElement";
	}
}
