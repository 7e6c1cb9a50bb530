/*
 * Base handling for inheritance links whose target is a generic instantiation. It exposes the type
 * arguments as one comma-separated text, lets that text be replaced, and lists the arguments as
 * separate properties merged with the base ones. The inheritance is looked up in the code model
 * from the element, and its referenced element is treated as a template instantiation. Only
 * $generic_parameters_text is settable here; every other name is refused without consulting the
 * base.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
	public abstract class InheritanceBasePropertyPerformer : SciPropertyPerformer
	{
		/// <summary>
		/// Non-entity elements yield null. The text joins each specialized parameter, in the
		/// project's language form, with ", ", so two arguments int and string give "int, string".
		/// A reference that is not an instantiation yields null.
		/// </summary>
		protected override string GetValue(Element element, string propName)
		{
			string ret = null;
			Entity entity = element as Entity;
			if (entity == null)
				return ret;
			switch (propName)
			{
				case "$generic_parameters_text":
					SciInheritance inh = SciHelperAccess.SciHelper.FindSciElement(element) as SciInheritance;
					if (inh != null)
					{
						SciTemplateInstantiation instantiation = ((SciReference)inh).ReferencedElement as SciTemplateInstantiation;
						var retbuff = new StringBuilder();
						if (instantiation != null)
						{
							foreach (SciTemplateSpecializedParameter sciExp in instantiation.SpecializedParameters)
							{
								SciLanguageHelper helper = inh.Project.GetLanguageHelper();
								string txtExp = helper.ConvertToLanguageForm((SciType)sciExp.Value, null);
								if (retbuff.Length > 0)
									retbuff.Append(", ");
								retbuff.Append(txtExp);
							}
							ret = retbuff.ToString();
						}
					}
					break;
				default:
					ret = base.GetValue(element, propName);
					break;
			}

			return ret;
		}

		/// <summary>
		/// A refusal here is a plain false; no veto is thrown.
		/// </summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool ret = false;
			switch (propName)
			{
				case "$generic_parameters_text":
					ret = true;
					break;
			}
			return ret;
		}

		protected override Property SetValue(Element element, string propName, string propValue,
			Element aTemplate)
		{
			Property ret = null;
			switch (propName)
			{
				case "$generic_parameters_text":
					SciInheritance inh = SciHelperAccess.SciHelper.FindSciElement(element) as SciInheritance;
					if (inh != null)
					{
						SciTemplateInstantiation instantiation = ((SciReference)inh).ReferencedElement as SciTemplateInstantiation;
						
						// The new text is split on commas, and the pieces are passed on exactly as
						// split. The argument count must match: a two-argument base given "A, B,
						// C" yields three pieces, so the method returns null with no change.
						string[] texts = propValue.Split( new char[] {','});
						if (instantiation != null)
						{
							int count = 0;
							int newCount = texts.Length;
							foreach (SciTemplateSpecializedParameter sciExp in instantiation.SpecializedParameters)
							{
								count ++;
								
							}
							if (count != newCount)
								return null;
							SciTemplateInstantiation history = null;
							// A fresh instantiation of the same template is built for the
							// inheriting class, and the inheritance is redirected only when one
							// was produced. No Property object is returned; the effect is the
							// changed reference.
							history = SciUtils.Generics.InstantiateTemplateClass(instantiation.InstantiatedTemplate, (SciTemplate)inh.Inheritor,texts);
							if (history != null)
								((SciReference)inh).ReferencedElement = history;
						}
					}
					break;
				
			}
			return ret;
		}

		/// <summary>
		/// With propName null or $generic_parameters, the instantiation's specialization parameters
		/// are appended after the base properties.
		/// </summary>
		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			PropertyEnumeration ret = base.Properties(element, propName);
			ArrayList list = new ArrayList();
			if (propName == null || propName == "$generic_parameters")
			{
				collectGenerics(element, list);
			}
			
			return PropertyEnumerationMerger.createMerged(new PropertyEnumeration[] { ret, EnumerationConverter.CreatePropertyEnumeration(list) });
		}
		
		private void collectGenerics(Element el, ArrayList set)
			{
				SciInheritance inh = SciHelperAccess.SciHelper.FindSciElement(el) as SciInheritance;
				if (inh != null)
				{
					SciTemplateInstantiation instantiation = ((SciReference)inh).ReferencedElement as SciTemplateInstantiation;
					SciUtils.Generics.collectGenericSpecializationParameters(instantiation, set);
				}
			}
	}
}
