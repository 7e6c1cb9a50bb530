/*
 * Reads and writes the properties of an association end, backed by its SCI element. Qualifier and
 * multiplicity are stored as link doc-comment entries, and the generic parameter text is read
 * from, and rebuilt into, the template instantiation that the field's type references. Every other
 * name falls through to the base performer. Properties adds one adapter per specialized generic
 * parameter to the base enumeration.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.SCI;
using System.Text;

namespace Elrevia.Together.ModelPerformers.Properties
{
	/// <summary>
	/// Property performer for association end links.
	/// </summary>
	public class AssociationEndLinkPropertyPerformer : SciPropertyPerformer
	{
		/// <summary>
		/// Defines the properties returned for association end links.
		/// </summary>
		private static IList _properties;

		/// <summary>
		/// One shared list serves every instance, and PropertyNames returns it unchanged for any
		/// element.
		/// </summary>
		static AssociationEndLinkPropertyPerformer()
		{
			_properties = new ArrayList();
			_properties.Add("$name");
			_properties.Add("$Supplier");
			_properties.Add("@qualifier");
			_properties.Add("@multiplicity");
			_properties.Add("$ReadOnly");
			_properties.Add("$language");
			_properties.Add("$generic_parameters_text");
			_properties.Add("$generic_parameters");
		}

		#region SciPropertyPerformer overrides

		/// <summary>
		/// The SCI element is resolved once, before the switch. Any exception in a case is traced,
		/// and whatever result held at that point is returned, which is null if nothing was
		/// assigned yet.
		/// </summary>
		protected override string GetValue(Element element, string propName)
		{
			string result = null;
			SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(element);

			try
			{
				switch (propName)
				{
					case "$language":
						// The language is not stored on the end; it is read from the parent
						// element.
						result = element.getParent().getPropertyValue("$language");
						break;

					case "$name":
						result = element.getUniqueName().getName();
						break;

					case "$Supplier":
						// The supplier is the link's destination, reported by name. With no
						// destination the value stays null.
						SciElement supplier = SciUtils.AssociationLink.getLinkDestination(sciElement);
						if (supplier == null)
						{
							break;
						}
						result = supplier.Name;
						break;

					case "@qualifier":
					case "@multiplicity":
						// Both names are doc-comment entries on the link, read under the property
						// name itself.
						result = SciUtils.getLinkDocCommentProperty(sciElement, propName);
						break;

					case "$ReadOnly":
						result = IsReadOnly(element).ToString();
						break;

					// Builds the qualified names of the specialized parameters, joined with ", ",
					// for example "Ns.A, Ns.B". When the field's type does not reference an
					// instantiation, the result stays null.
					case "$generic_parameters_text":
						//Get the generic template instantiation
						SciTemplateInstantiation tempInstance = ((sciElement as SciField).Type as SciReference).ReferencedElement as SciTemplateInstantiation;

						//Get the combined generic specialization text
						if (tempInstance != null)
						{
							result = tempInstance.ToString();
						}
						else
						{
							break;
						}

						StringBuilder sb = new StringBuilder();

						if (tempInstance != null)
						{
							foreach (SciTemplateSpecializedParameter specParam in tempInstance.SpecializedParameters)
							{
								string refname = (specParam.Value as SciReference).ReferencedElement.QualifiedName;
								if (sb.Length > 0)
								{
									sb.Append(", ");
								}

								sb.Append(refname);
							}
						}

						result = sb.ToString();

						break;

					default:
						result = base.GetValue(element, propName);
						break;
				}
			}
			catch (Exception ex)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
			}

			return result;
		}

		/// <summary>
		/// Returns a new adapter with the stored value on success, and null when there is no SCI
		/// element or any branch fails.
		/// </summary>
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			bool isOk = false;
			// A null propValue stays null.
			string value = (propValue == null) ? null : propValue.Trim();
			SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(element);

			if (sciElement == null)
			{
				return null;
			}

			try
			{
				switch (propName)
				{
					case "@qualifier":
					case "@multiplicity":
						isOk = SciUtils.SetLinkDocCommentProperty(sciElement, propName, value);
						break;
					case "$generic_parameters_text":
						//Create a template instantiation from the member's type
						SciField sciField = sciElement as SciField;
						SciTemplateInstantiation sciTemplateInstantiation = (sciField.Type as SciReference).ReferencedElement as SciTemplateInstantiation;

						//Split the parameter values
						if (sciTemplateInstantiation != null)
						{
							// The raw text is split on commas, and the piece count must equal the
							// number of specialized parameters. For example, "A,B" against two
							// parameters passes, and "A" against two returns null. The pieces are
							// passed on exactly as split, surrounding spaces included.
							string[] paramValues = propValue.Split(',');

							//Check that the number of value parameters is equal to the amount of specialized parameters
							int slength = 0;
							int plength = paramValues.Length;
							
							if (sciTemplateInstantiation != null)
							{
								foreach (SciTemplateSpecializedParameter tempParam in sciTemplateInstantiation.SpecializedParameters)
								{
									slength++;
								}
							}
							if (slength != plength)
							{
								return null;
							}
							
							SciTemplateInstantiation tmpl = null;
							// The containing class is passed as a template, or as null when it is
							// not one, so that the values can be instantiated in its context.
							tmpl = SciUtils.Generics.InstantiateTemplateClass(
							sciTemplateInstantiation.InstantiatedTemplate,
							sciField.ContainingClass as SciTemplate,
							paramValues);
							
							// The field type is retargeted only when a matching instantiation was
							// produced, and only then does this branch report success.
							if (tmpl != null)
							{
							    (sciField.Type as SciReference).ReferencedElement = tmpl;
							    isOk = true;
							}
							
						}
						break;
					default:
						// Update the element's properties.
						Property p = base.SetValue(element, propName, value, template);

						if (p != null)
						{
							// The returned adapter reports the value as the base stored it, not
							// the trimmed input.
							value = p.getValue();
							isOk = true;
						}
						else
						{
							isOk = false;
						}

						break;
				
				}
			}
			catch (VetoException ex)
			{
				// Veto exceptions propagate so the caller sees the refusal. Every other exception
				// is traced and ends in a null return.
				throw ex;
			}
			catch (Exception ex)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
			}

			if (!isOk)
			{
				return null;
			}
			
			return new PropertyAdapter(propName, value, element);
		}

		
		
		/// <summary>
		/// The base enumeration is always merged. Parameter adapters are added only when all
		/// properties are requested (propName is null) or "$generic_parameters" is asked for by
		/// name.
		/// </summary>
		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			PropertyEnumeration baseProperties = base.Properties(element, propName);

			ArrayList templateParameters = new ArrayList();
			if (propName == null || propName == "$generic_parameters")
			{
				//Get the type of the field
				SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(element) as SciMember;
				SciTemplateInstantiation sciInstantiation = null;
				
				if (sciElement is SciField)
				{
					// Both fields and compound members can carry an instantiated type. Other
					// member kinds leave the instantiation null, so only the base properties come
					// back.
					sciInstantiation = ((sciElement as SciField).Type as SciReference).ReferencedElement as SciTemplateInstantiation;
				}
				else if (sciElement is SciCompoundMember)
				{
					sciInstantiation = ((sciElement as SciCompoundMember).Type as SciReference).ReferencedElement as SciTemplateInstantiation;
				}
				
				
				//Collect the parameters of the template instantiation
				if (sciInstantiation != null)
				{
					SciUtils.Generics.collectGenericSpecializationParameters(sciInstantiation, templateParameters);
				}
			}

			PropertyEnumeration resultProperties = PropertyEnumerationMerger.createMerged(new PropertyEnumeration[] { baseProperties, EnumerationConverter.CreatePropertyEnumeration(templateParameters) });

			return resultProperties;
		}

		#endregion SciPropertyPerformer overrides

		#region Helper methods

		/// <summary>
		/// Get the names of the properties returned.
		/// </summary>
		/// <param name="element">Element</param>
		/// <returns>Collection of property names.</returns>
		protected override ICollection PropertyNames(Element element)
		{
			return _properties;
		}

		#endregion
	}
}
