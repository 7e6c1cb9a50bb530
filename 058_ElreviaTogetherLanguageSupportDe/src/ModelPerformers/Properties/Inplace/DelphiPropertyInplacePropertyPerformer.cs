using System.Text;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Properties.Inplace;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties.Inplace
{
	/// <summary>
	/// The diagram label of a Pascal property, "&lt;&lt;stereotype&gt;&gt; + Name:Type" (the type from
	/// the design detail level on, the visibility sign above the name-only level), and the same text
	/// parsed back into the stereotype, visibility, type and name, as the attribute's performer does in
	/// the UML format. Written from its caller (DelphiModule's registration); in no file.
	/// </summary>
	public class DelphiPropertyInplacePropertyPerformer : BasicInplacePropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			DiagramDetail detail = GetDetailLevel(element);
			string name = entity.getPropertyValue("Alias");
			if (name == null || name.Length == 0)
				name = entity.getPropertyValue("$name");
			StringBuilder value = new StringBuilder(name);
			string type = SciInplaceUtils.ResolveRetType(entity);
			if (detail != DiagramDetail.Analysis && type != null && type.Trim().Length > 0)
				value.Append(":").Append(type);
			if (detail != DiagramDetail.Analysis)
				value.Insert(0, GetVisibilitySign(entity.getPropertyValue("@visibility")));
			string stereotype = entity.getPropertyValue("@stereotype");
			if (stereotype != null && stereotype.Trim().Length > 0)
				value.Insert(0, InplaceUtils.CreateStereotype(stereotype));
			return value.ToString();
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			Element copy = ModelAccess.getInstance().createEntityTemplate();
			copy.setObjectPropertyValue("SciElement", SciInplaceUtils.CreateMemberCopy(entity));
			return TrySetValue(entity, propValue, copy);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			return TrySetValue(ModelSearchHelper.GetEntity(element), propValue, null) ? new PropertyAdapter(propName, propValue, element) : null;
		}

		/// <summary>Each part cut from the front as it is set: stereotype, visibility, type, then the name.</summary>
		protected bool TrySetValue(Entity entity, string propValue, Element template)
		{
			propValue = propValue.Trim();
			string stereotype = InplaceUtils.GetStereotype(propValue);
			if (stereotype != null)
			{
				if (entity.setPropertyValue("@stereotype", stereotype, template) == null)
					return false;
				propValue = InplaceUtils.CutStereotype(propValue);
			}
			string visibility = GetVisibility(propValue);
			if (visibility != null)
			{
				if (entity.setPropertyValue("@visibility", visibility, template) == null)
					return false;
				propValue = CutVisibility(propValue);
			}
			string type = GetType(propValue);
			if (type != null)
			{
				if (type.Length > 0 && entity.setPropertyValue("$shortType", type, template) == null)
					return false;
				propValue = CutType(propValue);
			}
			return InplaceUtils.SetNameOrAlias(entity, propValue, template);
		}
	}
}
