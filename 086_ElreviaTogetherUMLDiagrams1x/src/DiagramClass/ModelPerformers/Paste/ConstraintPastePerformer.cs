using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste
{
	/// <summary>
	/// Pastes a constraint as a design node; its copy also takes the original's constraint links to
	/// the same constrained elements (their create and post-create performers record the new
	/// constraint on each), so a copied constraint constrains what the original does. Written from
	/// its callers (the class model provider, "PasteElement" of Constraint), EditConstraintsAction
	/// (a constraint is made with its link) and the constraint link performers.
	/// </summary>
	public class ConstraintPastePerformer : DMPasteNodePerformer
	{
		protected override Element Copy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
		{
			Element copy = base.Copy(element, container, buffer, template);
			Entity constraint = copy as Entity;
			if (constraint == null)
				return copy;
			EntityEnumeration children = GetEntity(element).childEntities();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				Elrevia.Together.OpenAPI3.Model.Elements.Link link = child as Elrevia.Together.OpenAPI3.Model.Elements.Link;
				if (link == null || child.getUniqueName().getMetaclass() != CONSTRAINT_LINK || !(link.Destination is Entity))
					continue;
				try
				{
					constraint.createChildEntity(CONSTRAINT_LINK, TemplateHelper.CreateTemplateForLink(constraint, (Entity)link.Destination));
				}
				catch (VetoException)
				{
				}
			}
			return copy;
		}

		private const string CONSTRAINT_LINK = "ConstraintLink";
	}
}
