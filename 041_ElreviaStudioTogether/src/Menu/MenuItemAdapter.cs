using System;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Menu
{
	/// <summary>
	/// Provides call forwarding to TVS actions inspired by the QUAVABEX Project manager command pattern solution.
	/// </summary>
	public class MenuItemAdapter
	{
		/// <summary>
		/// The QUAVABEX MenuItem
		/// </summary>
		private IOTAMenuItem item;
		/// <summary>Creates an adapter for the given menu item.</summary>
		public MenuItemAdapter(IOTAMenuItem item)
		{
			// The menu item's Name is the key used to look up the action on every event.
			this.item = item;
		}
		/// <summary>Forward the execute event to the action that belongs
		/// to the menu item.</summary>
		public virtual void Item_Executed(object sender,  EventArgs e) 
		{
			try 
			{
				// Find the apropriate TVS action and its context to apply
				IAction action = QUAVABEXMenuItem.GetActionByName(item.Name);
				if (action == null)
				{
					return;
				}
				// A new UI context is created on each call; nothing is cached between executions.
				IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
				// Apply the fuction directly
				action.Apply(context);	
				// Support not done in the Actions themselves
				action.PostApply(context);
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(null, ex);
			}

		}
		/// <summary>Forward the updated event that must affect state of items 
		/// such as if they should be enabled, I.E. Checked or not to the TVS
		/// actions. The Visible attribute must also be supported for those not
		/// supported by the xmlsupport itself.</summary>
		public void Item_Updated(object sender,  EventArgs e) 
		{
			try
			{
				// Default maintenance
				item.Visible = false;
				// Starts hidden and disabled, so a missing action, a thrown exception, or an
				// inapplicable action all leave the item hidden.
				item.Enabled = false;
      
				// Looking for the action
				IAction action = QUAVABEXMenuItem.GetActionByName(item.Name);
				IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
				if (action == null)
				{
					return;
				}
				// The Visible state set here is very important ! If the menu item can not apply then the item is not visible at all.
				if (action.IsApplicable(context))
				{
					item.Visible = true;
					// Applicable but not applicable-now gives a visible, disabled item;
					// IsApplicable alone controls visibility.
					item.Enabled = action.CanApply(context);
				}
			} 
			catch (Exception ex) 
			{
				DebugMonitor.TraceException(null, ex);
			}
		}
	}
}
