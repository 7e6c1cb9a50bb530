/*
 * Builds a diagram's right-click menu afresh each time it opens, from the actions that fit the
 * place last clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Actions.Utils;

namespace Elrevia.Together.DiagramCore
{
	/// <summary>
	/// Summary description for DiagramControl.
	/// </summary>
	internal class DiagramContextMenu
	{
        public DiagramContextMenu(DiagramView view)
		{
			myPopUp = new ContextMenu();
			myPopUp.Popup += new EventHandler( onShow );
			myView = view;

		}

		#region Public methods
        public ContextMenu Menu
		{
			get { return myPopUp; }
        }
		#endregion
		#region Private methods
        private void onShow( Object sender, EventArgs ea)
		{
			// Old items are dropped so the menu reflects the current diagram and click point.
			myPopUp.MenuItems.Clear();
			IActionContext context = Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ContextCreator.CreateContext( ActionUseArea.MAIN_MENU);
			Point point  = myView.LastClick;
			System.Collections.Hashtable contextParams = new System.Collections.Hashtable();
			contextParams["$diagram"] =  myView.DiagramService.DiagramReference;
			// A zero-size rectangle at the last click passes the click point as bounds.
			contextParams["$bounds"] = new Rectangle( point, Size.Empty);
			ActionsAccess.ContextCreator.AddContextParameters( context,contextParams );
			
	
			ActionsUtil.BuildMenu( myPopUp, context );
		}
		#endregion

		#region private data members
		private DiagramView myView;
		private ContextMenu myPopUp;
		#endregion
	}
}
