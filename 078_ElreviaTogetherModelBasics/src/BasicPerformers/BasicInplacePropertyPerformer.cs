using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>
	/// Base of the inplace property performers: the one text a shape's inplace editor shows and
	/// takes back (a transition's "event(args)[guard]/action^send", an association end's label),
	/// which the subclass builds from and parses into the element's properties. Written from its
	/// subclasses in 086, 052, 070 and 058, which override BasicPropertyPerformer's members and call
	/// the helpers below: the diagram options "Diagram.DetailLevel" and "Diagram.MemberFormat" (as
	/// 026's translators read them: detail 2 and the UML format when unset) and the parts of a UML
	/// member text "+ name(params):type=value".
	/// </summary>
	public abstract class BasicInplacePropertyPerformer : BasicPropertyPerformer
	{
		protected virtual DiagramDetail GetDetailLevel(Element element)
		{
			object value = getConfigOptionValue(element, "Diagram.DetailLevel");
			return value != null ? (DiagramDetail)(int)value : DiagramDetail.Design;
		}

		protected virtual ClassDgrMemberFormat GetMemberFormat(Element element)
		{
			object value = getConfigOptionValue(element, "Diagram.MemberFormat");
			return value != null ? (ClassDgrMemberFormat)(int)value : ClassDgrMemberFormat.UML;
		}

		/// <summary>The option's value at the configuration's default level; null when unset.</summary>
		protected object getConfigOptionValue(Element element, string optionName)
		{
			IConfig config = ConfigAccess.getInstance();
			IConfigOption option = config == null || config.getDefaultLevel() == null ? null : config.getDefaultLevel().getOption(optionName);
			return option == null ? null : option.Value;
		}

		/// <summary>True for an element whose parent is a classifier (a nested class).</summary>
		protected bool IsMember(Element element)
		{
			Entity parent = ModelSearchHelper.GetEntity(element).getParent();
			return parent != null && parent.getMetaInfo().TheMetaFamily == "mf:Classifier";
		}

		protected string GetVisibilitySign(string visibility) { return InplaceUtils.GetVisibilitySign(visibility); }

		protected string GetVisibility(string str) { return InplaceUtils.GetVisibility(str); }

		protected string CutVisibility(string str) { return InplaceUtils.CutVisibility(str); }

		/// <summary>"name:type=value": the text after '='; null without one.</summary>
		protected string GetInitialValue(string str)
		{
			int index = str.IndexOf('=');
			return index < 0 ? null : str.Substring(index + 1).Trim();
		}

		protected string CutInitialValue(string str)
		{
			int index = str.IndexOf('=');
			return index < 0 ? str : str.Substring(0, index).Trim();
		}

		/// <summary>"name:type": the text after ':'; null without one.</summary>
		protected string GetType(string str)
		{
			int index = str.IndexOf(':');
			return index < 0 ? null : str.Substring(index + 1).Trim();
		}

		protected string CutType(string str)
		{
			int index = str.IndexOf(':');
			return index < 0 ? str : str.Substring(0, index).Trim();
		}

		/// <summary>"name(params):type": the text after the ':' that follows the parameters; null without one.</summary>
		protected virtual string GetReturnType(string str)
		{
			int index = str.IndexOf(':', str.LastIndexOf(')') + 1);
			return index < 0 ? null : str.Substring(index + 1).Trim();
		}

		protected string CutReturnType(string str)
		{
			int index = str.IndexOf(':', str.LastIndexOf(')') + 1);
			return index < 0 ? str : str.Substring(0, index).Trim();
		}

		/// <summary>"name(params)": the text between the parentheses; null without them.</summary>
		protected string GetParameters(string str)
		{
			int open = str.IndexOf('('), close = str.LastIndexOf(')');
			return open < 0 || close < open ? null : str.Substring(open + 1, close - open - 1).Trim();
		}

		protected string CutParameters(string str)
		{
			int open = str.IndexOf('('), close = str.LastIndexOf(')');
			return open < 0 || close < open ? str : (str.Substring(0, open) + str.Substring(close + 1)).Trim();
		}
	}
}
