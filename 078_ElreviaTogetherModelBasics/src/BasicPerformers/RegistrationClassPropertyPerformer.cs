/*
 * Supplies the $registrationClass value by returning an element's metaclass name and declining
 * every metaclass request with null. The base Perform dispatch routes element requests and
 * metaclass requests to the two overrides. Two protected helpers read the template's
 * "ElementProperties" hashtable so subclasses can choose a class from stereotypes or other
 * entries.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	public class RegistrationClassPropertyPerformer : BasicRegistrationClassPerformer
	{
		public RegistrationClassPropertyPerformer()
		{
		}

		#region BasicRegistrationClassPerformer _impl_
        protected override string GetRegistrationClassForElement(Element element)
        {
            // Null means unhandled, which Perform passes back to its caller.
            if (element == null)
                return null;

            return element.getUniqueName().getMetaclass();
        }

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
		{
			// Every metaclass request stays unhandled unless a subclass overrides this.
			return null;
		}
		#endregion

		/// <summary> Gets the stereotype list of the template </summary>
		/// <param name="template">the template</param>
		/// <returns>the set of stereotypes for the template, or null if there are no stereotypes</returns>
		protected Hashset GetStereotypes (Element template)
		{
            if (template == null)
                return null;

            Hashtable elementProperties = template.getObjectPropertyValue("ElementProperties") as Hashtable;
            if (elementProperties == null)
                return null;

            // $ExtStereotype may hold a string array or a single string; a lone string is wrapped
            // into a one-element array.
            string[] stereotypes = elementProperties["$ExtStereotype"] as string[];
            if (stereotypes == null)
            {
                string str = elementProperties["$ExtStereotype"] as string;
                if (str != null)
                    stereotypes = new string[] { str };
            }

            // An empty array counts as no stereotypes, so callers get either null or a non-empty
            // set.
            if (stereotypes == null || stereotypes.Length < 1)
                return null;
            else
                return new Hashset(stereotypes);
		}

		/// <summary>
		/// Gets the value of the demanded template property.
		/// </summary>
		protected string GetTemplateProperty(Element template, string propName)
		{
			string ret = null;
			if (template != null)
			{
				Hashtable elementProperties = template.getObjectPropertyValue("ElementProperties") as Hashtable;
				if (elementProperties != null)
				{
					// A value that is not a string also yields null because of the as cast.
					ret = elementProperties[propName] as string;
				}
			}
			
			return ret;
		}
	}
}
