/*
 * Creates an association class through the base code-element creation and then renames it to the
 * first accepted name from AssociationClass1 to AssociationClass100. After that it looks for the
 * new class's connector child, and when the action runs on a diagram it creates a reference to the
 * entity at the connector's far end. That reference is placed 200 units to the right of the bounds
 * passed in the context. The result of the base creation is returned unchanged by these extra
 * steps.
 */
using System.Drawing;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.DiagramClass.Actions
{
    /// <summary>
    /// the action for creating an association class in class diagrams
    /// </summary>
    internal class CreateAssociationClassAction : BaseCreateCodeElementAction
    {
        /// <summary>
        /// Prefix for the generated name; Apply appends a numeric suffix from 1 to 100.
        /// </summary>
        private static readonly string client_uniquename = "AssociationClass";
        public CreateAssociationClassAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, "rc:AssociationClass")
        {
        }
        
        #region prepare action execution
        /// <summary>
        /// The base Apply runs first so that CreatedEntity exists before it is renamed or searched
        /// for connector children.
        /// </summary>
        public override bool Apply(IActionContext context)
        {
            bool result = base.Apply(context);
            if (CreatedEntity != null)
            {
                //attempt to rename the entity.
                int i = 0;
                bool canSetName = false;
                // Stops at the first accepted name or after 100 tries. For example, if
                // AssociationClass1 and AssociationClass2 are refused, i ends at 3 and the class
                // becomes AssociationClass3. A VetoException counts as a refusal and moves on to
                // the next suffix.
                while (!canSetName && i < 100)
                {
                    i++;
                    try
                    {
                        canSetName = CreatedEntity.canSetPropertyValue("$name", client_uniquename + i);
                    }
                    catch (VetoException)
                    {
                        //ignored, create with default name
                    }
                }

                // If all 100 candidates were refused, the entity keeps the name given by the base
                // creation.
                if (canSetName)
                {
                    CreatedEntity.setPropertyValue("$name", client_uniquename + i);
                }

                //find the other end of the class and create a reference to it in the association class
                var diagram = context.Diagram;
                if (diagram != null)
                {
                    var childs = CreatedEntity.childEntities();
                    while (childs.hasMoreElements())
                    {
                        var e = childs.next();
                        // Only a child whose metaclass is AssociationClassConnectorAspect and
                        // which has a destination leads to a reference; the break stops at the
                        // first such child.
                        if ("AssociationClassConnectorAspect" == e.getUniqueName().getMetaclass() && e.Destination != null)
                        {
                            Rectangle tr = Rectangle.Empty;
                            object r = context.GetParameter("$bounds");
                            // With no Rectangle under $bounds, tr stays empty, so after the offset
                            // the reference is placed at (200, 0) with zero size.
                            if (r is Rectangle)
                            {
                                tr = (Rectangle) r;
                            }
                            tr.Offset(200, 0);
                            // The "as" casts give null when the destination is not an Entity or
                            // the subject is not a Reference, and those nulls are passed on to
                            // CreateReference.
                            var reference = CreateReference(e.Destination as Entity, context.Subject as Reference);
                            SetBoundsForCreatedReference(reference, tr);
                            break;
                        }
                    }


                }
            }
            return result;
        }
        #endregion
    }
}
