using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelPerformers.Properties.Inplace
{
	/// <summary>
	/// What the inplace property performers (058's, 070's attribute performer) ask of a member's code
	/// element: the type shown after its name, a copy to parse a new text against, and the modifiers
	/// and visibility of a parsed test member written back to the model entity. Written from its
	/// callers; in no file.
	/// </summary>
	public sealed class SciInplaceUtils
	{
		private SciInplaceUtils() { }

		/// <summary>An operation's or delegate's return type, an attribute's or property's type.</summary>
		public static string ResolveRetType(Entity entity)
		{
			foreach (string name in new string[] { "$shortType", "$ReturnTypeName", "$typeName" })
			{
				string type = entity.getPropertyValue(name);
				if (type != null && type.Length > 0)
					return type;
			}
			return null;
		}

		/// <summary>A copy of the entity's code element (its scope kept), which a new text is parsed against.</summary>
		public static SciElement CreateMemberCopy(Entity entity)
		{
			SciElement member = SciUtils.FindCodeElement(entity);
			return member == null ? null : member.Copy() as SciElement;
		}

		public static bool IsAbstract(Entity entity)
		{
			return bool.TrueString == entity.getPropertyValue("$abstract");
		}

		/// <summary>Each modifier of the map (a SciProperty to the model property that holds it) as the
		/// member has it, set where it differs; false when a set is refused.</summary>
		public static bool SetModifiers(Hashtable modifiers, SciElement member, Entity entity, Element template)
		{
			foreach (DictionaryEntry modifier in modifiers)
			{
				string name = (string)modifier.Value;
				string value = member.SciProperties[(SciProperty)modifier.Key].ToString();
				if (string.Compare(value, entity.getPropertyValue(name), true) != 0 && entity.setPropertyValue(name, value, template) == null)
					return false;
			}
			return true;
		}

		public static bool SetVisibility(SciElement member, Entity entity, Element template)
		{
			string visibility = GetVisibility(member, entity);
			return visibility == null || visibility == entity.getPropertyValue("@visibility")
				|| entity.setPropertyValue("@visibility", visibility, template) != null;
		}

		public static bool CanSetVisibility(SciElement member, Entity entity, Element template)
		{
			string visibility = GetVisibility(member, entity);
			return visibility == null || visibility == entity.getPropertyValue("@visibility")
				|| entity.canSetPropertyValue("@visibility", visibility);
		}

		/// <summary>The member's access, relative to the code element of the entity's parent.</summary>
		static string GetVisibility(SciElement member, Entity entity)
		{
			return SciUtils.GetSciElementAccess(member, SciUtils.FindCodeElement(entity.getParent()));
		}
	}
}
