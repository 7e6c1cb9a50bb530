/*
 * Adds an operation next to the selected member rather than inside it. GetUIDescriptor picks the
 * menu caption from the member's language and its $issubroutine flag. Apply sets public
 * visibility, copies the subroutine flag for vbnet, and creates the new node in the member's
 * parent.
 */
using System;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Actions
{
    /// <summary>
    /// an action for inserting an operation into the container of the selected member
    /// </summary>
    public class InsertOperationAction : CreateMemberAction
    {
        /// <summary>
        /// Construct an instance.
        /// </summary>
        /// <param name="initializer">A utility class for initialzing an action.</param>
        public InsertOperationAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, "rc:Operation")
        {

        }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="initializer">A utility class for initializing an action.</param>
        /// <param name="regClass">The metamodel class which the element used to instantiate.</param>
        public InsertOperationAction(AbstractAction.ActionInitializer initializer, string regClass)
            : base(initializer, regClass)
        {

        }

        #region Action Context
        /// <summary>
        /// Caption choice for a vbnet or delphi member: if $issubroutine is exactly "True"
        /// (bool.TrueString) the caption is text_add_procedure, otherwise text_add_function. Any
        /// other language gets text_add_method. A null subject, or a base descriptor that is not an
        /// ActionUIDescriptor, leaves the base result unchanged.
        /// </summary>
        public override IActionUIDescriptor GetUIDescriptor(IActionContext context)
        {
            var def = base.GetUIDescriptor(context) as ActionUIDescriptor;
            if (def is ActionUIDescriptor)
            {
                var subjectEntity = GetRealSubject(context);
                if (subjectEntity != null)
                {
                    var resProvider = ResourcesAccess.ResManager.CallerResourceProvider();
                    var lang = subjectEntity.getPropertyValue("$language");
                    if ("vbnet".Equals(lang) || "delphi".Equals(lang))
                    {
                        if (bool.TrueString.Equals(subjectEntity.getPropertyValue("$issubroutine")))
                        {
                            def.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_procedure", resProvider);
                        }
                        else
                        {
                            def.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_function", resProvider);
                        }
                    }
                    else
                    {
                        def.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_method", resProvider);
                    }
                }
            }
            return def;
        }
        #endregion

        #region apply action
        /// <summary>
        /// Applies this action.
        /// </summary>
        /// <param name="context">the context of the action</param>
        /// <returns><code>true</code> if successful.</returns>		
        public override bool Apply(IActionContext context)
        {
            // base.Apply is not called here, so creation happens only through CreateNode on the
            // parent. The result stays false when there is no subject or the subject has no
            // parent.
            bool result = false;
            var subjectEntity = GetRealSubject(context);
            if (subjectEntity != null)
            {
                // Public visibility is set for every language.
                AddElementPropertyToContext(context, "@visibility", "public");
                if ("vbnet".Equals(subjectEntity.getPropertyValue("$language")))
                {
                    // Only vbnet copies the member's flag, so an operation added next to a
                    // subroutine is also created as one. Delphi members get no flag here.
                    AddElementPropertyToContext(context, "$issubroutine", subjectEntity.getPropertyValue("$issubroutine"));
                }
                var parent = subjectEntity.getParent();
                if (parent != null)
                {
                    // The member's parent is passed as the container, which places the new
                    // operation beside the selected member.
                    result = CreateNode(parent, context);
                }
            }

            return result;
        }
        #endregion
    }
}
