/*
 * Handles reading and writing a constraint's language, storing it on the constraint's first
 * ValueSpecification child rather than on the constraint itself. Writes are accepted only for
 * "text" and "ocl". Before a write, the cached properties of the constraint and of each
 * ConstraintLink destination are cleared so that later reads recompute them. Reads report "ocl"
 * for anything other than "text".
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.Ocl.Model.ModelPerformers
{
	
	internal class ConstraintLanguagePropertyPerformer : AdvancedPropertyPerformer
	{  
		public ConstraintLanguagePropertyPerformer() : base("@language", "language")
		{
        }

		/// <summary>
		/// The string comparison is exact and case-sensitive, so a value such as "OCL" is rejected
		/// and never reaches SetValue.
		/// </summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
        {
			return propValue == "text" || propValue == "ocl";		
		}

        protected override Property SetValue(Element element, string propName, string propValue, Element template)
        {
			Property result = null;
			Entity constraint = ModelSearchHelper.GetEntity(element);
            if (constraint != null)
            {
                EntityEnumeration childEnum = constraint.childEntities();
				while (childEnum.hasMoreElements())
				{
					Entity link = childEnum.next();
					if (link.getUniqueName().getMetaclass() == "ConstraintLink")
					{
						// Clears the cache of each element the constraint is attached to, so any
						// cached value that depends on this constraint is recomputed on the next
						// read.
						if ( link.Destination != null )
						{
							((Elrevia.Together.OpenAPI3.Model.Extension.Cache.PropertyCache)link.Destination).ClearPropertyCache(null, true);
						}
					}
                }
                ((Elrevia.Together.OpenAPI3.Model.Extension.Cache.PropertyCache)constraint).ClearPropertyCache(null, true);
                Entity valSpec = ModelSearchHelper.FindFirstChildEntityByMetaclass(constraint, "ValueSpecification");
                if (valSpec != null)
                {
                    Property prop = valSpec.setPropertyValue(propName, propValue, template);
					if (prop != null)
					{
						// A non-null result is returned only when the ValueSpecification accepted
						// the write; the adapter reports the value against the original element,
						// not the ValueSpecification.
						result = new PropertyAdapter(propName, propValue, element);	
					}

					if(propValue == "text")
					{
						// Switching to plain text copies the constraint's current $body, as served
						// by its body property handler, into @body.
						valSpec.setPropertyValue("@body", constraint.getPropertyValue("$body"));
					}
                }
            }
			return result;
		}

       	protected override string GetValue(Element element, string propName)
        {
			string result = null;
			Entity constraint = ModelSearchHelper.GetEntity(element);
			if (constraint != null)
			{
				Entity valSpec = ModelSearchHelper.FindFirstChildEntityByMetaclass(constraint, "ValueSpecification");
				if (valSpec != null)
				{
					result = valSpec.getPropertyValue(propName);
				}
			}
			// A missing constraint, a missing ValueSpecification and a null value all read as
			// "ocl"; only an exact "text" reads as text.
			return ("text" == result) ? "text" : "ocl";
        }
	}
}
