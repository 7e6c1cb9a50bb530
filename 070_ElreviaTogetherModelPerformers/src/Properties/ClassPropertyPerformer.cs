/*
 * Maps named properties of a class or struct model element onto its SciClass. Reads cover
 * namespace, base and interface lists as text or as model IDs, using directives, and generic
 * parameter and constraint text. Changes to the extends and implements lists go through the model
 * Entity and SciUtils.UpdateMembers, while using, generic parameter and constraint changes edit
 * the code element directly. CanSetValue throws a VetoException instead of returning false,
 * SetValue returns null on failure, and Properties lists multi-valued entries merged with the base
 * performer's.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.ModelPerformers.Properties.Adapters;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
	public class ClassPropertyPerformer : ClassifierBasePropertyPerformer
	{
		/// <summary>
		/// Names reported for every class, joined with tag names in PropertyNames; several are
		/// resolved only by the base classes.
		/// </summary>
		private static readonly Hashset possiblePropertyNames = new Hashset();
		
		static ClassPropertyPerformer()
		{
			possiblePropertyNames.Add("@docComment");
			possiblePropertyNames.Add("$name");
			possiblePropertyNames.Add("$file");
			possiblePropertyNames.Add("$Namespace");
			possiblePropertyNames.Add("$abstract");
			possiblePropertyNames.Add("$ExtendsText");
			possiblePropertyNames.Add("$ImplementsText");
			possiblePropertyNames.Add("@visibility");
			possiblePropertyNames.Add("$Sealed");
			possiblePropertyNames.Add("@stereotype");			
			possiblePropertyNames.Add("Alias");
			possiblePropertyNames.Add("@Version");
			possiblePropertyNames.Add("@Since");
			possiblePropertyNames.Add("@persistent");
            possiblePropertyNames.Add("$Package");
            possiblePropertyNames.Add("@Static");
            possiblePropertyNames.Add("$Body");
            possiblePropertyNames.Add("$ReadOnly");
            possiblePropertyNames.Add("@New");
			possiblePropertyNames.Add("$language");
			possiblePropertyNames.Add("$usinglist");
			possiblePropertyNames.Add("$attributesectionText");
            possiblePropertyNames.Add("$generic_parameters_text");
            possiblePropertyNames.Add("$generic_constraints_text");
            possiblePropertyNames.Add("$generic_constraints");
		}

		/// <summary>
		/// Exceptions are logged and give null. This includes a failed cast to SciTemplate when the
		/// generic text cases meet a non-generic class.
		/// </summary>
		protected override string GetValue(Element element, string propName)
		{
			string result = null;
			SciClass cl = SciUtils.FindCodeElement(element) as SciClass;			
			if(null == cl)
				return result;
					
			try 
			{	
				switch(propName)
				{
					case "$Namespace":	
						result = cl.Namespace;
						break;
					
					case "$ExtendsText":
						// The text forms join every inheritance entry through
						// SciUtils.ParseInheritenceList, while $Extends and $Implements below
						// return only the first entry as a model ID.
						result = SciUtils.ParseInheritenceList(cl.ExtendsList.Inheritences);
						break;
					
					case "$ImplementsText":
						result = SciUtils.ParseInheritenceList(cl.ImplementsList.Inheritences);
						break;
					
                    case "$Package":
                        result = cl.ContainingNamespace.QualifiedName;
                        break;
                    
					// Gives the unique-name ID of the model node for the first base only. An
					// instantiation is replaced by its template before the lookup, so the ID names
					// the generic class itself. The result stays null when there is no base or no
					// model node.
					case "$Extends":
					{
						IEnumerator it = cl.ExtendsList.Inheritences.GetEnumerator();
						if (it.MoveNext())
						{
							SciClass referenced = ((SciReference)(it.Current as SciInheritance)).ReferencedElement as SciClass;
							if (referenced is SciTemplateInstantiation)
								referenced = ((SciTemplateInstantiation)referenced).InstantiatedTemplate as SciClass;
							if (null != referenced)
							{
								Element elem = SciHelper.FindModelNode(referenced);
								if (elem != null)
									result = elem.getUniqueName().getID().ToString();
							}
						}
						break;
					}
					
					// Same lookup as $Extends, for the first implemented interface only.
					case "$Implements":
					{
						IEnumerator it = cl.ImplementsList.Inheritences.GetEnumerator();
						if (it.MoveNext())
						{
							SciClass referenced = ((SciReference)(it.Current as SciInheritance)).ReferencedElement as SciClass;
							if (referenced is SciTemplateInstantiation)
								referenced = ((SciTemplateInstantiation)referenced).InstantiatedTemplate as SciClass;
							if (null != referenced)
							{
								Element elem = SciHelper.FindModelNode(referenced);
								if (elem != null)
									result = elem.getUniqueName().getID().ToString();
							}
						}
						break;
					}
					
					case "$usinglist":
                        result = SciUtils.GetUsingText(cl);
						break;
						
					case "$generic_parameters_text":
						result = retrieveTemplateParametersText((SciTemplate)cl);
						break;

                    case "$generic_constraints_text":
                        result = retrieveTemplateConstraintsText((SciTemplate)cl);
                        break;

					/* getting all model-related properties */
					default:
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
		/// If the element does not resolve to a SciClass, false is returned directly without a
		/// veto. Any other false outcome, including one from a logged exception, becomes a
		/// VetoException.
		/// </summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool result = false;
			SciClass cl = SciUtils.FindCodeElement(element, template) as SciClass;
			if (null == cl)
				return false;

			try 
			{
				switch(propName)
				{					
					case "$ExtendsText":
						result = CanSetExtendsList(cl, propValue);
						break;
					
					case "$ImplementsText":
						result = CanSetImplementsList(cl, propValue);
						break;

					case "$usinglist":
						/* always possible */
						result = true;
						break;

                    case "$generic_parameters_text":
                        // The generic text checks assume a template; a failed cast is caught and
                        // turned into a veto.
                        result = ((SciTemplate)cl).TemplateParameterList.CanSetText(propValue);
                        break;

                    case "$generic_constraints_text":
                        result = ((SciTemplate)cl).Constraints.CanSetText(propValue);
                        break;
					
					/* getting all model-related properties */
					default:
						result = base.CanSetValue(element, propName, propValue, template);
						break;
				}
			}
			catch (VetoException vetoException)
			{
				throw vetoException;
			}
			catch (Exception e)
			{
				result = false;
				GlobalLog.Instance.TraceException("ModelPerformers", this, e,
					"Exception in ClassPropertyPerformer.CanSetValue(), false result assumed");
			}
			
			if (false == result)
				throw new VetoException(GetErrorMessage(element, propName, propValue));
			
			return result;
		}	

		/// <summary>
		/// Needs both the model Entity and the code class, and returns null before changing
		/// anything if either is missing.
		/// </summary>
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			bool result = false;
			string propValueTrimmed = null == propValue ? null : propValue.Trim();
			
			Entity modelEntity = ModelSearchHelper.GetEntity(element);
			if (null == modelEntity) 
				return null;
			
			SciClass cl = SciUtils.FindCodeElement(element, template) as SciClass;
			if (null == cl) 
				return null;
			
			try
			{
				switch(propName)
				{					
					case "$ExtendsText":
						result = SetExtendsList(modelEntity, propValueTrimmed);
						break;
					
					case "$ImplementsText":
						result = SetImplementsList(modelEntity, propValueTrimmed);
						break;
					
					case "$usinglist":
						result = SciUtils.AddUsing(cl, propValueTrimmed);
						break;

					// Assigning the text replaces the whole parameter list, and success is assumed
					// once the assignment does not throw.
					case "$generic_parameters_text":
						((SciTemplate)cl).TemplateParameterList.Text = propValueTrimmed;
						result = true;
						break;

                    case "$generic_constraints_text":
                        ((SciTemplate)cl).Constraints.Text = propValueTrimmed;
                        result = true;
                        break;

					/* getting all model-related properties */
					default:
						// The base's stored value replaces the trimmed one in the returned
						// adapter.
						Property prop = base.SetValue(element, propName, propValueTrimmed, template);
						if(prop != null)
						{
							propValueTrimmed = prop.getValue();
							result = true;
						}
						else
						result = false;
						break;
				}
			}
			catch (VetoException vetoException)
			{
				throw vetoException;
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e,
					"Exception in ClassPropertyPerformer.SetValue(), false/null result assumed");
				result = false;
			}	
			
			if (result == false)
				return null;

			return new PropertyAdapter(propName, propValueTrimmed, element);
		}
	
		protected override ICollection PropertyNames(Element element)
		{				
			Hashset result = new Hashset();
			result.AddRange(possiblePropertyNames);
			result.AddRange(getTagPropertyNames(element));
			return result;
		}
		
		/// <summary>
		/// Wraps one base or interface reference as an adapter with the referenced model node's ID
		/// and a qualified name. For a generic reference the ID is the template's node, but the
		/// name is the instantiation's qualified name. When no node is found, the ID stays "-1" and
		/// the name falls back to the reference's source text.
		/// </summary>
		protected virtual Property wrapInheritance(string propertyName, SciInheritance sciInheritance)
		{
			string id = "-1";
			string qname = null;
			SciClass refOrigin = ((SciReference) sciInheritance).ReferencedElement as SciClass;
			/*	check for null should not be needed -- it should be ensured on creation by TO */
			if (null != refOrigin)
			{
				Element refElem;
				if (refOrigin is SciTemplateInstantiation)
					refElem = SciHelper.FindModelNode(((SciTemplateInstantiation)refOrigin).InstantiatedTemplate);
				else	
					refElem = SciHelper.FindModelNode(refOrigin);
				if (null != refElem)
				{
					id = refElem.getUniqueName().getID().ToString();
					qname = refOrigin.QualifiedName;
				}
			}
				
			if (null == qname)	
				qname = sciInheritance.ReferenceText;	
			return new ExtendsImplementsPropertyAdapter(propertyName, id, qname);
		}

		/// <summary>
		/// A null propName collects every multi-valued group; otherwise only the named group is
		/// collected. If an error occurs partway, it is logged and the entries gathered so far are
		/// still merged after the base enumeration.
		/// </summary>
		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			PropertyEnumeration basePropEnum = base.Properties(element, propName);
			System.Collections.ArrayList all = new System.Collections.ArrayList(); 
			SciClass partialClass = SciUtils.FindCodeElement(element) as SciClass;
			try
			{
                // Every base reference is listed here, unlike GetValue's $Extends, which returns
                // only the first.
                if (propName == null || "$Extends" == propName)
                {
                    IEnumerator it = partialClass.ExtendsList.Inheritences.GetEnumerator();
                    while(it.MoveNext())
		            {		
                        all.Add(wrapInheritance("$Extends", it.Current as SciInheritance));
                    }                
                }

                if (propName == null || "$Implements" == propName)
                {
                    SciInheritanceList implementsList = partialClass.ImplementsList;
                    if(null != implementsList)
                    {
                        IEnumerator it = implementsList.Inheritences.GetEnumerator();
                        while(it.MoveNext())
                        {								
                            all.Add(wrapInheritance("$Implements", it.Current as SciInheritance));
                        }
                    }               
                }
				
				// Non-generic classes add nothing here.
				if ((propName == null || "$generic_parameters" == propName) && partialClass is SciTemplate)
				{
					/* generic parameters should be enumerated here, 
				 	*  as there is no opposite of retrieveGenericParameters(). */
					retrieveGenericParameters((SciTemplate)partialClass, all);
				}
				
                // One $file entry per source file, with several for a partial class.
                if (propName == null || "$file" == propName)
                {
                    retrieveFiles (partialClass, all);   
                }              
				
                if (propName == null || "$attributesection" == propName)
				{
					StringCollection sectionNames = SciUtils.GetAttributeSectionNames(partialClass);
											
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
			return PropertyEnumerationMerger.createMerged(new PropertyEnumeration[]{basePropEnum, EnumerationConverter.CreatePropertyEnumeration(all)});
		}
		
		/// <summary>
		/// Rejects more than one base: "Base, Other" splits into two components and returns false
		/// before any link changes. Blank text passes null components to UpdateMembers for the
		/// Generalization Link.
		/// </summary>
		private bool SetExtendsList(Entity target, string propValue)
        {		
			if(null == target)
				return false;
			
			bool successfulCreate = true; 
        	string[] competitors = 
        		((propValue == null) || (propValue.Trim().Length == 0)) ? null : UniqueNameUtil.splitExtendsList(propValue); // get individual components from string
			if ((competitors != null) && (competitors.Length > 1))
				return false;
			successfulCreate = SciUtils.UpdateMembers(target, competitors, "Generalization Link");
        	
        	return successfulCreate;            
        }    
	                
		/// <summary>
		/// Unlike SetExtendsList, any number of interfaces is passed to UpdateMembers for the
		/// Implementation Link.
		/// </summary>
		private bool SetImplementsList(Entity target, string propValue)
		{	
			bool successfulCreate = true;
			if(null == target)
				return false;
			
			string[] competitors = 
				((propValue == null) || (propValue.Trim().Length == 0)) ? null : UniqueNameUtil.splitExtendsList(propValue); // get individual components from string
			successfulCreate = SciUtils.UpdateMembers(target, competitors, "Implementation Link");

			return successfulCreate;
		}

		/// <summary>
		/// Blank text is always allowed. Otherwise the text, reduced by
		/// getNonspecializedQualifiedName with generic arguments set aside, must name one class
		/// found from cl. That class must not be a struct and must pass IsGoodClassGeneralizee.
		/// </summary>
		private bool CanSetExtendsList(SciClass cl, string propValue)
		{		
			bool valid = false;
			
			if ((propValue == null) || (propValue.Trim().Length == 0))
			{
				valid = true;
			}
			else
			{
				string genericParams;
				string nonSpecialized = UniqueNameUtil.getNonspecializedQualifiedName(propValue, out genericParams);
				string[] extendsComponents = nonSpecialized.Split(new char[]{','});	 // get individual components from string

				// Split always yields at least one element, so this condition means exactly one
				// component, and a comma makes the result false.
				if (1 >= extendsComponents.Length) // checks if there are more than one components after splitting the initial list
				{
					string extendsComponent = extendsComponents[0].Trim();
					SciClass referenced = SciUtils.FindSciClass(extendsComponent, cl);
					if ((null != referenced) && referenced.Kind != SciElementKind.Struct) // Structs should not generalize to Classes or vice-versa
						valid = SciUtils.IsGoodClassGeneralizee(cl, referenced);
				}	
			}
			
			return valid;
		}

		/// <summary>
		/// Blank text is allowed. Otherwise every comma-separated component must resolve to a class
		/// and pass IsImplementationLinkOk, and checking stops at the first failure, so "IA, IB"
		/// with IB unknown gives false.
		/// </summary>
		private bool CanSetImplementsList(SciClass cl, string propValue)
		{	
			bool valid = false;

			if ((propValue == null) || (propValue.Trim().Length == 0))
			{
				valid = true;
			}
			else
			{
				string genericParams;
				string nonSpecialized = UniqueNameUtil.getNonspecializedQualifiedName(propValue, out genericParams);
				string[] extendsComponents = nonSpecialized.Split(new char[]{','}); // get individual components from string

				valid = true;
				
				for (int i = 0; i < extendsComponents.Length; i++) // check the SciClass for each component
				{
					string extendsComponent = extendsComponents[ i ].Trim();

					SciClass searched = SciUtils.FindSciClass(extendsComponent, cl);
					if (null == searched)
					{
						valid = false;
						break;
					}					
							
					valid = SciUtils.IsImplementationLinkOk(cl, searched);
					if (false == valid)
						break;
				}
			}
			
			return valid;
					
		}
	}
}
