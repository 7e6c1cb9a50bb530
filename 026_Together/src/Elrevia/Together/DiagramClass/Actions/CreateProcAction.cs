/*
 * Creates operations that are always flagged as subroutines. For delphi subjects, the menu caption
 * is switched to a procedure text resource.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// an action for creating subroutines (vb.Net specific) in class diagrams
	/// </summary>
	public class CreateProcAction : BaseCreateCodeElementAction
	{
		public CreateProcAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, "rc:Operation")
		{
		}

        public CreateProcAction(AbstractAction.ActionInitializer initializer, string regClass)
            : base(initializer, regClass)
        {
        }

        #region request action context
        /// <summary>
        /// The flag is added after base preparation for every language, not just vbnet or delphi.
        /// </summary>
        protected override void PrepareContext(IActionContext context)
        {
            base.PrepareContext(context);
            AddElementPropertyToContext(context, "$issubroutine", bool.TrueString);
        }

        /// <summary>
        /// If the base descriptor is not an ActionUIDescriptor, the cast yields null and null is
        /// returned. Only a delphi real subject gets the text_create_procedure caption; every other
        /// case keeps the base caption.
        /// </summary>
        public override IActionUIDescriptor GetUIDescriptor(IActionContext context)
        {
            var def = base.GetUIDescriptor(context) as ActionUIDescriptor;
            if (def is ActionUIDescriptor)
            {
                var realSubj = GetRealSubject(context);
                if (realSubj != null)
                {
                    var lang = realSubj.getPropertyValue("$language");
                    if ("delphi" == lang)
                    {
                        def.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_procedure", ResourcesAccess.ResManager.CallerResourceProvider());
                    }
                }
            }
            return def;
        }
        #endregion
	}
}
