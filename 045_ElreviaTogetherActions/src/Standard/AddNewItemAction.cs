using System;


using System.Windows.Forms;



using Elrevia.Together.Actions;

using Elrevia.Together.OpenAPI3.Actions;

using Elrevia.Together.OpenAPI3.Actions.Utils;

using Elrevia.Together.OpenAPI3.Model.Elements;



namespace Elrevia.Together.Actions.Standard

{
    internal class AddNewItemAction : BaseAction

	{

        /// <summary>

        /// Constructs an action.

        /// </summary>

        /// <param name="objInitializer">An ActionInitializer instance used for initialization purpose.</param>

        /// <param name="sMenuGroupName"> A menu group where this action should appear.

        /// In case when the group should not be visible, null may be passed. </param>

        /// <param name="sToolbarGroupName"> A toolbar group identified by its name. If this action 

        /// should not be associated with any toolbar group, null may be passed. </param>

		public AddNewItemAction  (AbstractAction.ActionInitializer objInitializer, String sMenuGroupName
						, String sToolbarGroupName)

		: base (objInitializer, sMenuGroupName, sToolbarGroupName)

		{ }



		/// <summary>

		/// DoCanApply

		/// </summary>

		protected override bool DoCanApply(IActionContext objContext)

		{

			bool flag = false;

			if (this.StandardIsApplicable(objContext))

			{

                Element subject = objContext.Subject;

				if (subject!=null)

				{

					flag=true;

				}

			}

			return(flag);

		}



		/// <summary>

		/// DoApply

		/// </summary>

		/// <param name="objContext">Action context</param>

		protected override bool DoApply(IActionContext objContext)

		{

			bool flag = false;

			// Repeats the applicability check, so a call without a selected element returns false
			// without opening the dialog.
			if (this.CanApply(objContext))

			{

                Element subject = objContext.Subject;

				if (subject!=null)

				{

					// The dialog offers items for the diagram only when the command was invoked
					// from a diagram; otherwise it works on the model tree.
					bool addInDiagram = objContext.UseArea==ActionUseArea.DIAGRAM;

                    ReferenceCollection parentList = objContext.Diagram;

					AddNewItemDlg dlg=new AddNewItemDlg(parentList, addInDiagram);

					IAction action=null;

					IActionContext actionContext=null;

					// The chosen action and its context are read only when the user confirms with
					// OK; any other result leaves both null and nothing is created.
					if (dlg.ShowDialog()==DialogResult.OK)

					{

						action=dlg.Action;

						actionContext=dlg.ActionContext;

					}

					dlg.Dispose();

					// Pumps pending window messages after the dialog is disposed, so the form is
					// gone from the screen before the chosen creation command runs.
					Application.DoEvents();

					if (action!=null && actionContext!=null)

					{

						// The result of the chosen command becomes this action's result.
						flag=action.Apply(actionContext);

					}

				}

			}

			return flag;

		}



	}

}
