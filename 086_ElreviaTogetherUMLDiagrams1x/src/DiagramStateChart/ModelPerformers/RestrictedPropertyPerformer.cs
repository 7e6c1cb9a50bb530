/*
 * Adds a rule on top of the base property check: a value the base accepts is still vetoed if it
 * contains a transition-notation delimiter. A value the base rejects simply returns false without
 * this check.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class RestrictedPropertyPerformer : PropertiesPerformer
    {
        public RestrictedPropertyPerformer() : base()
        {
        }
        
        protected override bool CanSetValue(Element element, String propName, String propValue, Element template)
        {
            bool result = false;
            if (base.CanSetValue(element, propName, propValue, template))
            {
                // Any of ( ) ^ [ ] / raises a VetoException instead of returning false, so "a/b"
                // fails loudly. These are the delimiters that TransitionInplacePropertyPerformer
                // splits on. A null value skips this test.
                if (null != propValue && -1 < propValue.IndexOfAny("()^[]/".ToCharArray()))
                {
                    throw new VetoException(ResManager.CallerResourceProvider().GetString("transition_property.illegal_character"));
                }

                result = true;
            }
            return result;
        }
	}
}
