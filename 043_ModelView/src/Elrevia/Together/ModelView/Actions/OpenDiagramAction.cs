/*
 * Opens a diagram for the selected model element. IsApplicable and a license check gate the
 * action, Apply does nothing, and all the work happens in PostApply. PostApply resolves the
 * subject to its entity, then takes the entity itself if it is a ReferenceCollection, or the
 * default class diagram for a Project or Package. Exceptions thrown while opening are traced
 * rather than rethrown.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.License;

namespace Elrevia.Together.ModelView.Actions
{
    internal class OpenDiagramAction : AbstractAction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="initializer"></param>
        public OpenDiagramAction(AbstractAction.ActionInitializer initializer) : base(initializer)
        {
        }

        public override bool IsApplicable(IActionContext objContext)
        {
            bool applicable = false;
            if (base.IsApplicable(objContext))
            {
                // In the Undefined use area, ReferenceCollection subjects are excluded. In every
                // other area, whatever the base accepts is applicable.
                if (objContext.UseArea == ActionUseArea.Undefined)
                {
                    applicable = !(objContext.Subject is ReferenceCollection);
                }
                else
                {
                    applicable = true;
                }
            }
            return applicable;
        }

        /// <summary>
        /// Determines if OpenDiagramAction can be applied for passed action context
        /// </summary>
        /// <param name="context">IActionContext</param>
        /// <returns>if applicable</returns>
        public override bool CanApply(IActionContext context)
        {
            bool implicitlyCanApply = false;
            // Only the license manager decides, based on the subject's registration class;
            // base.CanApply is not consulted.
            if (LicenseManagerAccess.LicenseManager.IsDiagramAllowed(context.SubjectRegistrationClass))
            {
                implicitlyCanApply = true;
            }
            return implicitlyCanApply;
        }

        public override bool Apply(IActionContext context)
        {
            return true;
        }

        public override void PostApply(IActionContext context)
        {
            ReferenceCollection dia = null;

            Entity et = ModelSearchHelper.GetEntity(context.Subject);

            //check opening diagram
            string mtcl = et.getUniqueName().getMetaclass();
            // The ReferenceCollection check runs before the metaclass test, so a diagram subject
            // is opened directly. Any metaclass other than "Project" or "Package" leaves dia null,
            // and then nothing opens.
            if (et is ReferenceCollection)
            {
                dia = (ReferenceCollection)et;
            }
            else if ("Project" == mtcl || "Package" == mtcl)
            {
                // If no default class diagram is found and this yields null, the check below skips
                // opening.
                dia = ModelSearchHelper.FindDefaultClassDiagram(et);
            }
           
            if (dia != null)
            {
                try
                {
                    DiagramManagerAccess.Manager.openDiagram(dia);
                }
                catch (Exception e)
                {
                    // A failed open is only logged through DebugMonitor, so the exception never
                    // leaves PostApply.
                    DebugMonitor.TraceException(this, e);
                }
            }
        }
    }
}
