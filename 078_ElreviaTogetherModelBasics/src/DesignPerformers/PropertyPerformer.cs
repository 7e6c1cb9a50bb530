using System;
using System.Collections;
using System.Drawing;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// One property of a diagram element, kept on its design element (057). Written from its
	/// subclasses in 070, 078, 086 and 052 (base(propName), base.GetValue/SetValue).
	/// </summary>
	public class PropertyPerformer : DMLinkPropertyPerformer
	{
		private readonly string propertyName;

		public PropertyPerformer(string propName)
		{
			propertyName = propName;
		}

		public string PropertyName
		{
			get { return propertyName; }
		}

		protected override ICollection PropertyNames(Element element)
		{
			return propertyName == null ? EMPTY_STRING_COLLECTION : new string[] { propertyName };
		}

		/// <summary>The element whose property this is: the element itself; a subclass may point
		/// elsewhere (HiddenPropertyPerformer then reads that element's property as it stands).</summary>
		protected virtual Element getSourceElement(Element element)
		{
			return element;
		}
	}

	/// <summary>
	/// A property of a diagram element kept on its design element under another name (the inner
	/// name, e.g. "$InitialValue" as "@mod__initialValue"); the inner name stays out of the element's
	/// own properties. Written from its callers and subclasses in 086, 052 and 047.
	/// </summary>
	public class AdvancedPropertyPerformer : PropertyPerformer
	{
		private readonly string innerPropertyName;

		public AdvancedPropertyPerformer(string propName, string dsPropName) : base(propName)
		{
			innerPropertyName = dsPropName;
		}

		public string InnerPropertyName
		{
			get { return innerPropertyName; }
		}

		protected override string GetValue(Element element, string propName)
		{
			return base.GetValue(element, innerPropertyName);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Elrevia.Together.DesignModel.DSModel.IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			if (dsElement == null)
				return null;
			dsElement.setProperty(innerPropertyName, propValue);
			return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, propValue, element);
		}

		protected override ICollection GetInternalPropertyNames(Element element)
		{
			return innerPropertyName == PropertyName ? EMPTY_STRING_COLLECTION : new string[] { innerPropertyName };
		}
	}

	/// <summary>A yes/no property of a design element (kept under the inner name where one is
	/// given): "true" or "false", "false" while unset.</summary>
	public class BooleanPropertyPerformer : AdvancedPropertyPerformer
	{
		public BooleanPropertyPerformer(string propName) : base(propName, propName) { }

		public BooleanPropertyPerformer(string propName, string innerPropName) : base(propName, innerPropName) { }

		protected override string GetValue(Element element, string propName)
		{
			return DMPerformerUtil.IsTrueValue(base.GetValue(element, propName)) ? "true" : "false";
		}

		/// <summary>The element has the property while it is set: 064 reads a flag by hasProperty.</summary>
		protected override ICollection PropertyNames(Element element)
		{
			return "true" == GetValue(element, PropertyName) ? base.PropertyNames(element) : EMPTY_STRING_COLLECTION;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			// bool's own strings ("True", as a create action's template gives them) or lower case.
			return (bool.TrueString.Equals(propValue, StringComparison.OrdinalIgnoreCase) || bool.FalseString.Equals(propValue, StringComparison.OrdinalIgnoreCase))
				&& base.CanSetValue(element, propName, propValue, template);
		}
	}

	/// <summary>A colour property of a design element, the given colour while unset.</summary>
	public class ColorPropertyPerformer : PropertyPerformer
	{
		private readonly Color defaultColor;

		public ColorPropertyPerformer(string propName, Color defaultColor) : base(propName)
		{
			this.defaultColor = defaultColor;
		}

		protected override string GetValue(Element element, string propName)
		{
			string value = base.GetValue(element, propName);
			return value ?? ColorUtils.getColorString(defaultColor);
		}
	}
}

namespace Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference
{
	/// <summary>
	/// A diagram reference's property that is its entity's: read from and written to the entity
	/// the reference shows. Written from its callers in 086 and 052 (Instance).
	/// </summary>
	public class DelegatingToEntityPropertyPerformer : BasicPropertyPerformer
	{
		public static readonly DelegatingToEntityPropertyPerformer Instance = new DelegatingToEntityPropertyPerformer();

		private static Entity EntityOf(Element element)
		{
			Reference reference = element as Reference;
			return reference == null ? element as Entity : reference.getEntity();
		}

		protected override string GetValue(Element element, string propName)
		{
			Entity entity = EntityOf(element);
			return entity == null ? null : entity.getPropertyValue(propName);
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = EntityOf(element);
			return entity != null && entity.canSetPropertyValue(propName, propValue, null);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = EntityOf(element);
			return entity == null ? null : entity.setPropertyValue(propName, propValue, null);
		}
	}

	/// <summary>
	/// The property references of a diagram reference (the labels a link or node shows beside it):
	/// one child reference per property name, its uin the property reference uin of the
	/// reference's (038's UniqueNameUtil). Written from its callers in 086 and 052.
	/// </summary>
	public class ChildPropertyReferencesPerformer : IPerformer
	{
		private readonly string[] propertyNames;

		public ChildPropertyReferencesPerformer(params string[] propertyNames)
		{
			this.propertyNames = propertyNames;
		}

		public object Perform(PerformerAction action, params object[] data)
		{
			if (action != PerformerAction.CHILD_REFERENCES && action != PerformerAction.CHILD_REFERENCES_DESCRIPTOR)
				return null;
			Reference reference = data[0] as Reference;
			if (reference == null)
				return null;
			ArrayList descriptors = new ArrayList();
			foreach (string name in propertyNames)
				descriptors.Add(new PropertyReferenceDescriptor(name, Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.buildPropertyReferencePUIN(name, reference.getUniqueName().getUin(), false)));
			return new UniqueNameDescriptorEnumerator(descriptors);
		}

		/// <summary>A property reference's descriptor: the property's name as metaclass and name.</summary>
		private class PropertyReferenceDescriptor : UniqueNameDescriptorAdapter
		{
			private readonly string uin;

			public PropertyReferenceDescriptor(string propertyName, string uin) : base(propertyName, propertyName)
			{
				this.uin = uin;
			}

			public override string getUin()
			{
				return uin;
			}
		}
	}
}
