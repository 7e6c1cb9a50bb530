/*
 * Adds a new member next to the selected one rather than inside it, by redirecting availability,
 * creation and diagram placement from the subject to the subject's parent. CanApply turns down a
 * subject whose $ReadOnly property is the string "True" and otherwise asks the parent whether it
 * accepts a child of ElementRegistrationClass. IsVisible shows the action only when the subject
 * has that same registration class, and Apply passes the parent to the inherited CreateNode.
 * CreateNode then calls ResolveParentReference, which here returns the parent reference of the
 * subject's reference, so the new shape goes into the same container as the subject's shape.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;



namespace Elrevia.Together.Diagram.Basics.Actions
{  
    ///////////////////////////////////////////////////////////////////////////////
	/// Class: BaseCreateMemberAction
    ///
    ///
    /// @stereotype creates-node
    /// 
    ///////////////////////////////////////////////////////////////////////////////
    
    public class BaseCreateMemberAction : BaseCreateNodeAction
    {
        //
        // Constructors
        //

        public BaseCreateMemberAction(AbstractAction.ActionInitializer initializer, string metaclass) 
            : base(initializer, metaclass)
        {
        }


        //////////////////////////////////////////////////////////////////////////////
        /// canApply Method: canApply()
        //////////////////////////////////////////////////////////////////////////////
        public override bool CanApply(IActionContext context)
        {
            bool canApply = false;

            Entity subject = GetRealSubject(context);
            // The property is compared with bool.TrueString, so only the exact string "True"
            // blocks the action; a missing property or any other value leaves it enabled.
            if (subject != null && !bool.TrueString.Equals(subject.getPropertyValue("$ReadOnly")))
            {
                Entity parent = subject.getParent(); 

                try
                {
                    // Null is passed as the template, while the base class passes
                    // context.Template, so this check ignores any template carried by the context.
                    // A VetoException leaves canApply false.
                    canApply = parent.canCreateChildEntity(ElementRegistrationClass, null);
                }
                catch (VetoException)
                {
                }
            }

            return canApply;
        }

        //////////////////////////////////////////////////////////////////////////////
        /// isVisible Method: isVisible()
        //////////////////////////////////////////////////////////////////////////////
        protected override bool IsVisible(IActionContext context)
        {
            // An exact string match: a subject of any other registration class hides the action.
            return context.SubjectRegistrationClass == ElementRegistrationClass;
        }

        //////////////////////////////////////////////////////////////////////////////
        /// apply Method: apply()
        //////////////////////////////////////////////////////////////////////////////
        public override bool Apply(IActionContext context)
        {
            bool createdNode = false;

            Entity subject = GetRealSubject(context);
            Entity parent = subject.getParent(); 
            if (parent != null)
            {
                createdNode = CreateNode(parent, context);
            }

            return createdNode;
        }

        //////////////////////////////////////////////////////////////////////////////
        /// resolveParentEntityReference Method: resolveParentReference()
        //////////////////////////////////////////////////////////////////////////////
        protected override Reference ResolveParentReference(IActionContext context, ref bool skipLocation)
        {
            Reference subjectReference = null;

            Reference parentReference = context.Subject as Reference;
            if (parentReference != null)
            { 
                subjectReference = parentReference.getParentReference();
            }

            return subjectReference;
        }
    }
}
