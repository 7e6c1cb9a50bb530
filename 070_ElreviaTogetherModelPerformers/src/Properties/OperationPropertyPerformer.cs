/*
 * Reads, validates and writes method properties by going through the method found in the code
 * model. These cover the body, return type, nullability, generic parameters and constraints,
 * doc-comment tags, the VB.NET implements list and flags. GetValue, CanSetValue and SetValue each
 * switch on the property name, handle their own cases and hand the rest to SciPropertyPerformer.
 * CanSetValue either returns true or throws a VetoException. Other exceptions are logged and turn
 * into null or a refusal. Properties adds parameters, generic parameters and attribute sections to
 * the base enumeration.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
	/// <summary>
	/// Performes properties for operations.
	/// </summary>
	public class OperationPropertyPerformer : SciPropertyPerformer
	{
		/// <summary>
		/// Serves both as the list reported by PropertyNames and as the starting answer of
		/// CanSetValue.
		/// </summary>
		private static readonly Hashset PropsThatCanBeSetIgnoreText;

		static OperationPropertyPerformer()
		{
			PropsThatCanBeSetIgnoreText = new Hashset();
			PropsThatCanBeSetIgnoreText.Add("$abstract");
			PropsThatCanBeSetIgnoreText.Add("Alias");
			PropsThatCanBeSetIgnoreText.Add("@Associates");
			PropsThatCanBeSetIgnoreText.Add("$Body");
			PropsThatCanBeSetIgnoreText.Add("@docComment");
			PropsThatCanBeSetIgnoreText.Add("$Extern");
			PropsThatCanBeSetIgnoreText.Add("@input");
			PropsThatCanBeSetIgnoreText.Add("$issubroutine");
			PropsThatCanBeSetIgnoreText.Add("$language");
			PropsThatCanBeSetIgnoreText.Add("$MethodImplementsText");
			PropsThatCanBeSetIgnoreText.Add("$name");
			PropsThatCanBeSetIgnoreText.Add("@New");
			PropsThatCanBeSetIgnoreText.Add("$Override");
			PropsThatCanBeSetIgnoreText.Add("@output");
			PropsThatCanBeSetIgnoreText.Add("$Params");
			PropsThatCanBeSetIgnoreText.Add("@postconditions");
			PropsThatCanBeSetIgnoreText.Add("@preconditions");
			PropsThatCanBeSetIgnoreText.Add("$ReadOnly");
			PropsThatCanBeSetIgnoreText.Add("$ReturnTypeName");
			PropsThatCanBeSetIgnoreText.Add("$ReturnTypeRefElement");
			PropsThatCanBeSetIgnoreText.Add("$ReturnValue");
			PropsThatCanBeSetIgnoreText.Add("@semantics");
			PropsThatCanBeSetIgnoreText.Add("$shortType");
			PropsThatCanBeSetIgnoreText.Add("@Static");
			PropsThatCanBeSetIgnoreText.Add("@stereotype");
			PropsThatCanBeSetIgnoreText.Add("$Sealed");
			PropsThatCanBeSetIgnoreText.Add("@time");
			PropsThatCanBeSetIgnoreText.Add("$typeName");
			PropsThatCanBeSetIgnoreText.Add("$Virtual");
			PropsThatCanBeSetIgnoreText.Add("@visibility");
			PropsThatCanBeSetIgnoreText.Add("$attributesectionText");
			PropsThatCanBeSetIgnoreText.Add("@Since");
			PropsThatCanBeSetIgnoreText.Add("$nullable");
			PropsThatCanBeSetIgnoreText.Add("$generic_parameters_text");
			PropsThatCanBeSetIgnoreText.Add("$generic_constraints_text");
		}

		/// <summary>
		/// Flags follow two conventions: $issubroutine yields "True", while $isoperator and
		/// $nullable yield an empty string when set; an unset flag is null. A failed cast, for a
		/// code element that is not a SciFunction or SciTemplate, is logged and gives null.
		/// </summary>
		protected override string GetValue(Element element, string propName)
		{
			string ret = null;
			SciMethod method = SciUtils.FindCodeElement(element) as SciMethod;
			try
			{
				switch (propName)
				{
					case "$Body":
						// No body is read for members of an interface, or for methods whose
						// $abstract is "True".
						MetaInfo info = ModelAccess.getInstance().getMetaInfo(element.getParent().getPropertyValue("$registrationClass"));
						if (info.TheMetaType != "mt:Interface" && element.getPropertyValue("$abstract") != bool.TrueString)
						{
							ret = GetBody(method);
						}
						break;
					case "$MethodImplementsText":
						// The implements list is read only for VB.NET methods; all others yield
						// null.
						if (method != null && "vbnet".Equals(method.Language))
						{
							SciVBNetHelper vbHelper = SciModelAccess.Model.GetLanguageHelper("vbnet") as SciVBNetHelper;
							if (vbHelper != null)
							{

								SciInterfaceMemberList methodImplements = vbHelper.GetInterfaceMemberList(method);
								if (methodImplements != null)
									ret = methodImplements.GetText();
							}
						}
						break;
					case "$ReturnValue":
						ret = ((SciFunction)method).ReturnType.GetText();
						break;
					case "@input":
					case "@output":
					case "@time":
					case "@semantics":
						ret = SciUtils.GetDocCommentPropertyIgnoreCase(method, propName);
						break;
					case "$shortType":
					case "$typeName":
						ret = GetRightTypeName((method).ContainingClass.Namespace, ((SciFunction)method).ReturnType);
						break;
					case "$issubroutine":
						ret = method.SciProperties[SciProperty.Procedure] ? bool.TrueString : null;
						break;
					case "$isoperator":
						ret = method.SciProperties[SciProperty.Operator] ? "" : null;
						break;
					case "$nullable":
						SciElement type = ((SciFunction)method).ReturnType.ReferencedElement;
						if (type is SciTemplateInstantiation)
						{
							// Nullability is recognised only as an instantiation of the template
							// named System.Nullable<1>, so int? reads as set while a plain int
							// leaves null.
							bool isNullable = ((SciTemplateInstantiation)type).InstantiatedTemplate.QualifiedName == "System.Nullable<1>";
							ret = isNullable ? "" : null;

						}
						break;
					case "$generic_parameters_text":
						SciTemplate tmplt = (SciTemplate)method;
						ret = tmplt.TemplateParameterList.Text;
						break;
					case "$generic_constraints_text":
						SciTemplate tmplt1 = (SciTemplate)method;
						ret = tmplt1.Constraints.Text;
						break;
					default:
						ret = base.GetValue(element, propName);
						break;
				}
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}
			return ret;
		}

		private void retrieveGenericParameters(SciTemplate tmplt, ArrayList set)
		{
			SciUtils.Generics.retrieveGenericParameters(tmplt, set);	
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			// Membership is only the starting value. Every case overwrites it except
			// $MethodImplementsText when the method is not VB.NET or no list is found; there it
			// stays true, because that name is in the set.
			bool ret = PropsThatCanBeSetIgnoreText.Contains(propName);
			SciMethod method = SciUtils.FindCodeElement(element, template) as SciMethod;
			try
			{
				switch (propName)
				{
					case "$MethodImplementsText":

						if (method != null && "vbnet".Equals(method.Language))
						{
							SciVBNetHelper vbHelper = SciModelAccess.Model.GetLanguageHelper("vbnet") as SciVBNetHelper;
							if (vbHelper != null)
							{

								SciInterfaceMemberList methodImplements = vbHelper.GetInterfaceMemberList(method);
								if (methodImplements != null)
									ret = methodImplements.CanSetText(propValue);
							}
						}
						break;
					case "$Body":
						// A body may be set on anything whose parent is not an interface; unlike
						// GetValue, $abstract is not consulted.
						MetaInfo info = ModelAccess.getInstance().getMetaInfo(element.getParent().getPropertyValue("$registrationClass"));
						ret = info.TheMetaType != "mt:Interface";
						break;
					default:
						ret = base.CanSetValue(element, propName, propValue, template);
						break;
				}
			}
			catch (VetoException e)
			{
				throw e;
			}
			catch (Exception e)
			{
				// A logged exception counts as a refusal and ends in the generic veto below.
				ret = false;
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}
			if (!ret)
				throw new VetoException(GetErrorMessage(element, propName, propValue));
			return ret;
		}

		/// <summary>
		/// The value is trimmed first, so blank text becomes empty while null stays null. The cases
		/// handled here return an adapter only when success is set. The default case delegates to
		/// the base and returns its result unchanged.
		/// </summary>
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			bool success = false;
			Property ret = null;
			bool ignoreAdapter = false;
			string value = (propValue == null) ? null : propValue.Trim();
			SciMethod method = SciUtils.FindCodeElement(element, template) as SciMethod;
			try
			{
				switch (propName)
				{
					case "$MethodImplementsText":
						if (method != null && "vbnet".Equals(method.Language))
						{
							SciVBNetHelper vbHelper = SciModelAccess.Model.GetLanguageHelper("vbnet") as SciVBNetHelper;
							if (vbHelper != null)
							{

								SciInterfaceMemberList methodImplements = vbHelper.GetInterfaceMemberList(method);
								if (methodImplements != null)
								{
									methodImplements.SetText(value);
									success = true;
								}

							}
						}
						break;
					case "$Body":
						// Without a generic factory from the method's project, nothing changes and
						// null is returned. Otherwise the body is replaced by a new code block
						// built from the trimmed text.
						SciGenericFactory factory = ((SciObject)method).Project.GetGenericFactory();
						if (factory == null)
							break;
						((SciRoutine)method).Body = factory.NewCodeBlock(value);
						success = true;
						break;
					case "@input":
					case "@output":
					case "@time":
					case "@semantics":
						success = SciUtils.SetDocCommentPropertyLowercase(method, propName, value);
						break;
					case "$nullable":
						// Any non-null value turns nullability on. A return type that is not an
						// instantiation gets "?" appended, so "int" becomes "int?"; TrimEnd with
						// an empty array first strips trailing whitespace. A type that already is
						// an instantiation is left alone, and null is returned.
						if (value != null) //true				
						{
							SciElement type = ((SciFunction)method).ReturnType.ReferencedElement;
							if (!(type is SciTemplateInstantiation))
							{
								string textReturnType = ((SciFunction)method).ReturnType.GetText();
								string modifiedText = textReturnType.TrimEnd(new char[] { } ) + "?";
								((SciFunction)method).ReturnType.SetText(modifiedText);
								success = true;
							}
						}
						else
						{
							// A null value turns nullability off only for System.Nullable<1>. The
							// first type argument, e.g. int from int?, becomes the new
							// $ReturnTypeName through the base, and success depends on the base
							// returning a Property.
							SciElement returnType = ((SciFunction)method).ReturnType.ReferencedElement;
							if (returnType is SciTemplateInstantiation && ((SciTemplateInstantiation)returnType).InstantiatedTemplate.QualifiedName == "System.Nullable<1>")
							{
								IEnumerator instPars = SciModelAccess.Model.GetLanguageHelper(method.Language).GetParametrizedReferenceParamets( ((SciFunction)method).ReturnType  ).GetEnumerator();
								instPars.MoveNext();
								SciType instPar = (SciType)instPars.Current;
								success = base.SetValue(element, "$ReturnTypeName", instPar.GetText(), null) != null;
							}
						}
						break;
					case "$generic_parameters_text":
						SciTemplate tmplt = (SciTemplate)method;
						tmplt.TemplateParameterList.Text = value;
						success = true;
						break;
					case "$generic_constraints_text":
						SciTemplate tmplt1 = (SciTemplate)method;

						tmplt1.Constraints.Text = value;
						success = true;
						break;
					default:
						ret = base.SetValue(element, propName, value, template);
						success = true;
						ignoreAdapter = true;
						break;
				}
			}
			catch (VetoException ve)
			{
				throw ve;
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}
			if (!success)
				return null;
			if (ignoreAdapter)
				return ret;
			else
				return new PropertyAdapter(propName, value, element);
		}

		/// <summary>
		/// With propName null, every group is collected; otherwise only the named group. If an
		/// exception interrupts collection, items gathered before it are still returned, and the
		/// base enumeration is merged in front when it is not null.
		/// </summary>
		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			PropertyEnumeration ret = base.Properties(element, propName);
			SciMethod method = SciUtils.FindCodeElement(element) as SciMethod;
			ArrayList list = new ArrayList();
			try
			{
				//fill parameter properties
				if (propName == null || propName == "$Parameters")
				{
					// Each parameter becomes a ParamsPropertyAdapter bound to the element.
					IEnumerator it = ((SciFunction)method).ParameterList.Parameters.GetEnumerator();
					while (it.MoveNext())
						list.Add(new ParamsPropertyAdapter(it.Current as SciParameter, element));
				}
				//fill the type parameters
				if ((propName == null || propName == "$generic_parameters") && method is SciTemplate)
				{
					retrieveGenericParameters((SciTemplate)method, list);
				}

				//fill attribute section properties
				if (propName == null || propName == "$attributesection")
				{
					// Each attribute section text becomes one $attributesection property.
					StringCollection attrSections = SciUtils.GetAttributes(method);
					if (attrSections != null)
					{
						foreach (string str in attrSections)
							list.Add(new PropertyAdapter("$attributesection", str, element));
					}
				}
				

			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}

			PropertyEnumeration mine = EnumerationConverter.CreatePropertyEnumeration(list);
			if (ret != null)
				return PropertyEnumerationMerger.createMerged(new PropertyEnumeration[] { ret, mine });
			else
				return mine;
		}

		protected override ICollection PropertyNames(Element element)
		{
			Hashset ret = new Hashset();
			ret.AddRange(PropsThatCanBeSetIgnoreText);
            ret.AddRange(getTagPropertyNames(element));
			return ret;
		}

		/// <summary>
		/// Returns the body text, or null when the routine has no body.
		/// </summary>
		protected string GetBody(SciMethod method)
		{
			SciCodeBlock body = ((SciRoutine)method).Body;
			if (body == null)
				return null;
			return body.GetText();
		}

	}
}
