/*
 * Maps named properties of a field's model element onto its code-level SciField. GetValue reads
 * modifiers, type text, the initial value and nullability. CanSetValue checks a change before it
 * happens, and SetValue applies it and returns a PropertyAdapter holding the stored value. Each
 * method first resolves the field with SciUtils.FindCodeElement and hands any name it does not
 * handle to the SciPropertyPerformer base. Exceptions other than VetoException are logged under
 * "ModelPerformers" rather than passed on, so a failed read gives null and a failed write gives a
 * null Property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

using Elrevia.SCI;

using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.ModelPerformers.Properties.Adapters;

namespace Elrevia.Together.ModelPerformers.Properties
{
	public class AttributePropertyPerformer: SciPropertyPerformer
	{
		/// <summary>
		/// Names reported for every field; PropertyNames joins them with the element's tag names.
		/// Names without their own case in the switches below, such as $name, fall through to the
		/// base class.
		/// </summary>
		private static readonly Hashset stereotypicalPropertyNames = new Hashset();
		static AttributePropertyPerformer()
		{
			stereotypicalPropertyNames.Add("$Const");
			stereotypicalPropertyNames.Add("@docComment"); 
			stereotypicalPropertyNames.Add("$name");
			stereotypicalPropertyNames.Add("$ReadOnlyModifier");
			stereotypicalPropertyNames.Add("@Static");
			stereotypicalPropertyNames.Add("@New");
			stereotypicalPropertyNames.Add("$typeName"); 
			stereotypicalPropertyNames.Add("$shortType"); 
            stereotypicalPropertyNames.Add("@visibility");
			stereotypicalPropertyNames.Add("$InitialValue");
			stereotypicalPropertyNames.Add("Alias");
			stereotypicalPropertyNames.Add("@stereotype");
			stereotypicalPropertyNames.Add("@Associates");
			stereotypicalPropertyNames.Add("$TypeRefElement");
			stereotypicalPropertyNames.Add("$Body");	
			stereotypicalPropertyNames.Add("$ReadOnly");	
			stereotypicalPropertyNames.Add("$language");	
			stereotypicalPropertyNames.Add("$volatile");		
			stereotypicalPropertyNames.Add("$attributesectionText");
			stereotypicalPropertyNames.Add("@Since");
			stereotypicalPropertyNames.Add("$nullable");
		}
		
		/// <summary>
		/// Returns the property text or null. Modifier flags come back as the ToString of the
		/// SciProperties entry, and a field without an initial value gives null for $InitialValue.
		/// If the element does not resolve to a SciField, the member access throws inside the try,
		/// is logged, and null is returned.
		/// </summary>
		protected override string GetValue(Element element, string propName)
		{					
			string result = null;
			SciField field = SciUtils.FindCodeElement(element) as SciField;
			try
			{	
				bool ok;
				SciExpression initialValue;
				SciElement obj;
				
				switch(propName)
				{
					case "$Const":
						result = field.SciProperties[SciProperty.Const].ToString();
						break;

					case "$ReadOnlyModifier":
						result = field.SciProperties[SciProperty.ReadOnly].ToString();
						break;
							
					case "$typeName":
						result = field.Type.GetCanonicalText();
						break;

					case "$shortType":
						result = field.Type.GetText();
						break;

					case "$InitialValue":
						initialValue = field.InitialValue;
						result = initialValue == null ? null : initialValue.GetText();
						break;
												
					case "$TypeRefElement":
						result = SciUtils.GetTypeReferencedElement(field.Type);
						break;

					case "$volatile":
						result = field.SciProperties[SciProperty.Volatile].ToString();
						break;
							
					// $nullable acts as a flag: "" when the type references an instantiation of
					// System.Nullable<1>, and null for any other type, including types that are
					// not template instantiations.
					case "$nullable":
						obj = ((SciReference)field.Type).ReferencedElement;
						if(obj is SciTemplateInstantiation)
						{
							ok = ((SciTemplateInstantiation)obj).InstantiatedTemplate.QualifiedName == "System.Nullable<1>";
							result = ok ? "" : null;
						}
						break;
							
					default:
						/* getting all model-related properties */
						result = base.GetValue(element, propName);
						break;
				}	
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}
			
			return result;
		}	

		/// <summary>
		/// Checks a proposed value without changing anything. The method never returns false: a
		/// refusal, including one caused by a logged exception, becomes a VetoException with
		/// GetErrorMessage's text. Modifier changes are checked against the code element of the
		/// parent, used as the classifier.
		/// </summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool ok = false;
			SciField field = SciUtils.FindCodeElement(element, template) as SciField;
			SciElement classifier = SciHelper.FindSciElement(element.getParent());
			
			try
			{
				SciTemplateInstantiation templateInstantiation;
				switch(propName)
				{
					case "$Const":
						// A flag counts as on only for the exact text "True" (bool.TrueString,
						// case-sensitive); "true" or "1" checks turning it off.
						ok = SciUtils.CanSetSciProperty(field, classifier, SciProperty.Const, bool.TrueString.Equals(propValue));
						break;

					case "$ReadOnlyModifier":
						ok = SciUtils.CanSetSciProperty(field, classifier, SciProperty.ReadOnly, bool.TrueString.Equals(propValue));
						break;							

					case "$InitialValue":
						SciGenericFactory sef = SciUtils.GetSciGenericFactory(field);
						// A null value is tested as an empty expression, the same one SetValue
						// would build.
						SciExpression inserted = sef.NewExpression(propValue == null ? "" : propValue);
						ok = field.CanSetInitialValue(inserted);
						break;
						
					case "$typeName":
					case "$shortType":
						// If the text cannot be set directly, the value may name a template class,
						// and it is then accepted when the type reference can point at a new
						// instantiation of it.
						ok = field.Type.CanSetText(propValue);
						if (!ok)
						{
							templateInstantiation = ExtractTemplateInstantiation(field, propValue);
							ok = (templateInstantiation != null) ? ((SciReference) field.Type).CanSetReferencedElement(templateInstantiation) : false;
						}						
						break;
						
					case "$TypeRefElement":
						ok = SciUtils.CanSetTypeReferencedElement(field.Type, propValue);										
						break;

					case "$volatile":
						ok = SciUtils.CanSetSciProperty(field, classifier, SciProperty.Volatile, bool.TrueString.Equals(propValue));
						break;
							
					default:
						ok = base.CanSetValue(element, propName, propValue, template);
						break;
				}				
			}
			/*	 Errors related to using templates directly, 
				 not through properties */
			catch (VetoException vetoException)
			{
				// Vetoes from deeper checks pass through unchanged, without being logged or
				// replaced by the generic message below.
				throw vetoException;
			}
			catch (Exception e)
			{
				ok = false;
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}		

			if (true != ok)
				throw new VetoException(GetErrorMessage(element, propName, propValue));

			return ok;
		}
	
		
		/// <summary>
		/// Applies the value and returns an adapter with the trimmed input, or for base-handled
		/// names the value the base Property reports. Returns null when the write fails or throws
		/// anything other than a VetoException.
		/// </summary>
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			bool success = false;
			string valueToBeReturned = propValue == null ? null : propValue.Trim();
			SciField field = SciUtils.FindCodeElement(element, template) as SciField;
			try
			{
				SciTemplateInstantiation templateInstantiation;
				string nullableType, textWithQuestionMark;
				SciElement sciGenericClass;
				SciType genType;
				
				switch(propName)
				{
					case "$Const":
						success = SciUtils.SetSciProperty(field, SciProperty.Const, bool.TrueString.Equals(valueToBeReturned));
						break;

					case "$ReadOnlyModifier":
						success = SciUtils.SetSciProperty(field, SciProperty.ReadOnly, bool.TrueString.Equals(valueToBeReturned));
						break;							

					case "$InitialValue":
						/*	After initial value for fields is cleared, 
						*	the Const property has to be set to false as well */
						if((valueToBeReturned == null) || (valueToBeReturned.Trim().Length == 0))
						{
							// The cached $Const value is also cleared, so the next read shows the
							// flag as off. The cast assumes the element is a PropertyCache.
							SciUtils.SetSciProperty(field, SciProperty.Const, false);
							((PropertyCache)element).ClearPropertyCache("$Const", true);
						}					
						// A null value stores an empty expression.
						field.InitialValue = SciUtils.GetSciGenericFactory(field).NewExpression(valueToBeReturned == null ? "" : valueToBeReturned);
						success = true;
						break;
						
					case "$typeName":
					case "$shortType":
						// Uses the untrimmed propValue. A known template class name makes the type
						// a new instantiation of it, and any other text goes to SciUtils.SetType.
						templateInstantiation = ExtractTemplateInstantiation(field, propValue);
						if (templateInstantiation != null)
							((SciReference) field.Type).ReferencedElement = templateInstantiation;
						else
							/* Could be a template instantiation but not allowed (template non existent or too few params */
							SciUtils.SetType(field, propValue, field.Type);
						success = true;
						/*	If type changes, the following may change:
						   	other entities (if associates), as well as properties in this entity */
						ClearTypePropertiesCache(element);					
						break;
						
					case "$TypeRefElement":
						success = SciUtils.SetTypeReferencedElement(field.Type, valueToBeReturned);
						/*	If type changes, the following may change:
						   	other entities (if associates), as well as properties in this entity */
						ClearTypePropertiesCache(element);	
						break;
						
					case "$volatile":
						success = SciUtils.SetSciProperty(field, SciProperty.Volatile, bool.TrueString.Equals(valueToBeReturned));
						break;

					// Any non-null value, even "False", marks the type nullable by appending "?"
					// to its text, so "int" becomes "int?". This happens only when the type is not
					// already a template instantiation; otherwise success stays false and null is
					// returned.
					case "$nullable":
						if(valueToBeReturned != null)
						{
							sciGenericClass = ((SciReference)(field.Type)).ReferencedElement;
							if (!(sciGenericClass is SciTemplateInstantiation))
							{
								nullableType = ((SciObject)field.Type).GetText();
								/*	The trim should be unnecessary...
								 * 	by storing the model element, the noneditable text
								 *	should be unchanged.
								 *	By adding the question mark in the end, the string
								 *	tokenizer should no longer recognice the type as being
								 *	a noneditable token.
								 */
								textWithQuestionMark = nullableType.TrimEnd() + "?";
								field.Type.SetText(textWithQuestionMark);
								success = true;
							}
						}
						else
						{
							// A null value unwraps Nullable<T>: the first parameter of the
							// parametrized reference, e.g. int in System.Nullable<int>, becomes
							// the new type text.
							sciGenericClass = ((SciReference)(field.Type)).ReferencedElement;
							
							if (!(sciGenericClass is SciTemplateInstantiation) || ((SciTemplateInstantiation)sciGenericClass).InstantiatedTemplate.QualifiedName != "System.Nullable<1>")
								/* it must be a template instantiation of class Nullable at this stage */
								break;

							IEnumerator genParamIt = SciModelAccess.Model.GetLanguageHelper(field.Language).GetParametrizedReferenceParamets((SciReference)(field.Type)).GetEnumerator();
							genParamIt.MoveNext();
							genType = (SciType)(genParamIt.Current);
							SciUtils.SetType(field, genType.GetText(), field.Type);
							success = true;
						}
						break;
						
					default:
						// The trimmed value is passed on, and the base Property's value replaces
						// it in the returned adapter.
						Property property = base.SetValue(element, propName, valueToBeReturned, template);
						if(property != null)
						{
							valueToBeReturned = property.getValue();
							success = true;
						}
						else
							success = false;
						break;
				}
			}
			catch (VetoException vetoException)
			{
				throw vetoException;
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}			
			
			if (!success)
				return null;
			
			return new PropertyAdapter(propName, valueToBeReturned, element);
		}
	
		/// <summary>
		/// A new set is built on each call, so callers can change it without affecting the static
		/// names.
		/// </summary>
		protected override ICollection PropertyNames(Element element)
		{				
			Hashset result = new Hashset();
			result.AddRange(AttributePropertyPerformer.stereotypicalPropertyNames);
			result.AddRange(getTagPropertyNames(element));
			return result;
		}
		
		/// <summary>
		/// Returns null for null or empty text, for names the project does not know, and for known
		/// classes that are not templates. Otherwise the template is instantiated with the field as
		/// owner.
		/// </summary>
		private SciTemplateInstantiation ExtractTemplateInstantiation(SciElement ownerElement, string newType)
		{
			SciTemplateInstantiation ti = null;
			if ((newType != null) && (newType != string.Empty))
			{
				SciClass searchedClass = ownerElement.Project.FindKnownClass(newType);
				if ((searchedClass != null) && SciUtils.Generics.isTemplateClass(searchedClass))
					ti = SciUtils.Generics.InstantiateTemplateClass((SciTemplate)searchedClass, ownerElement, null);
			}
			return ti;
		}

		/// <summary>
		/// A null propName means all properties. Each attribute section text becomes one adapter;
		/// if reading them throws, the error is logged and the entries gathered so far are kept.
		/// The base enumeration is merged in front when present.
		/// </summary>
		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			PropertyEnumeration basePropEnum = base.Properties(element, propName);   			
			SciField field = SciUtils.FindCodeElement(element) as SciField;
			
			System.Collections.ArrayList all = new System.Collections.ArrayList();
			try
			{
				if (propName == null || "$attributesection".Equals(propName))
				{
					StringCollection sectionNames = SciUtils.GetAttributeSectionNames(field);	
							
					if (sectionNames != null)
					{
						foreach (string attrSection in sectionNames)
						{
							all.Add(new PropertyAdapter("$attributesection", attrSection, element));	
						}
					}
				}	
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}
			
			PropertyEnumeration pe = EnumerationConverter.CreatePropertyEnumeration(all);
			if(null != basePropEnum)
				return PropertyEnumerationMerger.createMerged(new PropertyEnumeration[]{basePropEnum, pe});
			return pe;
		}
	}
}
