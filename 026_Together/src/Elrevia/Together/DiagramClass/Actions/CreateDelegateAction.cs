/*
 * Creates delegates in class diagrams. Preparation marks the new delegate as a subroutine when its
 * real parent uses the vbnet or delphi language, and CanApply refuses creation directly under a
 * delphi project.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// an action for creating delegates in class diagrams
	/// </summary>
	public class CreateDelegateAction : BaseCreateCodeElementAction
	{
		/// <summary>
		/// Uses the rc:Delegate registration class; the second constructor lets the caller pass
		/// another one.
		/// </summary>
		public CreateDelegateAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, "rc:Delegate")
		{
		}

        public CreateDelegateAction(AbstractAction.ActionInitializer initializer, string regClass)
            : base(initializer, regClass)
        {
        }

        #region prepare action execution
        
        /// <summary>
        /// Base preparation runs first, then $issubroutine is added as the string "True". Parents
        /// in any other language, or a null real parent, get no flag.
        /// </summary>
        protected override void PrepareContext(IActionContext context)
        {
            base.PrepareContext(context);
            var subjectEntity = GetRealParent(context);
            if (subjectEntity != null)
            {
                var language = subjectEntity.getPropertyValue("$language");
                if (language == "vbnet" || language == "delphi")
                    AddElementPropertyToContext(context, "$issubroutine", bool.TrueString);
            }
        }

        #endregion

        #region can apply action

        /// <summary>
        /// Returns false when the base refuses, or when the real parent is a delphi entity whose
        /// $registrationClass is Project. For example, a delphi package gives true, and so does a
        /// vbnet project.
        /// </summary>
        public override bool CanApply(IActionContext context)
        {
            var result = false;
            if (base.CanApply(context))
            {
                var realParent = GetRealParent(context);
                if (realParent.getPropertyValue("$language") == "delphi" && realParent.getPropertyValue("$registrationClass") == "Project")
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        #endregion
	}
}
