using System;

using Elrevia.Together.OpenAPI3.Actions;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Menu
{
	/// <summary>
	/// Provides call forwarding to refactorings inspired by the QUAVABEX Project manager command pattern solution.
	/// </summary>
	public class RefactoringMenuItemAdapter : MenuItemAdapter
	{
		/// <summary>Creates an adapter for the given refactoring menu item.</summary>
		public RefactoringMenuItemAdapter(IOTAMenuItem item) : base(item)
		{}
  
		/// <summary>Forward the execute event only if model support
		/// for refactorings is available.</summary>
		public override void Item_Executed(object sender,  EventArgs e) 
		{
			// Execution goes ahead silently only when the model-support check passes; updates are
			// inherited unchanged.
			if (DelphiUtils.CheckForModelSupportForRefactorings())
				base.Item_Executed(sender, e);
		}
	}
}
