using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.ModelPerformers.Properties
{
	/// <summary>
	/// Performs properties for delegates: a delegate's code element is a class with a parameter list
	/// and a return type (SciDelegate), which the operation's cases of SciPropertyPerformer (on a
	/// SciFunction) do not reach; "$issubroutine" is true where it has no return type. The other
	/// properties are the base's. Written from its caller (058's DelphiDelegatePropertyPerformer); in
	/// no file.
	/// </summary>
	public class DelegatePropertyPerformer : SciPropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			SciDelegate sciDelegate = SciUtils.FindCodeElement(element) as SciDelegate;
			if (sciDelegate == null)
				return base.GetValue(element, propName);
			switch (propName)
			{
				case "$Params":
					return EraseCommentOut(sciDelegate.ParameterList.Text);
				case "$shortType":
				case "$ReturnTypeName":
					return sciDelegate.ReturnType == null ? null : sciDelegate.ReturnType.GetText();
				case "$issubroutine":
					return (sciDelegate.ReturnType == null || sciDelegate.ReturnType.GetText().Trim().Length == 0).ToString();
			}
			return base.GetValue(element, propName);
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			SciDelegate sciDelegate = SciUtils.FindCodeElement(element, template) as SciDelegate;
			if (sciDelegate == null)
				return base.CanSetValue(element, propName, propValue, template);
			switch (propName)
			{
				case "$Params":
					return sciDelegate.ParameterList.CanSetText(propValue);
				case "$shortType":
				case "$ReturnTypeName":
					return sciDelegate.ReturnType != null && sciDelegate.ReturnType.CanSetText(propValue);
			}
			return base.CanSetValue(element, propName, propValue, template);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			SciDelegate sciDelegate = SciUtils.FindCodeElement(element, template) as SciDelegate;
			if (sciDelegate == null)
				return base.SetValue(element, propName, propValue, template);
			switch (propName)
			{
				case "$Params":
					sciDelegate.ParameterList.Text = propValue;
					return new PropertyAdapter(propName, propValue, element);
				case "$shortType":
				case "$ReturnTypeName":
					return sciDelegate.ReturnType != null && SciUtils.SetType(sciDelegate, propValue, sciDelegate.ReturnType)
						? new PropertyAdapter(propName, propValue, element) : null;
			}
			return base.SetValue(element, propName, propValue, template);
		}
	}
}
