using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A member's type under two names: the type's name (the classifier its "TypeLink" points to,
	/// or the text typed when no classifier of that name is found) and the type's element, the id of
	/// that classifier (as 070's code performers give "$TypeRefElement"; 055 and 064 read it);
	/// setting the element links the member to it. Written from its callers (the class model
	/// provider registers one instance under both names) and subclasses.
	/// </summary>
	public abstract class LinkedTypePropertyPerformer : LinkedPropertyPerformer
	{
		private readonly string refElementPropertyName;

		protected LinkedTypePropertyPerformer(string typeNamePropertyName, string refElementPropertyName)
			: base("TypeLink", typeNamePropertyName, typeNamePropertyName)
		{
			this.refElementPropertyName = refElementPropertyName;
		}

		protected override ICollection PropertyNames(Element element)
		{
			return new string[] { PropertyName, refElementPropertyName };
		}

		protected override string GetValue(Element element, string propName)
		{
			if (propName != refElementPropertyName)
				return base.GetValue(element, propName);
			Entity entity = element as Entity;
			Entity link = entity == null ? null : PerformerUtils.FindChildLink(entity, linkRegClass);
			Entity type = link == null ? null : ((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Destination as Entity;
			return type == null ? null : type.getUniqueName().getID().ToString();
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			if (propName != refElementPropertyName)
				return base.CanSetValue(element, propName, propValue, template);
			Entity type = FindType(propValue);
			return type != null && base.CanSetValue(element, PropertyName, type.getPropertyValue("$qualified_name"), template);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			if (propName != refElementPropertyName)
				return base.SetValue(element, propName, propValue, template);
			Entity type = FindType(propValue);
			if (type == null || base.SetValue(element, PropertyName, type.getPropertyValue("$qualified_name"), template) == null)
				return null;
			((PropertyCache)element).ClearPropertyCache(null, true);
			return new PropertyAdapter(propName, propValue, element);
		}

		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			if (propName != refElementPropertyName)
				return base.Properties(element, propName);
			ArrayList list = new ArrayList();
			list.Add(new PropertyAdapter(propName, GetValue(element, propName), element));
			return EnumerationConverter.CreatePropertyEnumeration(list);
		}

		/// <summary>The classifier a type element value names: its id, or its unique name.</summary>
		private static Entity FindType(string value)
		{
			if (value == null || value.Trim().Length == 0)
				return null;
			int id;
			Element type = int.TryParse(value.Trim(), out id)
				? ModelAccess.getInstance().findElement(id)
				: ModelAccess.getInstance().findElement(value.Trim());
			return type as Entity;
		}
	}

	/// <summary>An attribute's type: "$typeName" and "$TypeRefElement".</summary>
	public class AttributeTypePropertyPerformer : LinkedTypePropertyPerformer
	{
		public AttributeTypePropertyPerformer() : base("$typeName", "$TypeRefElement")
		{
		}
	}

	/// <summary>An operation's return type: "$ReturnTypeName" and "$ReturnTypeRefElement".</summary>
	public class ReturnTypePropertyPerformer : LinkedTypePropertyPerformer
	{
		public ReturnTypePropertyPerformer() : base("$ReturnTypeName", "$ReturnTypeRefElement")
		{
		}
	}
}
