using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.DiagramClass.Util;

namespace Elrevia.Together.DiagramClass.Actions {

//<p>Action that removes the link between an object and its instantiated class.</p>
public class UnlinkClassAction : BaseDiagramAction
{
    // Construction -----------------------------------------------------------

    public UnlinkClassAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer objInitializer, System.Reflection.Assembly objAssembly, String sMenuGroup, String sToolbarGroup)
     : base(objInitializer, objAssembly, sMenuGroup, sToolbarGroup) {
    }

    // Controlling methods ----------------------------------------------------

    /**
	 * Return if the action can be applied to the object.
	 *
	 * @param objContext       The action context to evaluate on.
	 *
	 * @return <code>true</code> if the action is applicable,
	 * <code>false</code> otherwise.
	 */
    protected override bool DoCanApply(Elrevia.Together.OpenAPI3.Actions.IActionContext objContext) {
		bool bRet = false;

		// The ReadOnly test is on the object itself, because its Instantiates property is what
		// gets written.
		if (this.StandardIsApplicable(objContext)) {
			Entity subject = this.GetRealSubject(objContext);
			if (subject != null
				 && !Boolean.TrueString.Equals(subject.getPropertyValue("ReadOnly"))) {

				Entity instantiatedClass = ActionUtils.GetInstantiatedClass(subject);
				// There is nothing to unlink unless the object resolves to an instantiated class.
				bRet = (null != instantiatedClass);
			}
		}

        return bRet;
    }

    /**
     * Apply the action to the context.
     *
     * @param objContext the context that the action is applied on
     * @return <code>true</code> if the class link was removed,
     * <code>false</code> otherwise.
     */
    protected override bool DoApply(Elrevia.Together.OpenAPI3.Actions.IActionContext objContext) {
		bool bRet = false;

		if (this.CanApply(objContext)) {
			// This writes to the real subject, the same element the check above used.
			Entity subject = this.GetRealSubject(objContext);
			if (subject != null) {
				// An empty Instantiates value is how the link is cleared; the class element itself
				// is left untouched.
				subject.setPropertyValue("Instantiates", "");
				bRet = true;
			}
		}

		return bRet;
    }
}
}
