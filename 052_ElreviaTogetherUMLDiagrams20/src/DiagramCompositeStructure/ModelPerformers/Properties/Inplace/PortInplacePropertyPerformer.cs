/*
 * Renders a composite-structure port as one editable text line, name:type [multiplicity], and
 * writes edits of that line back to the port's model entity. It follows the same parse, check and
 * write sequence as the part performer, but it has no modifier braces and does not depend on the
 * diagram detail level. CanSetValue asks the entity whether each parsed value may be set, and
 * SetValue writes them in the same order.
 */
using System.Text;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.ModelPerformers.Properties.Inplace
{
	internal class PortInplacePropertyPerformer : BasicInplacePropertyPerformer {
		public PortInplacePropertyPerformer() {
		}

		/// <summary>
		/// Gets the current propName value of the element.
		/// </summary>
		/// <param name="element">The element to retrieve the property from.</param>
		/// <param name="propName">Specifies the element property to be retrieved.</param>
		/// <returns>A string containing the value of the propName property to be exposed.</returns>
		protected override string GetValue(Element element, string propName) {
			Entity entity = ModelSearchHelper.GetEntity(element);
			DiagramDetail detail = this.GetDetailLevel(element);
			StringBuilder returnValue = new StringBuilder();
			// The alias takes priority, and a null or empty alias falls back to $name. Example:
			// name p1, type IService and multiplicity 2 give p1:IService [2]; with no type and no
			// multiplicity the result is just p1.
			string att = entity.getPropertyValue("Alias");
			if(att == null || att.Length == 0) {
				att = entity.getPropertyValue("$name");
			}
			returnValue.Append(att);
			string type = this.GetTypeString(entity);
			// A whitespace-only type or multiplicity is treated as absent, so no stray colon or
			// brackets appear.
			if(type != null && type.Trim().Length > 0) {
				returnValue.Append(":");
				returnValue.Append(type);
			}
			string multiplicity = entity.getPropertyValue("@multiplicity");
			if(multiplicity != null && multiplicity.Trim().Length > 0) {
				returnValue.Append(" [");
				returnValue.Append(multiplicity);
				returnValue.Append("]");
			}
			return returnValue.ToString();
		}

		protected override bool CanSetValue(Elrevia.Together.OpenAPI3.Model.Elements.Element element, string propName, string propValue, Elrevia.Together.OpenAPI3.Model.Elements.Element template) {
			Entity entity = ModelSearchHelper.GetEntity(element);
			propValue = propValue.Trim();
			// Parse inplace
			// Parse <name> : <type> [multiplicity] \{ <modifiers> \}
			InplaceParser.IAttribute parsed = null;
			if(propValue != null && propValue.Trim().Length > 0) {
				try {
					// The shared attribute parser is used here as well, but only the type, the
					// name or alias and the multiplicity are checked for a port.
					parsed = InplaceParser.ParseAttributeInplaceString(propValue.Trim());
				} catch(ParseException e) {
					// A parse error becomes a VetoException. Blank input leaves parsed null and
					// yields false.
					throw new VetoException(e);
				}
			}
			if (parsed == null) return false;
			if (!entity.canSetPropertyValue("$elementType", parsed.Type)) return false;
			if (!InplaceUtils.CanSetNameOrAlias(entity, parsed.Name, null)) return false;
			if (!entity.canSetPropertyValue("@multiplicity", parsed.Multiplicity)) return false;
			return true;
		}

		protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue(Elrevia.Together.OpenAPI3.Model.Elements.Element element, string propName, string propValue, Elrevia.Together.OpenAPI3.Model.Elements.Element template) {
			Entity entity = ModelSearchHelper.GetEntity(element);
			propValue = propValue.Trim();
			// Parse inplace
			// Parse <name> : <type> [multiplicity] \{ <modifiers> \}
			InplaceParser.IAttribute parsed = null;
			if(propValue != null && propValue.Trim().Length > 0) {
				try {
					parsed = InplaceParser.ParseAttributeInplaceString(propValue.Trim());
				} catch(ParseException e) {
					throw new VetoException(e);
				}
			}
			if (parsed == null) return null;
			// Only the same three values that CanSetValue checked are written, in the same order.
			entity.setPropertyValue("$elementType", parsed.Type);
			InplaceUtils.SetNameOrAlias(entity, parsed.Name, null);
			entity.setPropertyValue("@multiplicity", parsed.Multiplicity);
			// The trimmed edit text is returned wrapped as the property value. Blank input has
			// already returned null above without touching the entity.
			return new PropertyAdapter(propName, propValue, element);
		}

		private string GetTypeString(Entity entity) {
			return entity.getPropertyValue("$elementType");
		}

	}
}
