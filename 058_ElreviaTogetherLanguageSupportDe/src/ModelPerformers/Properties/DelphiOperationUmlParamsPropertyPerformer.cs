using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties
{
	/// <summary>
	/// "$UmlTextParams" of a routine (operation, operator, constructor, destructor): its parameters in
	/// UML notation, "a:Integer, b:string", which the inplace performer shows and takes back; set as
	/// the Pascal parameter list "a: Integer; b: string". Written from its callers (DelphiModule's
	/// registration, DelphiOperationInplacePropertyPerformer); in no file.
	/// </summary>
	public class DelphiOperationUmlParamsPropertyPerformer : BasicPropertyPerformer
	{
		protected virtual SciParameterList GetParameterList(Element element, Element template)
		{
			SciFunction function = SciUtils.FindCodeElement(element, template) as SciFunction;
			return function == null ? null : function.ParameterList;
		}

		protected override string GetValue(Element element, string propName)
		{
			SciParameterList parameters = GetParameterList(element, null);
			if (parameters == null)
				return null;
			ArrayList uml = new ArrayList();
			foreach (SciParameter parameter in parameters.Parameters)
				uml.Add(parameter.Type == null ? parameter.Name : parameter.Name + ":" + parameter.Type.GetText());
			return string.Join(", ", (string[])uml.ToArray(typeof(string)));
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			SciParameterList parameters = GetParameterList(element, template);
			return parameters != null && propValue != null && parameters.CanSetText(ToPascal(propValue));
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			SciParameterList parameters = GetParameterList(element, template);
			if (parameters == null || propValue == null)
				return null;
			parameters.Text = ToPascal(propValue);
			return new PropertyAdapter(propName, propValue, element);
		}

		/// <summary>"a:Integer, b:string" as "a: Integer; b: string".</summary>
		static string ToPascal(string uml)
		{
			ArrayList pascal = new ArrayList();
			foreach (string parameter in uml.Split(','))
			{
				string text = parameter.Trim();
				int colon = text.IndexOf(':');
				if (text.Length > 0)
					pascal.Add(colon < 0 ? text : text.Substring(0, colon).Trim() + ": " + text.Substring(colon + 1).Trim());
			}
			return string.Join("; ", (string[])pascal.ToArray(typeof(string)));
		}
	}
}
