/*
 * Starts in-place renaming of the subject element, either in the model browser or on a diagram;
 * the name change itself is left to the editor that DoApply opens. DoIsApplicable decides whether
 * the action applies, and DoCanApply also refuses read-only elements. DoApply acts only after
 * base.CanApply accepts the context and the element's project is checked out.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.Actions.Standard
{
    internal class RenameAction : BaseAction
    {
		/// <summary>
		/// Constructs a new Rename Action
		/// </summary>
		/// <param name="objInitializer">the initializator that contains all parameters for this action</param>
		/// <param name="sMenuGroupName">the menu group name for this action</param>
		public RenameAction(ActionInitializer objInitializer, String sMenuGroupName)
            		: base(objInitializer, sMenuGroupName, null, false)
        	{
        	}

        	/// <see cref="IAction.IsApplicable()"/>
        	protected override bool DoIsApplicable(IActionContext objContext)
        	{
            		bool result = false;

            		if (this.StandardIsApplicable(objContext) && objContext != null)
            		{
                		Entity entity = this.GetEntity(objContext.Subject);

                		// A ReferenceCollection entity can be renamed only from the model browser,
                		// so a ReferenceCollection subject on a diagram yields false; any other
                		// entity passes in every use area.
                		if (entity is ReferenceCollection)
                		{
                    			if (objContext.UseArea == ActionUseArea.MODEL_BROWSER)
                    			{
                        			result = true;
                    			}
                		}
                		else
                    			result = true;
            		}

            		return result;
        	}

        	protected override bool DoCanApply(IActionContext objContext)
        	{
            		bool result = false;
            		if (DoIsApplicable(objContext))
            		{
                		Element focusedElement = objContext.Subject;
                		// Only the exact string in Boolean.TrueString ("True", compared
                		// case-sensitively) blocks renaming; a null property value or any other
                		// text leaves the element renameable.
                		if ((focusedElement != null) && !Boolean.TrueString.Equals(focusedElement.getPropertyValue("ReadOnly")))
                		{
                    			result = true;
                		}
            		}
            		return result;
        	}

        	protected override bool DoApply(IActionContext objContext)
        	{
            		bool result = false;

            		if (base.CanApply(objContext))
            		{
                		Element focusedElement = objContext.Subject;
                		// The null test comes first, so a missing subject never reaches the
                		// checkout; if the checkout fails, no editor is opened and false is
                		// returned.
                		if (focusedElement != null && IdeHelper.CheckOutProjectFor(focusedElement))
               			{
                    			if (objContext.UseArea == ActionUseArea.MODEL_BROWSER)
                    			{
                        			IModelView modelBrowser = ModelViewAccess.GetInstance();
                        			if (modelBrowser == null)
                        			{
                            				// Without a model browser instance there is nowhere to
                            				// edit, so the action reports failure even though the
                            				// checkout has already happened.
                            				return result;
                        			}
                        			modelBrowser.ShowInplaceEditor(focusedElement.getUniqueName().getID());
                    			}
                    			else
                    			if (objContext.UseArea == ActionUseArea.DIAGRAM)
                    			{
                        			ReferenceCollection diagram = objContext.Diagram;
                        			if (diagram == null)
                        			{
                            				return result;
                        			}
                        			// The diagram editor needs two IDs: the diagram's, taken from
                        			// the context, and the focused element's.
                        			DiagramManagerAccess.Manager.showInplaceEditor(diagram.getUniqueName().getID(),focusedElement.getUniqueName().getID());
                    			}
                    			result = true;
                		}
            		}
            		return result;
        	}
    }
}
