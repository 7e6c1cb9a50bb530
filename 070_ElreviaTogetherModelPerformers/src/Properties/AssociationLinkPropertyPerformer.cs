/*
 * Reads and writes the properties of an association link. Most of them are doc-comment entries on
 * the link's SCI element; client and supplier come from the link's source and destination; the
 * language comes from the parent element. Direction and link kind are normalised on read, so
 * callers see "True"/"False" and one of "aggregation", "aggregationByValue" or "association".
 * Generic parameter text and generic parameter adapters are handled the same way as for
 * association ends, and unknown names go to the base performer.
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
using System.Text;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
	/// <summary>
	/// Property performer for association links.
	/// </summary>
	public class AssociationLinkPropertyPerformer : SciPropertyPerformer
	{
		/// <summary>
		/// Defines the properties returned for association links.
		/// </summary>
		private static IList _properties;

		/// <summary>
		/// One shared list serves every instance and is returned by PropertyNames unchanged for any
		/// element.
		/// </summary>
		static AssociationLinkPropertyPerformer()
		{
			_properties = new ArrayList();
			_properties.Add("@directed");
			_properties.Add("$name");
			_properties.Add("$Client");
			_properties.Add("$Supplier");
			_properties.Add("@label");
			_properties.Add("@associationAsClass");
			_properties.Add("@clientRole");
			_properties.Add("@$clientQualifier");
			_properties.Add("@supplierRole");
			_properties.Add("@$supplierQualifier");
			_properties.Add("@clientCardinality");
			_properties.Add("@supplierCardinality");
			_properties.Add("@link");
			_properties.Add("@stereotype");
			_properties.Add("$ReadOnly");
			_properties.Add("$language");
			_properties.Add("$generic_parameters_text");
			_properties.Add("$generic_parameters");
		}
		
		#region SciPropertyPerformer overrides

		/// <summary>
		/// Any exception in a case is traced, and the result as it stood at that point is returned,
		/// which is null if nothing was set.
		/// </summary>
		protected override string GetValue(Element element, string propName)
		{
			string result = null;
			SciElement linkElement = null;
			SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(element);

			try
			{
				switch (propName)
				{
					case "$language":
						result = element.getParent().getPropertyValue("$language");
						break;

					case "@directed":
						linkElement = sciElement;
						if (linkElement != null)
						{
							result = SciUtils.getLinkDocCommentProperty(linkElement, propName);
						}
						// Absent, "Undirected", "Automatic" and "False" all read as "False", and
						// any other stored text reads as "True". For example, a stored "True"
						// gives "True", and a link with no entry gives "False".
						if ("Undirected".Equals(result) ||
							"Automatic".Equals(result) ||
							"False".Equals(result))
						{
							result = null;
						}
						result = (result == null) ? Boolean.FalseString : Boolean.TrueString;
						break;

					case "$name":
						result = element.getUniqueName().getName();
						break;

					case "$Client":
						// The client is the link's source, reported by name. With no source the
						// value stays null.
						SciElement client = Elrevia.Together.ModelPerformers.Basics.SciUtils.AssociationLink.getLinkSource(sciElement);
						if (client == null)
						{
							break;
						}
						result = client.Name;
						break;

					case "$Supplier":
						SciElement supplier = Elrevia.Together.ModelPerformers.Basics.SciUtils.AssociationLink.getLinkDestination(sciElement);
						if (supplier == null)
						{
							break;
						}
						result = supplier.Name;
						break;

					// All of these are plain doc-comment entries, read under the property name and
					// returned as stored, or null when there is no SCI element.
					case "@label":
					case "@associationAsClass":
					case "@clientRole":
					case "@$clientQualifier":
					case "@supplierRole":
					case "@$supplierQualifier":
					case "@clientCardinality":
					case "@supplierCardinality":
						linkElement = sciElement;
						if (linkElement != null)
						{
							result = Elrevia.Together.ModelPerformers.Basics.SciUtils.getLinkDocCommentProperty(linkElement, propName);
						}
						break;

					case "@link":
						linkElement = sciElement;
						if (linkElement != null)
						{
							result = Elrevia.Together.ModelPerformers.Basics.SciUtils.getLinkDocCommentProperty(linkElement, propName);
						}
						// Only "aggregation" and "aggregationByValue" are returned as stored.
						// Anything else, including a missing entry, reads as "association".
						if ("aggregation".Equals(result) || "aggregationByValue".Equals(result))
						{
							break;
						}
						result = "association";
						break;

					case "@stereotype":
						linkElement = sciElement;
						if (linkElement != null)
						{
							result = Elrevia.Together.ModelPerformers.Basics.SciUtils.getLinkDocCommentProperty(linkElement, propName);
						}
						break;

					case "$ReadOnly":
						result = IsReadOnly(element).ToString();

						break;

					// Joins the qualified names of the specialized parameters with ", ". When the
					// field's type does not reference an instantiation, the result stays null.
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

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool result = true;
			// A null propValue counts as empty.
			int valueLength = (propValue == null) ? 0 : propValue.Trim().Length;

			if ("@link".Equals(propName))
			{
				result = valueLength > 0;
			}

			return result;
		}

		/// <summary>
		/// Returns a new adapter with the stored value on success, and null when there is no SCI
		/// element or the chosen branch fails.
		/// </summary>
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			bool isOk = false;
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
					case "@directed":
						// Only the exact text "True", after trimming, stores "True". Any other
						// input, such as "true" or "", stores null, which GetValue then reads as
						// "False".
						bool directed = bool.TrueString.Equals(value);
						string directedValue = null;
						if (directed)
						{
							directedValue = "True";
						}
						isOk = SciUtils.SetLinkDocCommentProperty(sciElement, propName, directedValue);
						break;

					case "@label":
					case "@associationAsClass":
					case "@clientRole":
					case "@$clientQualifier":
					case "@supplierRole":
					case "@$supplierQualifier":
					case "@clientCardinality":
					case "@supplierCardinality":
						// The trimmed value is written as the doc-comment entry under the property
						// name.
						isOk = SciUtils.SetLinkDocCommentProperty(sciElement, propName, value);
						break;

					case "@link":
						isOk = SciUtils.SetLinkDocCommentProperty(sciElement, propName, value);
						break;

					case "@stereotype":
						isOk = SciUtils.SetLinkDocCommentProperty(sciElement, propName, value);
						break;
					case "$generic_parameters_text":
						//Create a template instantiation from the member's type
						SciField sciField = sciElement as SciField;
						SciTemplateInstantiation sciTemplateInstantiation = (sciField.Type as SciReference).ReferencedElement as SciTemplateInstantiation;

						//Split the parameter values
						if (sciTemplateInstantiation != null)
						{
							// The untrimmed input is split on commas, and the piece count must
							// match the number of specialized parameters, otherwise null is
							// returned. For example, "A, B" against two parameters passes with the
							// pieces "A" and " B".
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
							// The instantiation is rebuilt from the same generic template, with
							// the containing class passed as a template, or as null when it is not
							// one. The field type is retargeted only if the rebuild produced an
							// instantiation.
							tmpl = SciUtils.Generics.InstantiateTemplateClass(sciTemplateInstantiation.InstantiatedTemplate, sciField.ContainingClass as SciTemplate, paramValues);
							
							// Retargeting the field type marks the change as done.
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
							// The returned adapter carries the value as the base stored it.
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
				// Veto exceptions reach the caller. All others are traced and lead to a null
				// return below.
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
		/// Every property name is added as a doc-comment entry with its raw value. Without an SCI
		/// element, or when the add fails, null is returned.
		/// </summary>
		protected override Property AddProperty(Element element, string propertyName, string propertyValue)
		{
			bool result = false;

			SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(element);

			if (sciElement != null)
			{
				switch (propertyName)
				{
					case "@link":
						result = Elrevia.Together.ModelPerformers.Basics.SciUtils.AddLinkDocCommentProperty(sciElement, propertyName, propertyValue);
						break;
					case "@directed":
						result = Elrevia.Together.ModelPerformers.Basics.SciUtils.AddLinkDocCommentProperty(sciElement, propertyName, propertyValue);
						break;
					default:
						result = Elrevia.Together.ModelPerformers.Basics.SciUtils.AddLinkDocCommentProperty(sciElement, propertyName, propertyValue);
						break;
				}
			}

			if (result == false)
			{
				return null;
			}

			return new PropertyAdapter(propertyName, propertyValue, element);
		}

		protected override ICollection PropertyNames(Element element)
		{
			return _properties;
		}

		/// <summary>
		/// The base enumeration is always merged. Adapters for the specialized generic parameters
		/// are added only when all properties are requested (propName is null) or
		/// "$generic_parameters" is named.
		/// </summary>
		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			PropertyEnumeration baseProperties = base.Properties(element, propName);

			ArrayList templateParameters = new ArrayList();
			if (propName == null || propName == "$generic_parameters")
			{
				//Get the type of the field
				SciMember sciElement = SciHelperAccess.SciHelper.FindSciElement(element) as SciMember;
				SciTemplateInstantiation sciInstantiation = null;

				// Fields and compound members are the member kinds whose type is checked for an
				// instantiation. Any other kind yields only the base properties.
				if (sciElement is SciField)
				{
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
	}
}
