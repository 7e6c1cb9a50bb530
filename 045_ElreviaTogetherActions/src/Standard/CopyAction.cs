using System.Collections;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Actions.Standard
{
	/// <summary> Action for copy to clipboard operation. </summary>
	internal class CopyAction : BaseAction
	{
		/// <param name="initializer">
		/// See <code>AbstractAction(ActionInitializer intializer)</code> constructor.
		/// </param>
		public CopyAction( AbstractAction.ActionInitializer initializer ) : 
			base(initializer, true) {}
		
		/// <see>
		/// IAction.CanApply(IActionContext context)
		/// </see>
		public override bool CanApply( IActionContext context )
		{
			// First, check if the action can apply if modeling is read only.
			if( IdeCoreAccess.IsModelingReadonly.IsReadOnly )
			{
				// In read-only modelling the action is available only for subjects the base class
				// allows.
				if( !this.isApplicableReadOnlyModeling(context.Subject) )
				{
					return false;
				}
			}

			bool bCanApply = false;
			Element[] elements = this.GetSubjects(context);
			IModelClipboard currClipboard = ModelAccess.getInstance().getModelClipboard();
			bCanApply = currClipboard.CanCopy(elements);
			return bCanApply;			
		}
		
		/// <summary> Apply action on Context </summary>
		public override bool Apply( IActionContext context )
		{
			// Apply does nothing and reports success, because the clipboard copy happens in
			// PostApply.
			return true;
		}
		
		/// <see> IAction.PostApply(IActionContext context) </see>
		public override void PostApply( IActionContext context )
		{
			Element[] selectedElements = this.GetSubjects(context);
			IModelClipboard currClipboard = ModelAccess.getInstance().getModelClipboard();
			currClipboard.Copy(selectedElements);
		}

		/// <summary> Return the subject of the specified context </summary>
		protected Element[] GetSubjects( IActionContext context )
		{
			// Link-category elements and elements without meta information are left out, so link
			// elements are never copied.
			ArrayList arrayList = new ArrayList();
			IElementEnumerator enumeratorSubjects = context.GetSubjects();
			while(enumeratorSubjects.MoveNext())
			{
				Element currElement = enumeratorSubjects.CurrentElement;
				if(null != currElement)
				{
					MetaInfo elementMetaInfo = ModelAccess.getInstance()
						.getMetaInfo(currElement.getUniqueName().getMetaclass());
					if(null != elementMetaInfo
						&& "Category_Link" != elementMetaInfo.TheMetaCategory)
					{
						arrayList.Add(currElement);
					}
				}
			}
			Element[] elements = new Element[arrayList.Count];
			arrayList.CopyTo(elements);
			return elements;
		}
	}
}
