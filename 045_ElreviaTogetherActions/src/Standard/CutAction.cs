using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Actions.Standard
{
	/// <summary> Action for cut to clipboard operation. </summary>
	internal class CutAction : CopyAction
	{
		/// <param name="initializer">
		/// See <code>AbstractAction(ActionInitializer intializer)</code> constructor.
		/// </param>
		public CutAction( AbstractAction.ActionInitializer initializer ) : 
			base(initializer) {}

		/// <see>
		/// IAction.CanApply(IActionContext context)
		/// </see>
		public override bool CanApply( IActionContext context )
		{
			// First, check if the action can apply if modeling is read only.
			if( IdeCoreAccess.IsModelingReadonly.IsReadOnly )
			{
				if( !this.isApplicableReadOnlyModeling(context.Subject) )
				{
					return false;
				}
			}

			bool bCanApply = false;
			// GetSubjects has already dropped link-category elements, so only the remaining ones
			// are checked.
			Element[] elements = GetSubjects(context);
			
			bool readOnly = false;
			for(int i = 0; i < elements.Length; i++)
			{
				// The cast assumes every remaining subject is a PropertyMap.
				PropertyMap vt = (PropertyMap)elements[i];
				// A single element whose "ReadOnly" property is the text "True" blocks cutting the
				// whole selection.
				if(bool.TrueString.Equals(vt.getPropertyValue("ReadOnly")))
				{
					readOnly = true;
					break;
				}
			}
			
			if(!readOnly)
			{
				IModelClipboard currClipboard = 
					ModelAccess.getInstance().getModelClipboard();
				bCanApply = currClipboard.CanCut(elements);
			}
			return bCanApply;			
		}
		
		/// <summary> Apply action on Context </summary>
		public override bool Apply( IActionContext context )
		{
			// Apply does nothing and reports success, because the clipboard cut happens in
			// PostApply.
			return true;
		}
		
		/// <see> IAction.PostApply(IActionContext context) </see>
		public override void PostApply( IActionContext context )
		{
			Element[] selectedElements = this.GetSubjects(context);
			IModelClipboard currClipboard = 
				ModelAccess.getInstance().getModelClipboard();
			currClipboard.Cut(selectedElements);
		}
	}
}
