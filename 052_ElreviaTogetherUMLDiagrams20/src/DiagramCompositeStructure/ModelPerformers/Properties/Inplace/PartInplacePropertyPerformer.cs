/*
 * Renders a composite-structure part as one editable text line and writes edits of that line back
 * to the part's model entity. GetValue builds name:type [multiplicity]{modifiers} from entity
 * properties. CanSetValue parses an edited line and asks the entity whether each parsed value may
 * be set, and SetValue parses it again and writes the values in the same order. The ordered and
 * unique modifiers are shown, checked and written only when the element's diagram detail level is
 * Design or Implementation. Edits at other levels leave those two properties untouched.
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
	internal class PartInplacePropertyPerformer : BasicInplacePropertyPerformer {
		public PartInplacePropertyPerformer() {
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
			// The alias takes priority over the model name. A null or empty alias falls back to
			// $name, so the text starts with the identifier the user sees on the diagram.
			string att = entity.getPropertyValue("Alias");
			if(att == null || att.Length == 0) {
				att = entity.getPropertyValue("$name");
			}
			returnValue.Append(att);
			string type = this.GetTypeString(entity);
			// A whitespace-only type is treated as absent, so no stray colon is written; the
			// multiplicity check below does the same for the brackets.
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
			detail = this.GetDetailLevel(element);
			// The brace goes in before any modifier, and startLength marks the position just after
			// it, so the check below can tell whether anything was appended. Example: at Design
			// level, a part engine of type Engine with multiplicity 1..*, @isOrdered "True" and
			// @isUnique "False" becomes engine:Engine [1..*]{ followed by the ordered marker and a
			// comma. The trailing comma is then stripped and the brace closed.
			returnValue.Append("{");
			int startLength = returnValue.Length;
			if(detail == DiagramDetail.Design || detail == DiagramDetail.Implementation) {
				string isOrdered = entity.getPropertyValue("@isOrdered");
				// Equals against Boolean.TrueString is an exact, case-sensitive match, so only the
				// text True switches the modifier on.
				if(System.Boolean.TrueString.Equals(isOrdered)) {
					returnValue.Append(InplaceParser.ORDERED);
					returnValue.Append(",");
				}
				string isUnique = entity.getPropertyValue("@isUnique");
				if(System.Boolean.TrueString.Equals(isUnique)) {
					returnValue.Append(InplaceParser.UNIQUE);
				}
			}
			if(returnValue.Length == startLength) {
				// We appended nothing inside the braces ( \{ ) - remove the opening brace.
				returnValue.Remove(returnValue.Length - 1, 1);
			} else {
				// We appended properties. Remove last comma
				if(returnValue[returnValue.Length - 1] == ',') {
					returnValue.Remove(returnValue.Length - 1, 1);
				}
				returnValue.Append("}");
			}
			return returnValue.ToString();
		}

		protected override bool CanSetValue(Elrevia.Together.OpenAPI3.Model.Elements.Element element, string propName, string propValue, Elrevia.Together.OpenAPI3.Model.Elements.Element template) {
			Entity entity = ModelSearchHelper.GetEntity(element);
			// A parse failure becomes a VetoException so the edit is rejected. A blank line leaves
			// parsed null, and the method answers false.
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
			if (parsed == null) return false;
			// The checks run in the same order SetValue writes the values: type, then name or
			// alias, then multiplicity, then the two modifiers. The first refusal ends the check.
			if (!entity.canSetPropertyValue("$elementType", parsed.Type)) return false;
			if (!InplaceUtils.CanSetNameOrAlias(entity, parsed.Name, null)) return false;
			if (!entity.canSetPropertyValue("@multiplicity", parsed.Multiplicity)) return false;
			DiagramDetail detail = this.GetDetailLevel(element);
			if(detail == DiagramDetail.Design || detail == DiagramDetail.Implementation) {
				if (!entity.canSetPropertyValue("@isUnique", parsed.Unique.ToString())) return false;
				if (!entity.canSetPropertyValue("@isOrdered", parsed.Ordered.ToString())) return false;
			}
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
			// A blank edit writes nothing and returns null instead of a property.
			if (parsed == null) return null;
			entity.setPropertyValue("$elementType", parsed.Type);
			InplaceUtils.SetNameOrAlias(entity, parsed.Name, null);
			entity.setPropertyValue("@multiplicity", parsed.Multiplicity);
			DiagramDetail detail = this.GetDetailLevel(element);
			if(detail == DiagramDetail.Design || detail == DiagramDetail.Implementation) {
				// The flags are stored as their ToString text, which GetValue later reads back by
				// exact comparison with Boolean.TrueString.
				entity.setPropertyValue("@isUnique", parsed.Unique.ToString());
				entity.setPropertyValue("@isOrdered", parsed.Ordered.ToString());
			}
			// The adapter carries the trimmed input text, not the text GetValue would regenerate
			// from the entity.
			return new PropertyAdapter(propName, propValue, element);
		}

		private string GetTypeString(Entity entity) {
			return entity.getPropertyValue("$elementType");
		}

	}
}
