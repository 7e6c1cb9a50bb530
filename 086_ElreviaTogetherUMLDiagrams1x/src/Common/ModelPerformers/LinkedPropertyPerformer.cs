using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.UMLDiagrams1x.Common.Utils;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// <code>LinkedPropertyPerformer</code> acts as a warapper: it translates the properties
	/// of a UML element into the properties of the to-be-created link.
	/// 
	/// </summary>
	public class LinkedPropertyPerformer : AdvancedPropertyPerformer
	{
		/// <summary>
		/// Defaults supportUnresolved to true, so a name that matches no element is still kept as
		/// text in the inner property.
		/// </summary>
		public LinkedPropertyPerformer(string linkRegClass, string propName, string dsPropName)
		: this(linkRegClass, propName, dsPropName, true)
		{ }

        /// <summary>
        /// Creates a new instance of <code>LinkedPropertyPerformer</code>.
        /// @param linkRegClass the name of the link; must not be <code>null</code>
        /// @param propName  the name of the property to be linked with a property of the link
        /// @param dsPropName the name of the property in the underlying l that will hold
        /// the value for the property with the name <code>propName</code> of a UML element.
        /// </summary>
		public LinkedPropertyPerformer(string linkRegClass, string propName, string dsPropName, bool supportUnresolved)
			: base(propName, dsPropName)
		{
			// Stored once and read through linkRegClass; every lookup, delete and create of child
			// links uses this link class.
			this.linkRegClass1 = linkRegClass;
			this.supportUnresolved = supportUnresolved;
		}

		/// <summary>
		/// This method is called by <code>GetProperty(..)</code>;
		/// it translates the UML property <code>propName</code>  of the diagram element <code>element</code>
		/// into the property of the underlying link property <code>innerPropName</code>.
		/// 
		/// </summary>
		/// <param name="element">the UML element</param>
		/// <param name="propName">if null - return all properties.
		/// </param>
		/// <seealso cref="LinkedPropertyPerformer.SetValue">
		/// </seealso>
		protected override string GetValue(Element element, string propName)
		{
			Entity entity = element as Entity;
			if (entity == null)
				return "";

			string value = "";
			// A value is read from the link only when there is exactly one child link of this
			// class; zero or several links fall through to the stored text.
			Entity[] childLinks = PerformerUtils.FindChildLinks(entity, linkRegClass);
			if (childLinks.Length == 1)
			{
				value = GetElementName(entity, (((Link)childLinks[0]).Destination) as Entity);
			}

			// An empty or whitespace-only name from the link counts as no link at all, so the text
			// fallback below also applies then.
			if (value == null || value.Trim().Length == 0)
			{
				if (SupportUnresolved && this.InnerPropertyName != null)
				{
					// The fallback reads the raw text kept in the inner property, which is how an
					// unresolved name survives. It is skipped when unresolved names are not
					// supported or there is no inner property.
					IDSElement dsElement = DMPerformerUtil.FindDSElement(entity);
					if (dsElement != null)
					{
						value = dsElement.getProperty(this.InnerPropertyName);
					}
				}
			}
			return value;
		}

		/// <summary>
		/// This method is called by the method <code>SetProperty</code>; 
		/// it translates the new value of the UML property <code>propName</code>   
		/// of the diagram element <code>element</code>; the
		/// corresponding to <code>propName</code> property <code>innerPropName</code>  of the underlying link (also
		/// called inner property) is expected.
		/// 
		/// </summary>
		protected override Property SetValue(Element element,
			string propName, string propValue, Element aTemplate)
		{
			// Trimming comes first, so the model lookup, the name search and the stored text all
			// see the same value, and " A " matches "A".
			if (propValue != null)
			{
				propValue = propValue.Trim();
			}

			Entity entity = element as Entity;
			if (entity == null)
				return null;
			// Tries the whole model first; the search relative to the parent package runs only
			// when that finds nothing.
			Entity classifier =
				ModelSearchHelper.GetEntity(ModelAccess.getInstance().findElement(propValue));

			Entity parentPackage;

			if (classifier == null)
			{
				parentPackage = ModelSearchHelper.FindParentPackage(entity);
				classifier = FindEntityByQName(propValue, parentPackage, entity);
			}

			// Returning here leaves the existing links untouched, so a name that does not resolve
			// never removes the current link unless unresolved names are allowed.
			if (classifier == null && !SupportUnresolved)
			{
				return null;
			}


			// Every old link of this class is removed before the new one is made, so at most one
			// link remains and GetValue can read it. A vetoed delete is skipped, which can leave
			// an extra link behind.
			Entity[] oldChildLinks = PerformerUtils.FindChildLinks(entity, linkRegClass);
			foreach (Entity entity2 in oldChildLinks)
			{
				try
				{
					entity2.delete();
				}
				catch (VetoException)
				{
				}
			}

			// With an unresolved name no link is created; the value then lives only in the inner
			// property written below.
			if (classifier != null)
			{
				Entity newlink =
					TemplateHelper.CreateTemplateForLink(entity, classifier);

				try
				{
					entity.createChildEntity((string)linkRegClass, newlink);
				}
				catch (VetoException)
				{
				} //ignore
			}

			IDSElement dsElement = DMPerformerUtil.FindDSElement(entity);
			// The text is written even when a link was created, so GetValue still has a fallback
			// if the link later goes away.
			if (this.InnerPropertyName != null)
			{
				dsElement.setProperty(this.InnerPropertyName, propValue);
			}
			return new PropertyAdapter(propName, propValue, element);
		}

		/// <summary>
		/// Looks for a Classifier with a given qualified name.
		/// @param gname - the qualified name of the searched for Classifier
		/// @param package the package to start from
		/// @param subject the element being linked
		/// @return <code>Classifier</code> with the given name
		/// </summary>
		protected virtual Entity FindEntityByQName(string gname, Entity package, Entity subject)
		{
			// The search is limited to the element kinds this link class may point to, according
			// to the subject's meta info.
			return ProjectUtils.FindEntityByQName(gname, package,
				new Hashset(
					MetaInfoUtils.GetMetaInfo(subject).getLinkDestinations(linkRegClass)));
		}

		/// <summary>
		/// This method is used to get the names of the properties of the model element
		/// that need to be reverted in case the updating operation of
		/// the the underlying link  failes.
		/// @param element the UML element
		/// 
		/// @see LinkedPropertyPerformer#GetInternalPropertyNames
		/// </summary>
		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			// A null name means all properties; any name other than this performer's own is
			// rejected with an exception.
			if (propName != PropertyName && propName != null)
				throw new System.ArgumentException("Wrong property name " + propName);

			// With no inner property there is nothing underlying to revert, so only the element's
			// own current value is returned.
			if (InnerPropertyName == null)
			{
				ArrayList list = new ArrayList();
				list.Add(new PropertyAdapter(PropertyName, element.getPropertyValue(PropertyName), element));
				return EnumerationConverter.CreatePropertyEnumeration(list);

			}
			return base.Properties(element, propName);
		}

		/// <summary>
		/// This method is used to get the names of the properties of the 
		/// underlying link that need to be reverted in case the updating operation of
		/// the UML element failes.
		/// @param element the UML element
		/// @see LinkedPropertyPerformer#properties
		/// </summary>
		protected override ICollection GetInternalPropertyNames(Element element)
		{
			// Built once and cached. The performer's names do not change after construction, so
			// the list is the same for every element.
			if (updatingNames == null)
			{
				updatingNames = new ArrayList();
				// The inner name is left out when it equals the outer name, so the same property
				// is not reverted twice.
				if (PropertyName != InnerPropertyName && InnerPropertyName != null)
					updatingNames.Add(InnerPropertyName);
			}
			return updatingNames;
		}

		protected virtual string GetElementName(Entity entity, Entity referencedType)
		{
			return ClassUtils.GetClassName(entity, referencedType);
		}

		protected override bool CanSetValue(Element element,
			string propName, string propValue, Element aTemplate)
		{
			bool result = false;
			Entity entity = ModelSearchHelper.GetEntity(element);
			if (base.CanSetValue(element, propName, propValue, aTemplate))
			{
				Entity parentPackage = ModelSearchHelper.FindParentPackage(entity);

				// Unlike SetValue, there is no search of the whole model here, so a name found
				// only there gives a different answer here than in SetValue.
				Entity classifier = FindEntityByQName(propValue, parentPackage, entity);
				if (classifier != null)
				{
					Entity newlink =
						TemplateHelper.CreateTemplateForLink(entity, classifier);

					try
					{
						// The answer comes from whether the model would accept such a link; a veto
						// counts as not allowed.
						result = entity.canCreateChildEntity((string)linkRegClass, newlink);
					}
					catch (VetoException)
					{
					}
				}
				else result = SupportUnresolved;
			}
			return result;
		}


		/**
		 * Gets the value of the property <code>supportUnresolved</code>.
		 *
		 */
		protected bool SupportUnresolved => supportUnresolved;

		/// <summary>
		/// Lower-case accessor for linkRegClass1; it is used as the link metaclass everywhere in
		/// this class.
		/// </summary>
		protected string linkRegClass => linkRegClass1;

		// A private variable which holds values returned from a call to GetInternalPropertyNames;
		private ArrayList updatingNames;

		// A private variable which holds values returned from a call to SupportUnresolved;
		private bool supportUnresolved;

		// A private variable which holds values returned from a call to LinkRegClass;
		private string linkRegClass1;
	}
}
