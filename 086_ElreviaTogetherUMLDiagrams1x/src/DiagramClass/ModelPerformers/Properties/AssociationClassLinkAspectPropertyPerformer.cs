using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// The classifier properties an association class's other halves show (its link aspect, its
	/// connector): read from and written to the association class's class, so both halves show
	/// and edit the one class; any other property stays the half's own (its design element's).
	/// Written from its callers (the class model provider registering one instance for each of
	/// these names and for none).
	/// </summary>
	public abstract class AssociationClassMemberPropertyPerformer : PropertyPerformer
	{
		private static readonly string[] classPropertyNames = { "$qualified_name", "$Namespace", "mod__interface", "$abstract", "$Sealed",
			"$ExtendsText", "$ImplementsText", "@persistent", "@visibility", "$name", "@invariants" };

		protected AssociationClassMemberPropertyPerformer() : base(null)
		{
		}

		/// <summary>The association class's class the half belongs to, null while it has none.</summary>
		protected abstract Entity GetAssociationClass(Entity half);

		protected override ICollection PropertyNames(Element element)
		{
			return classPropertyNames;
		}

		protected override string GetValue(Element element, string propName)
		{
			Entity cls = ClassOf(element, propName);
			return cls == null ? base.GetValue(element, propName) : cls.getPropertyValue(propName);
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			Entity cls = ClassOf(element, propName);
			return cls == null ? base.CanSetValue(element, propName, propValue, template) : cls.canSetPropertyValue(propName, propValue, null);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Entity cls = ClassOf(element, propName);
			return cls == null ? base.SetValue(element, propName, propValue, template) : cls.setPropertyValue(propName, propValue, null);
		}

		private Entity ClassOf(Element element, string propName)
		{
			Entity half = ModelSearchHelper.GetEntity(element);
			return half == null || Array.IndexOf(classPropertyNames, propName) < 0 ? null : GetAssociationClass(half);
		}
	}

	/// <summary>Properties of an association class's link aspect (the association half): its class's.</summary>
	public class AssociationClassLinkAspectPropertyPerformer : AssociationClassMemberPropertyPerformer
	{
		protected override Entity GetAssociationClass(Entity half)
		{
			return ClassUtils.CollectAssociationClass(half).Class;
		}
	}

	/// <summary>Properties of an association class's connector (from the class to its link aspect): its source's, the class's.</summary>
	public class AsociationClassConnectorLinkPropertyPerformer : AssociationClassMemberPropertyPerformer
	{
		protected override Entity GetAssociationClass(Entity half)
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Link connector = half as Elrevia.Together.OpenAPI3.Model.Elements.Link;
			return connector == null ? null : connector.Source as Entity;
		}
	}
}
