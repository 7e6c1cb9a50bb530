/*
 * Creates modules (default registration class rc:Module). The action is applicable only when the
 * subject's package or project uses the vbnet or delphi language.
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
	/// for creating modules (vb.Net and Delphi) in class diagrams
	/// </summary>
	public class CreateModuleAction : BaseCreateCodeElementAction
	{
		public CreateModuleAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, "rc:Module")
		{
		}

        public CreateModuleAction(AbstractAction.ActionInitializer initializer, string regClass)
            : base(initializer, regClass)
        {
        }

        #region is applicable
        /// <summary>
        /// Resolves the container to check. A Project or Package subject is used itself; any other
        /// subject is searched upward for its nearest Package parent. A null subject or no package
        /// found leaves the result false. For example, a class inside a vbnet package gives true,
        /// and one inside a package with any other $language gives false. The language comparison
        /// is case-sensitive.
        /// </summary>
        public override bool IsApplicable(IActionContext context)
        {
            bool result = false;
            if (base.IsApplicable(context))
            {
                var subject = GetRealSubject(context);
                Entity pack = null;
                if (subject != null)
                {
                    var elemType = subject.getUniqueName().getMetaclass();
                    if ("Project".Equals(elemType) || "Package".Equals(elemType))
                    {
                        pack = subject;
                    }
                    else
                    {
                        pack = ModelSearchHelper.FindParentByMetaclass(subject, "Package");
                    }
                }

                if (pack != null)
                {
                    result = ("vbnet".Equals(pack.getPropertyValue("$language")) || "delphi".Equals(pack.getPropertyValue("$language")));
                }
            }
            return result;
        }
        #endregion
	}
}
