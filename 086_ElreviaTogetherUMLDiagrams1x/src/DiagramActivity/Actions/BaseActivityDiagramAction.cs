using System.Drawing; 

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Actions
{
    using Elrevia.Together.Diagram.Basics.Actions;
    using Elrevia.Together.OpenAPI3.Actions.Utils;
    using Elrevia.Together.OpenAPI3.Actions;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.UMLDiagrams1x.Common.Actions;
    
    
    /** Base action class for creating model element in back,fore colors in activity diagrams.
     *  The subclasses of this class should take a string to configure metaclass to be created. */
    internal class BaseActivityDiagramAction : BaseCreateNodeActionWithSpecColors  
    {
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="initializer"> ActionInitializer containing necessary data from xml</param>
        /// <param name="metaclassToCreate"> metaclass to be used for node creation</param>
        /// <param name="back"> background color</param>
        /// <param name="fore"> foreground color</param>
        public BaseActivityDiagramAction(AbstractAction.ActionInitializer initializer, 
                                         string metaclassToCreate,
                                         Color back, 
                                         Color fore) 
            : base(
            initializer,
            metaclassToCreate,
            "uml15",
            back,
            fore)
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="initializer"> ActionInitializer containing necessary data from xml</param>
        /// <param name="metaclassToCreate"> metaclass to be used for node creation</param>
        public BaseActivityDiagramAction(AbstractAction.ActionInitializer initializer, 
                                         string metaclassToCreate) 
            : base(
            initializer,
            metaclassToCreate,
            "uml15")
        {
        }

        /// <summary>
        /// Allows the action wherever the base allows it, except that a "State" is accepted on a
        /// diagram reference only when that reference belongs to an activity diagram.
        /// </summary>
        public override bool IsApplicable(IActionContext context)
        {
            // Starts false so that a refusal by the base, or a reference with no collection,
            // leaves the action unavailable.
            bool result = false;

            if (base.IsApplicable(context))
            {
                // Only the "State" registration class gets the extra diagram check; every other
                // class is decided by the base alone.
                if ("State".Equals(context.SubjectRegistrationClass))
                {
                    // A subject that is a reference is something placed on a diagram, so its
                    // owning collection tells which diagram kind it lives in.
                    if (context.Subject is Reference)
                    {
                        ReferenceCollection referenceCollection = ((Reference)context.Subject).getReferenceCollection();
                        // A reference with no collection cannot be traced to a diagram, so the
                        // result stays false and the action is not offered.
                        if (referenceCollection != null)
                        {
                            // The metaclass name must match "Activity Diagram" exactly, the same
                            // string the module uses to register the diagram kind.
                            result = "Activity Diagram" == referenceCollection.getUniqueName().getMetaclass();
                        }
                    }
                    else
                    {
                        // A state subject that is not a reference has no diagram to check, so only
                        // the base test applies.
                        result = true;
                    }

                }
                else
                {
                    result = true;
                }

            }
            return result;
        }
    }
}
