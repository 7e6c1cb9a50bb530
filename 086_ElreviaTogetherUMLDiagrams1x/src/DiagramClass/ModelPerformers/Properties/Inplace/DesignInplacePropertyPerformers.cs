using System.Collections;
using System.Text;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties.Inplace
{
	/// <summary>
	/// Base of the design class diagram's inplace performers: the "$inplace_string" of a design
	/// element's reference, the text its shape shows and its inplace editor takes back. The edited
	/// text is split into the element's own properties, which are checked all before any is
	/// written; the rest of the text is the name (or alias). Written from its callers (the class
	/// model provider registers the three below as "ReferenceProperty" performers) and the inplace
	/// performers of 070, 058 and 052 (SlotInplacePropertyPerformer).
	/// </summary>
	public abstract class DesignInplacePropertyPerformer : BasicInplacePropertyPerformer
	{
		/// <summary>Cuts the properties the text gives ({ name, value } pairs) off the text and
		/// returns what is left, the name.</summary>
		protected abstract string Parse(Element element, Entity entity, string text, ArrayList properties);

		/// <summary>"+ " and the like before the text where the visibility is shown: above the
		/// analysis level.</summary>
		protected string VisibilityPrefix(Element element, Entity entity)
		{
			return GetDetailLevel(element) == DiagramDetail.Analysis ? "" : GetVisibilitySign(entity.getPropertyValue("@visibility"));
		}

		/// <summary>The text's visibility sign, cut off into "@visibility".</summary>
		protected string ParseVisibility(string text, ArrayList properties)
		{
			string visibility = GetVisibility(text);
			if (visibility == null)
				return text;
			properties.Add(new string[] { "@visibility", visibility });
			return CutVisibility(text);
		}

		protected static string NameOrAlias(Entity entity)
		{
			string name = entity.getPropertyValue("Alias");
			return name == null || name.Length == 0 ? entity.getPropertyValue("$name") : name;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			if (entity == null || propValue == null || propValue.Trim().Length == 0)
				return false;
			ArrayList properties = new ArrayList();
			string name = Parse(element, entity, propValue.Trim(), properties);
			foreach (string[] property in properties)
			{
				if (!entity.canSetPropertyValue(property[0], property[1], template))
					return false;
			}
			return name.Length > 0 && InplaceUtils.CanSetNameOrAlias(entity, name, template);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			ArrayList properties = new ArrayList();
			string name = Parse(element, entity, propValue.Trim(), properties);
			foreach (string[] property in properties)
				entity.setPropertyValue(property[0], property[1], template);
			InplaceUtils.SetNameOrAlias(entity, name, template);
			return new PropertyAdapter(propName, GetValue(element, propName), element);
		}
	}

	/// <summary>
	/// A design class's, interface's or association class's inplace text: its name (or alias), and
	/// for a class nested in another its visibility sign, "- Inner". Written from its callers (the
	/// class model provider shares one for the three) and 058's DelphiClassInplacePropertyPerformer.
	/// </summary>
	public class DesignClassInplacePropertyPerformer : DesignInplacePropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			return IsNested(entity) ? VisibilityPrefix(element, entity) + NameOrAlias(entity) : NameOrAlias(entity);
		}

		protected override string Parse(Element element, Entity entity, string text, ArrayList properties)
		{
			return IsNested(entity) ? ParseVisibility(text, properties) : text;
		}

		/// <summary>True for a classifier whose parent is a design classifier.</summary>
		private static bool IsNested(Entity entity)
		{
			Entity parent = entity.getParent();
			return parent != null && parent.getMetaInfo().TheMetaFamily == "mf:design:Classifier";
		}
	}

	/// <summary>
	/// A design attribute's inplace text in UML notation, "+ name:type=initial value": the
	/// visibility above the analysis level, the type ("$typeName") at the design and implementation
	/// levels, the initial value ("$InitialValue") at the implementation level; each part that the
	/// edited text holds is written back. Written from its callers (the class model provider) and
	/// 070's AttributeInplacePropertyPerformer.
	/// </summary>
	public class DesignAttributeInplacePropertyPerformer : DesignInplacePropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			DiagramDetail detail = GetDetailLevel(element);
			StringBuilder text = new StringBuilder(VisibilityPrefix(element, entity)).Append(NameOrAlias(entity));
			if (detail != DiagramDetail.Analysis)
			{
				string type = entity.getPropertyValue("$typeName");
				if (type != null && type.Trim().Length > 0)
					text.Append(':').Append(type);
			}
			string initialValue = entity.getPropertyValue("$InitialValue");
			if (detail == DiagramDetail.Implementation && initialValue != null && initialValue.Length > 0)
				text.Append('=').Append(initialValue);
			return text.ToString();
		}

		protected override string Parse(Element element, Entity entity, string text, ArrayList properties)
		{
			text = ParseVisibility(text, properties);
			string initialValue = GetInitialValue(text);
			if (initialValue != null)
			{
				properties.Add(new string[] { "$InitialValue", initialValue });
				text = CutInitialValue(text);
			}
			string type = GetType(text);
			if (type != null)
			{
				properties.Add(new string[] { "$typeName", type });
				text = CutType(text);
			}
			return text;
		}
	}

	/// <summary>
	/// A design operation's inplace text in UML notation, "+ name(params):return type": the
	/// visibility above the analysis level, the return type ("$ReturnTypeName", none for a
	/// constructor) at the design and implementation levels, the parameters at the implementation
	/// level ("$UmlTextParams" in the UML member format, "$Params" in the language's); each part that
	/// the edited text holds is written back. Written from its callers (the class model provider
	/// registers "$UmlTextParams" beside it) and 058's DelphiOperationInplacePropertyPerformer.
	/// </summary>
	public class DesignOperationInplacePropertyPerformer : DesignInplacePropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			DiagramDetail detail = GetDetailLevel(element);
			StringBuilder text = new StringBuilder(VisibilityPrefix(element, entity)).Append(NameOrAlias(entity));
			if (detail == DiagramDetail.Implementation)
				text.Append('(').Append(entity.getPropertyValue(ParametersProperty(element))).Append(')');
			if (detail != DiagramDetail.Analysis && HasReturnType(entity))
			{
				string returnType = entity.getPropertyValue("$ReturnTypeName");
				if (returnType != null && returnType.Trim().Length > 0)
					text.Append(':').Append(returnType);
			}
			return text.ToString();
		}

		protected override string Parse(Element element, Entity entity, string text, ArrayList properties)
		{
			text = ParseVisibility(text, properties);
			string returnType = HasReturnType(entity) ? GetReturnType(text) : null;
			if (returnType != null)
			{
				properties.Add(new string[] { "$ReturnTypeName", returnType });
				text = CutReturnType(text);
			}
			string parameters = GetParameters(text);
			if (parameters != null)
			{
				properties.Add(new string[] { ParametersProperty(element), parameters });
				text = CutParameters(text);
			}
			return text;
		}

		private string ParametersProperty(Element element)
		{
			return GetMemberFormat(element) == ClassDgrMemberFormat.UML ? "$UmlTextParams" : "$Params";
		}

		/// <summary>A constructor (registered as "rc:design:Constructor") has no return type.</summary>
		private static bool HasReturnType(Entity entity)
		{
			return entity.getMetaInfo().TheRegistrationClass != "rc:design:Constructor";
		}
	}
}
