using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties
{
	/// <summary>
	/// "$UmlTextParams" of a delegate (a procedural type): the parameters of its SciDelegate, as
	/// DelphiOperationUmlParamsPropertyPerformer gives a routine's. Written from its callers
	/// (DelphiModule's registration, DelphiDelegateInplacePropertyPerformer); in no file.
	/// </summary>
	public class DelegateUmlParamsPropertyPerformer : DelphiOperationUmlParamsPropertyPerformer
	{
		protected override SciParameterList GetParameterList(Element element, Element template)
		{
			SciDelegate sciDelegate = SciUtils.FindCodeElement(element, template) as SciDelegate;
			return sciDelegate == null ? null : sciDelegate.ParameterList;
		}
	}
}
