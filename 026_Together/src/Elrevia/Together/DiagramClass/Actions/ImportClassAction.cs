using System;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Extension.Actions;
using Elrevia.Together.OpenAPI3.Model.Extension.Presentable;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Model;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.WorkQueues;
using Elrevia.Together.OpenAPI3.Actions.Diagram;
using Elrevia.Together.OpenAPI3.Actions.Diagram.Data;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements.Features;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Paint;
using Elrevia.Together.OpenAPI3.Diagram.Helpers.Layout;
using Elrevia.Together.OpenAPI3.Diagram.Controller;
using Elrevia.Together.OpenAPI3.Diagram.Event;
using Elrevia.Together.OpenAPI3.Model.Constants;
using Elrevia.Together.OpenAPI3.Diagram.Controller.Iterators;
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.Core;
using Elrevia.Together.Core.UI;
using Elrevia.Together.Core.UI.Diagram;
using Elrevia.Together.ModelPerformers.Constants;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.ModelPerformers;
using Elrevia.Together.DiagramClass.Util;

namespace Elrevia.Together.DiagramClass.Actions {
//<p>Action that adds a shortcut of the instantiated class to the diagram.</p>
public class ImportClassAction : BaseDiagramAction
{
    // Construction -----------------------------------------------------------

    public ImportClassAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer objInitializer, System.Reflection.Assembly objAssembly, String sMenuGroup, String sToolbarGroup)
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
		// Applicability needs a subject, an instantiated class for it, and a diagram whose
		// ReadOnly property is not the literal "True" string; any other value, including null,
		// counts as writable.
		bool bRet = false;

		if (this.StandardIsApplicable(objContext)) {
			Entity classifier = this.GetRealSubject(objContext);
			if (classifier != null) {

				Entity realSubject = ActionUtils.GetInstantiatedClass(classifier);
				ReferenceCollection diagram = objContext.Diagram;
				// The ReadOnly check is made on the diagram here, while UnlinkClassAction checks
				// the subject instead.
				if (realSubject != null && diagram != null
					 && !Boolean.TrueString.Equals(diagram.getPropertyValue("ReadOnly"))) {

					 	// make a shortcut template
					 	Reference t = ModelAccess.getInstance().createReferenceTemplate();
					 	// The template must match the one built in DoApply, so canAddReference
					 	// tests exactly what addReference will be asked to do.
					 	t.setPropertyValue("Shortcut", Boolean.TrueString);

					// The diagram has the final say, for example it can refuse a class it cannot
					// hold as a shortcut.
					bRet = diagram.canAddReference(realSubject, t);
				}
			}
		}

        return bRet;
    }

    /**
     * Apply the action to the context.
     *
     * @param objContext the context that the action is applied on
     * @return <code>true</code> if a shortcut was added,
     * <code>false</code> otherwise.
     */
    protected override bool DoApply(Elrevia.Together.OpenAPI3.Actions.IActionContext objContext) {
		bool bRet = false;

		// CanApply runs the full applicability check again, so the read-only test also guards this
		// path.
		if (this.CanApply(objContext)) {
			Entity classifier = this.GetRealSubject(objContext);
			if (classifier != null) {

				Entity realSubject = ActionUtils.GetInstantiatedClass(classifier);
				ReferenceCollection diagram = objContext.Diagram;
				if (realSubject != null && diagram != null) {

					//Create a shortcut of a referenced class.

					// Create a template for short cut
					Reference t = ModelAccess.getInstance().createReferenceTemplate();
					t.setPropertyValue("Shortcut", Boolean.TrueString);

					// A shortcut reference points at the existing class element and creates no new
					// class in the model.
					Reference newReference = diagram.addReference(realSubject, t);
					// A null reference from addReference reports failure, so false means nothing
					// was added.
					bRet = (null != newReference);
				}
			}
		}

		return bRet;
    }
}
}
