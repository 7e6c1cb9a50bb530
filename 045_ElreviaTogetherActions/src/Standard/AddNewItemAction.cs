/*
 * Offers an action that opens a dialog to choose a new item, then runs whatever action and context
 * that dialog returns. CanApply requires the base standard check and a non-null subject. Apply
 * repeats that check, shows the dialog modally and disposes it, and forwards only when the user
 * confirmed with OK.
 */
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

        /// <param name="objInitializer">An ActionInitializer instance used for initialization purpose;
        /// its UI descriptor names the menu group where this action appears.</param>

		public AddNewItemAction  (AbstractAction.ActionInitializer objInitializer)

		: base (objInitializer)

		{ }



		/// <summary>

		/// CanApply

		/// </summary>

		public override bool CanApply(IActionContext objContext)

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

		/// Apply

		/// </summary>

		/// <param name="objContext">Action context</param>

		public override bool Apply(IActionContext objContext)

		{

			bool flag = false;

			if (this.CanApply(objContext))

			{

                Element subject = objContext.Subject;

				if (subject!=null)

				{

					// True only when invoked from the diagram's context menu; the dialog receives
					// this flag together with the diagram's reference collection.
					bool addInDiagram = objContext.UseArea==ActionUseArea.InDiagramContextMenu;

                    ReferenceCollection parentList = objContext.Diagram;

					AddNewItemDlg dlg=new AddNewItemDlg(parentList, addInDiagram);

					IAction action=null;

					IActionContext actionContext=null;

					if (dlg.ShowDialog()==DialogResult.OK)

					{

						action=dlg.Action;

						actionContext=dlg.ActionContext;

					}

					dlg.Dispose();

					// Processes pending window messages left by the closed dialog before the
					// chosen action starts.
					Application.DoEvents();

					// Cancelling leaves both null, so Apply returns false.
					if (action!=null && actionContext!=null)

					{

						flag=action.Apply(actionContext);

					}

				}

			}

			return flag;

		}



	}

}
