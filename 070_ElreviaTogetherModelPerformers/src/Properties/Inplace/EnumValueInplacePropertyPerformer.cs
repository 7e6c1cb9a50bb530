/*
 * Turns an enum value's model entity into the one-line text edited in place and writes edited text
 * back. GetValue builds the text outward from the name, while CanSetValue and SetValue peel it in
 * the opposite order: stereotype first, then initial value, then name. Both sides must agree on
 * that format.
 */
using System.Text;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.ModelPerformers.Properties.Inplace
{
	/// <summary>
	/// The diagram label of an enum value, "&lt;&lt;stereotype&gt;&gt; Name=Value" (the value at the
	/// implementation detail level, as an attribute's initial value), and the same text parsed back
	/// into the stereotype, the value and the name. One instance serves every language. Written from
	/// its caller (058's DelphiModule registers Instance); in no file.
	/// </summary>
	public class EnumValueInplacePropertyPerformer : BasicInplacePropertyPerformer
	{
		public static readonly EnumValueInplacePropertyPerformer Instance = new EnumValueInplacePropertyPerformer();

		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private EnumValueInplacePropertyPerformer() { }

		protected override string GetValue(Element element, string propName)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			// A non-empty Alias wins, and a null or empty one falls back to $name, so Alias "Red"
			// with $name "clRed" shows "Red".
			string name = entity.getPropertyValue("Alias");
			if (name == null || name.Length == 0)
				name = entity.getPropertyValue("$name");
			StringBuilder value = new StringBuilder(name);
			string initialValue = entity.getPropertyValue("$InitialValue");
			// Name "Red" with initial value "1" shows "Red=1" only at Implementation detail, and
			// an empty value adds nothing.
			if (GetDetailLevel(element) == DiagramDetail.Implementation && initialValue != null && initialValue.Length > 0)
				value.Append("=").Append(initialValue);
			string stereotype = entity.getPropertyValue("@stereotype");
			// A whitespace-only stereotype is skipped, and it is inserted at index 0 last so that
			// it comes before the name.
			if (stereotype != null && stereotype.Trim().Length > 0)
				value.Insert(0, InplaceUtils.CreateStereotype(stereotype));
			return value.ToString();
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			propValue = propValue.Trim();
			string stereotype = InplaceUtils.GetStereotype(propValue);
			if (stereotype != null)
			{
				// Every part is checked before anything is written, stopping at the first refusal.
				if (!entity.canSetPropertyValue("@stereotype", stereotype))
					return false;
				propValue = InplaceUtils.CutStereotype(propValue);
			}
			string initialValue = GetInitialValue(propValue);
			if (initialValue != null && !entity.canSetPropertyValue("$InitialValue", initialValue))
				return false;
			return InplaceUtils.CanSetNameOrAlias(entity, CutInitialValue(propValue), null);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			propValue = propValue.Trim();
			string stereotype = InplaceUtils.GetStereotype(propValue);
			if (stereotype != null)
			{
				entity.setPropertyValue("@stereotype", stereotype);
				propValue = InplaceUtils.CutStereotype(propValue);
			}
			string initialValue = GetInitialValue(propValue);
			// Parts are written as they are parsed, so a failing name step leaves an already
			// written stereotype or initial value in place.
			if (initialValue != null)
			{
				entity.setPropertyValue("$InitialValue", initialValue);
				propValue = CutInitialValue(propValue);
			}
			// The adapter carries only the remaining name text, not the full label; null means
			// SetNameOrAlias returned false.
			return InplaceUtils.SetNameOrAlias(entity, propValue, null) ? new PropertyAdapter(propName, propValue, element) : null;
		}
	}
}
