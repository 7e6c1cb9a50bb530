/*
 * Create-node action for component diagrams, offered wherever the base action applies and a
 * subject is present, except when that subject is a Component stereotyped "interface".
 */
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.DesignModel;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

using Border = System.Drawing.Rectangle;
using System;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions
{
    internal class ComponentCreateAction : CreateUmlNodeAction
    {
        /// <summary>
        /// Fixes the third base argument to "uml15"; the metaclass to create comes from the caller.
        /// </summary>
        public ComponentCreateAction(ActionInitializer initializer, string metaclass) : base(initializer, metaclass, "uml15")
        {
        }

        public override bool IsApplicable(IActionContext context)
        {
            bool applicable = false;
            if (base.IsApplicable(context))
            {
                Element subject = context.Subject;
                if (subject != null)
                {
                    // By De Morgan this rejects only a subject that is both a Component and
                    // stereotyped "interface"; a null subject never reaches here and stays not
                    // applicable.
                    if (!"Component".Equals(subject.getUniqueName().getMetaclass()) || !"interface".Equals(subject.getPropertyValue("@stereotype")))
                    {
                        applicable = true;
                    }
                }
            }
            return applicable;
        }
    }
}
