using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// The "$name" of a member whose name must be unique in its owner (Types.IsUnique: classes,
	/// interfaces, association classes, operations, constructors, attributes, packages): a blank
	/// name is refused, and so is a name that gives the element the qualified name of another such
	/// element beside it (an operation's qualified name keeps its parameter types, so overloads
	/// stand). The qualified names are what the redefines, throws and type properties resolve.
	/// Written from its callers (the class model provider) and subclasses.
	/// </summary>
	public abstract class UniqueMemberNamePropertyPerformer : NotEmptyElementNamePropertyPerformer
	{
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return base.CanSetValue(element, propName, propValue, template)
				&& !IsNameTaken(element, propValue.Trim());
		}

		/// <summary>Whether another unique element in the element's owner already stands under the
		/// qualified name this name would give the element.</summary>
		protected static bool IsNameTaken(Element element, string name)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity owner = entity == null ? null : entity.getParent();
			if (owner == null)
				return false;
			string key = name + Signature(entity);
			EntityEnumeration siblings = owner.childEntities();
			while (siblings.hasMoreElements())
			{
				Entity sibling = siblings.next();
				if (!sibling.Equals(entity) && Types.IsUnique(sibling)
					&& key == sibling.getPropertyValue("$name") + Signature(sibling))
					return true;
			}
			return false;
		}

		/// <summary>The parameter part, "(Integer,String)", of an operation's qualified name; empty
		/// for other elements.</summary>
		private static string Signature(Entity entity)
		{
			string qname = entity.getPropertyValue("$qualified_name");
			int start = qname == null ? -1 : qname.IndexOf('(');
			return start < 0 ? string.Empty : qname.Substring(start);
		}
	}

	/// <summary>
	/// A classifier's "$name" (class, interface, association class): a valid class name
	/// (PerformerUtils.IsValidClassName), unique in its package or owner.
	/// </summary>
	public class ClassNamePropertyPerformer : UniqueMemberNamePropertyPerformer
	{
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return base.CanSetValue(element, propName, propValue, template)
				&& PerformerUtils.IsValidClassName(propValue.Trim());
		}
	}

	/// <summary>An attribute's "$name", unique among its owner's members.</summary>
	public class AttributeNamePropertyPerformer : UniqueMemberNamePropertyPerformer
	{
	}

	/// <summary>An operation's "$name", unique with its parameter types among its owner's
	/// members.</summary>
	public class OperationNamePropertyPerformer : UniqueMemberNamePropertyPerformer
	{
	}

	/// <summary>
	/// A constraint's "$name". The elements it constrains (the destinations of its constraint
	/// links) show it by name among their constraints (ConstraintPropertyFactory), so their cached
	/// properties are cleared when it changes, as 047's constraint language performer does. Written
	/// from its callers (the class model provider, EditConstraintsAction).
	/// </summary>
	public class ConstraintNamePropertyPerformer : NamePropertyPerformer
	{
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Property result = base.SetValue(element, propName, propValue, template);
			Entity constraint = ModelSearchHelper.GetEntity(element);
			if (result != null && constraint != null)
			{
				EntityEnumeration children = constraint.childEntities();
				while (children.hasMoreElements())
				{
					Entity link = children.next();
					if (link.getUniqueName().getMetaclass() == "ConstraintLink" && ((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Destination != null)
						((PropertyCache)((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Destination).ClearPropertyCache(null, true);
				}
			}
			return result;
		}
	}
}
