/*
 * Creates an association class in three steps. First, the base action makes the class node. Next,
 * a companion aspect element is created under the real parent; on diagrams that are reference
 * collections, it is placed 200 pixels right of the requested bounds. Finally, a connector child
 * of the class links the class to the aspect. The aspect and connector kinds are registration
 * class strings that the five-argument constructor can replace.
 */
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions
{
    public class CreateAssociationClassAction : CreateUmlNodeAction
    {
        public CreateAssociationClassAction (AbstractAction.ActionInitializer initializer) : base (initializer, "rc:design:AssociationClass", "uml15", true)
        {
        }

        public CreateAssociationClassAction (AbstractAction.ActionInitializer initializer, string regClass, string aspectRegClass, string connectorRegClass, string profile) : base (initializer, regClass, profile, true)
        {
            this.aspectRegClass = aspectRegClass;
            this.connectorRegClass = connectorRegClass;
        }

        public override bool Apply (IActionContext context)
        {
            // The result is true only when the connector link is created; the base Apply result is
            // not used.
            bool res = false;
            base.Apply (context);
            if (CreatedEntity != null)
            {
                Entity realParent = GetRealParent (context);
                try
                {
                    Entity aspect = realParent.createChildEntity (aspectRegClass, null);
                    if (aspect != null)
                    {
                        if (context.Diagram is ReferenceCollection)
                        {
                            Rectangle rect = Rectangle.Empty;
                            object bounds = context.GetParameter ("$bounds");
                            // Without a Rectangle in $bounds, the rectangle stays empty, so the
                            // aspect gets zero-size bounds at x 200, y 0.
                            if (bounds is Rectangle) rect = (Rectangle) bounds;

                            rect.Offset (200, 0);

                            Reference reference = CreateReference (aspect, context.Subject as Reference);
                            SetBoundsForCreatedReference (reference, rect);
                        }

                        Entity template = ModelAccess.getInstance().createEntityTemplate();
                        TemplateHelper.FillTemplateForLink(template, CreatedEntity, aspect);
                        Entity link = CreatedEntity.createChildEntity (connectorRegClass, template);
                        res = link != null;
                    }
                }
                catch (VetoException e)
                {
                }
            }

            return res;
        }

        /// <summary>
        /// Defaults used by the three-argument constructor; the five-argument constructor
        /// overwrites both.
        /// </summary>
        private string aspectRegClass = "rc:design:AssociationClassLinkAspect";
        private string connectorRegClass = "rc:design:AssociationClassConnectorAspect";
    }
}
