using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// Utility class for in-place editors 
	/// </summary>
	public sealed class InplaceUtils {
		private InplaceUtils() { }
		/// <summary>
		/// Returns an stereotype from the specified string.
		/// </summary>
		/// <param name="str">The given string.</param>
		/// <returns>The substring that is between "&lt;&lt;" and "&gt;&gt;" in the given string.</returns>
		public static String GetStereotype(String str) {
			String result = null;
			// Gives null unless the text starts with "<<" and has ">>"; for "<<entity>> Order" it
			// gives "entity".
			if (str != null && str.StartsWith("<<")) {
				int index = str.IndexOf(">>");
				if (index > 0) {
					result = str.Substring(2, index - 2);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a string wrapped in double angle quotes.
		/// </summary>
		/// <param name="str">The given string.</param>
		/// <returns>String wrapped in double angle quotes.</returns>
		public static string CreateStereotype(String str) {
			// The trailing space separates the stereotype from the name that follows it.
			return "<<" + str + ">> ";
		}

		/// <summary>
		/// Removes the stereotype from the given string.
		/// </summary>
		/// <param name="str">The given string.</param>
		/// <returns>The string without stereotype.</returns>
		public static String CutStereotype(String str) {
			// With no ">>" IndexOf gives -1, so the whole text is kept, trimmed; a null string
			// throws.
			int index = str.IndexOf(">>");
			return (index < 0 ? str : str.Substring(index + 2)).Trim();
		}
		
		/// <summary>
		/// Returns a visibility sign for the specified visibility.
		/// </summary>
		/// <param name="visibility">The given visibility.</param>
		/// <returns>Sign "+" for public, "#" for protected, "-" for private, "~" for package, empty string otherwise. </returns>
		public static String GetVisibilitySign(String visibility) {
			String result = "";
			// Each sign carries a trailing space; "internal", "protected internal" and unknown
			// values give "", so they show no sign.
			switch (visibility) {
				case "public": result = "+ "; break;
				case "protected": result = "# "; break;
				case "private": result = "- "; break;
				case "package": result = "~ "; break;
				case "internal": result = ""; break;
				case "protected internal": result = ""; break;
			}
			return result;
		}

		/// <summary>
		/// Returns the visibility of the specified string prefix.
		/// </summary>
		/// <param name="str">The given string.</param>
		/// <returns>The visibility.</returns>
		public static String GetVisibility(String str) {
			String result = null;
			if (str != null) {
				// An empty string maps to '\0', which matches no case, so null is returned.
				char firstChar = str.Length > 0 ? str[0] : '\0';
				switch (firstChar) {
					case '+' : result = "public"; break;
					case '#' : result = "protected"; break;
					case '-' : result = "private"; break;
					case '~' : result = "package"; break;
				}
			}
			return result;
		}

		private static String GetElementName(string propertyName, Element element) {
			// The resource is formatted with the property name, the registration class and the
			// element's language.
			return ResManager.GetStringResource("PropertyName",  new Object[] { propertyName, element.getMetaInfo().TheRegistrationClass, element.getPropertyValue("$language") });		
		}
		
		/// <summary>
		/// Gets a message attended to notify the user that it is impossible to set the
		/// specified visibility to the specified element.
		/// </summary>
		/// <param name="visibility">The given visibility.</param>
		/// <param name="element">The given element.</param>
		/// <returns>The message with specified parameters.</returns>
		public static String GetCannotSetVisibilityMessage(string visibility, Element element) {
			string txt = ResManager.CoreResourceProvider().GetString("cannot_set_visibility_format");
			return String.Format(txt, GetElementName(visibility, element));
		}
		
		/// <summary>
		/// Gets a message attended to notify the user that it is impossible to set the
		/// specified returnType.
		/// </summary>
		/// <param name="type">The given type.</param>
		/// <returns>The message with specified parameter.</returns>
		public static String GetCannotSetReturnTypeMessage(string type) {
			string txt = ResManager.CoreResourceProvider().GetString("cannot_set_returntype_format");
			return String.Format(txt, type);
		}
		
        /// <summary>
        /// Gets a message attended to notify the user that it is impossible to set the
        /// specified type.
        /// </summary>
        /// <param name="type">The given type.</param>
        /// <returns>The message with specified parameter.</returns>
        public static String GetCannotSetTypeMessage(string type)
        {
            string txt = ResManager.CoreResourceProvider().GetString("cannot_set_type_format");
            return String.Format(txt, type);
        }

        /// <summary>
		/// Gets a message attended to notify the user that it is impossible to set the
		/// specified property value.
		/// </summary>
		/// <param name="propName">The property </param>
		/// <param name="val">The given value.</param>
		/// <param name="element">The given element.</param>
		/// <returns>The message with specified parameters.</returns>
		public static String GetCannotSetPropertyMessage(string propName, string val, Element element) {
			string name = GetElementName(propName, element);
			string message = ResManager.CoreResourceProvider().GetString("cannot_set_property_format");
			return String.Format(message, name, val);
		}

		/// <summary>
		/// Removes the visibility prefix from the given string.
		/// </summary>
		/// <param name="str">The given string.</param>
		/// <returns>The given string without visibility prefix.</returns>
		public static String CutVisibility(String str) {
			// Always drops the first character, so call it only after GetVisibility has found a
			// sign; an empty string throws.
			return str.Substring(1).Trim();
		}

		// --------------------------- SETTERS AND GETTERS --------------------------

		/// <summary>
		/// Sets name or alias for the specified entity depending on the name of the entity.
		/// </summary>
		/// <param name="entity">The given entity.</param>
		/// <param name="name">The given name.</param>
		/// <param name="template">The template element.</param>
		/// <returns><code>true</code> when the given name or alias was set, 
		/// <code>false</code>, otherwise.</returns>
		public static bool SetNameOrAlias(Entity entity, string name, Element template) {
			bool result = true;
			string alias = entity.getPropertyValue("Alias");
			string entityName= entity.getPropertyValue("$name");
			// A blank alias means the name is edited; otherwise the alias is. An unchanged value
			// is not written and counts as success.
			if (alias == null || alias.Trim().Length == 0) {
				// set $name
				if(entityName != name) {
					// A null result from setPropertyValue is treated as failure.
					result = entity.setPropertyValue("$name", name, template) != null;
				}
			} else if(alias != name) {
				result = entity.setPropertyValue("Alias", name, template) != null;
			}
			return result;
		}

		/// <summary>
		/// Checks if is possible to set name or alias for the specified entity depending on the name of the entity.
		/// </summary>
		/// <param name="entity">The given entity.</param>
		/// <param name="name">The given name.</param>
		/// <param name="template">The template element.</param>
		/// <returns><code>true</code> when the given name or alias can be set, 
		/// <code>false</code>, otherwise.</returns>
		public static bool CanSetNameOrAlias(Entity entity, string name, Element template) {
			bool result = false;
			string alias = entity.getPropertyValue("Alias");
			if (alias == null || alias.Trim().Length == 0) {
				// set $name
				result = entity.canSetPropertyValue("$name", name, template) ;
			} else {
				result = entity.canSetPropertyValue("Alias", name, template);
			}
			return result;
		}
		
		/// <summary>
		/// Gets the value of the multi-value property.
		/// </summary>
		/// <param name="element">The owner of the property.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="converter">The property value converter.</param>
		/// <returns>The property value.</returns>
		public static string GetMultiPropertyValue(Element element, string propertyName, IPropertyValueConverter converter) {
			// Empty values, or values the converter turns into empty or null, are skipped, so no
			// ", ," gaps appear.
			System.Text.StringBuilder builder = new System.Text.StringBuilder("");
			Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration pe = element.properties(propertyName);
			while (pe.hasMoreElements()) {
				string val;
				val = pe.next().getValue();
				if (converter != null) {
					val = converter.ConvertToDisplayValue(val);
				}
				if (val != null && val.Length != 0) {
					if (builder.Length > 0) {
						builder.Append(", ");
					}
					builder.Append(val);
				}
			}
			return builder.ToString();
		}
		
		/// <summary>
		/// Gets the values of the multi-value property.
		/// </summary>
		/// <param name="element">The owner of the property.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <returns>The array of property values.</returns>
		public static string[] GetMultiPropertyValues(Element element, string propertyName) {
			System.Collections.ArrayList list = new System.Collections.ArrayList();	
			Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration pe = element.properties(propertyName);
			while (pe.hasMoreElements()) {
				list.Add(pe.next().getValue());
			}
			return (string[]) list.ToArray(typeof(String));
		}
		
		
		/// <summary>
		/// Sets the value of the multi-value property of the given element.
		/// </summary>
		/// <param name="element">The owner of the property.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="propertyValue">The property value as string.</param>
		/// <param name="converter">The property value converter.</param>
		/// <returns>The changed property.</returns>
		public static Property SetMultiPropertyValue(Element element, string propertyName, string propertyValue, IPropertyValueConverter converter) {
			// The text is split and converted before being stored, so the stored values are in
			// model form, not display form.
			string[] vals = SplitMultiValue(element, propertyValue, converter);
			PropertyUtils.ChangeMultiProperty(element, propertyName, vals);
			return element.getProperty(propertyName);
		}
		
		/// <summary>
		/// Checks can it set the value of the multi-value property of the given element.
		/// </summary>
		/// <param name="element">The owner of the property.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="propertyValue">The property value as string.</param>
		/// <param name="converter">The property value converter.</param>
		/// <returns><code>true</code> if can value be set, <code>false</code> otherwise.</returns>
		public static bool CanSetMultiPropertyValue(Element element, string propertyName, string propertyValue, IPropertyValueConverter converter) {
			// Every part must be accepted; one refused value makes the whole text refused. Empty
			// text splits to nothing and returns true.
			System.Collections.ICollection svals = SplitMultiValue(element, propertyValue, converter);
			foreach (string val in svals) {
				if (!element.canSetPropertyValue(propertyName, val)) {
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Joins the string values with ", ".
		/// </summary>
		/// <param name="vals">The string values.</param>
		/// <returns>The comma separated string with the values.</returns>
		public static string JoinMultiValue(string[] vals) {
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Unlike GetMultiPropertyValue, empty and null values are not skipped here.
			foreach (string val in vals) {
				if (builder.Length > 0) {
					builder.Append(", ");
				}
				builder.Append(val);
			}
			return builder.ToString();
		}
		
		/// <summary>
		/// Splits the multi-value string to the array of strings.
		/// </summary>
		/// <param name="element">The owner of the property.</param>
		/// <param name="multiValue">The multi-value as string.</param>
		/// <param name="converter">The property value converter.</param>
		/// <returns>The array of splitted string values.</returns>
		public static string[] SplitMultiValue(Element element, string multiValue, IPropertyValueConverter converter) {
			System.Collections.ArrayList items = new System.Collections.ArrayList();
			if (multiValue != null) {
				// " a, ,b " gives {"a","b"}: parts are trimmed and empty ones dropped both before
				// and after conversion.
				foreach (string strVal in multiValue.Split(new char[]{','})) {
					string val = strVal.Trim();
					if (val.Length != 0) {
						if (converter != null) {
							val = converter.ConvertFromDisplayValue(val);
						}
						if (val != null && val.Length != 0) {
							items.Add(val);
						}
					}
				}
			}
			return (string[]) items.ToArray(typeof(String));
		}

	} // end of class InplaceUtils
} // end of namespace Elrevia.Together.InternalAPI.Util
