/*
 * Starts renaming the selected element in the editor that matches where the command was invoked: a
 * node editor in the model view tree, or an in-place shape editor on the diagram. Apply does
 * nothing, and PostApply opens the editor, taking its handler or adapter from virtual hooks that
 * return null here. RenameDiagramAction overrides both hooks with a PostRenameHandler. That
 * handler records the diagram being renamed and the previously active diagram, then reopens them
 * once the edit completes.
 */
using System;


using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	public class RenameAction : BaseDiagramAction
	{

        public RenameAction(AbstractAction.ActionInitializer initializer)
            : base(initializer)
		{
		}


		//////////////////////////////////////////////////////////////////////////////
		/// isVisible Method: isVisible()
		//////////////////////////////////////////////////////////////////////////////
		protected override bool IsVisible(IActionContext context)
		{
			// Links never show this command, whatever the base visibility says.
			if (context.Subject != null && LinkHelper.IsLink(context.Subject))
			{
				return false;
			}

			return base.IsVisible(context);
		}

		//////////////////////////////////////////////////////////////////////////////
		/// isApplicable Method: isApplicable()
		//////////////////////////////////////////////////////////////////////////////

		public override bool IsApplicable(IActionContext context)
		{
			bool isApplicable = false;
			if (context != null && StandardIsApplicable(context))
			{
				Entity entity = GetEntity(context.Subject);
				// A diagram can be renamed from the model view menu, or from the diagram menu only
				// when the clicked subject is a reference to it rather than the diagram itself.
				// From any other use area it is not applicable.
				if (entity is ReferenceCollection)
				{
                    if (context.UseArea == ActionUseArea.InModelViewContextMenu)
					{
						isApplicable = true;
					}
					else if (context.UseArea == ActionUseArea.InDiagramContextMenu)
					{
						isApplicable = !(context.Subject is ReferenceCollection);
					}
				}
				else
				{
					isApplicable = true;
				}
			}

			return isApplicable;
		}

		//////////////////////////////////////////////////////////////////////////////
		/// canApply Method: canApply()
		//////////////////////////////////////////////////////////////////////////////
		public override bool CanApply(IActionContext context)
		{
			bool canApply = false;
			Element subject = context.Subject;
			if(subject != null)
			{
				// Library elements cannot be renamed, and a null subject also disables the action.
				canApply = !Elrevia.Together.InternalAPI.Util.LibraryUtils.IsLibraryElement(subject);
			}
			return canApply;
		}

		//////////////////////////////////////////////////////////////////////////////
		/// apply Method: apply()
		//////////////////////////////////////////////////////////////////////////////
		public override bool Apply(IActionContext context)
		{
			// Nothing done until PostApply stage.
			return true;
		}

		//////////////////////////////////////////////////////////////////////////////
		/// postApply Method: postApply()
		//////////////////////////////////////////////////////////////////////////////
		public override void PostApply(IActionContext context)
		{
			Element subject = context.Subject;
			if (subject != null)
			{
				if (context.UseArea == ActionUseArea.InModelViewContextMenu)
				{
					IModelView objModelViewManager = ModelViewAccess.GetInstance();
					if (objModelViewManager != null)
					{
                        objModelViewManager.ModelViewTree.EditNode(subject.getUniqueName().getID(), getEditNodeHandler(subject));						
					}
				}
				else if (context.UseArea == ActionUseArea.InDiagramContextMenu)
				{
                    // The subject is cast with "as", so a subject that is not a Reference is
                    // passed on as null.
                    DiagramDrawingManagerAccess.Manager.InplaceEditorManager.ShowInplaceEditor(subject as Reference, getShapeInplaceAdapter(subject));					
				}
			}
		}

        /**
        * Returns the ShapeInplaceAdapter that should be applied to the reference
        * being renamed as the result of this action
        */
        protected virtual ShapeInplaceAdapter getShapeInplaceAdapter(Element element)
        {
            return null;
        }

        /**
        * Returns the EditNodeHandler that should be applied to the element
        * being renamed as the result of this action
        */
        protected virtual EditNodeHandler getEditNodeHandler(Element element)
        {
            return null;
        }
	}

    /**
    * This rename action should be used when renaming a ReferenceCollection.
    * After the rename, the renamed diagram and the previously active diagram
    * are re-opened. This is an issue, e.g. when renaming a Use
    * Case Diagram placed on a Package Diagram.
    */
    public class RenameDiagramAction : RenameAction
    {
        public RenameDiagramAction(AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }

        protected override ShapeInplaceAdapter getShapeInplaceAdapter(Element element)
        {
            // The same handler type serves both paths: as an in-place adapter its OnEditFinished
            // reopens the diagrams, and in the tree its invoke method wraps the original handler.
            return new PostRenameHandler(element);
        }

        protected override EditNodeHandler getEditNodeHandler(Element element)
        {
            PostRenameHandler postHandler = new PostRenameHandler(element);
            return new EditNodeHandler(postHandler.invoke);
        }

        private class PostRenameHandler : ShapeInplaceAdapter
        {
            private ReferenceCollection myRenamingDiagram;
            private ReferenceCollection myActiveDiagram;

            internal PostRenameHandler(Element element)
            {
                // The handler acts only when the element's entity is a diagram that has an
                // activated diagram. Otherwise both fields stay null and reOpenDiagram does
                // nothing.
                ReferenceCollection entity = ModelSearchHelper.GetEntity(element) as ReferenceCollection;
                bool isValid = entity != null && DiagramManagerAccess.Manager.getActivatedDiagram(entity) != null;
                if (isValid)
                {
                    myRenamingDiagram = entity;
                    myActiveDiagram = DiagramManagerAccess.Manager.ActiveDiagram.DiagramReference;
                    // If the renamed diagram is itself the active one, it is opened only once
                    // afterwards.
                    if (myActiveDiagram == myRenamingDiagram)
                    {
                        myActiveDiagram = null; 
                    }
                }
            }

            public override void OnEditFinished(String newText)
            {
                // Reopening follows the base call, so it happens only if that call returns
                // normally.
                base.OnEditFinished(newText);
                reOpenDiagram();
            }

            internal void invoke(EditNodeHandler handler, params object[] parameters)
            {
                try
                {
                    // The wrapped handler is invoked with a null target and the given arguments.
                    // Any exception from it or from reopening is swallowed, so a failed rename
                    // silently skips the reopen.
                    handler.Invoke(null, parameters);
                    reOpenDiagram();
                }
                catch
                {
                }
            }

            private void reOpenDiagram()
            {
                if (myRenamingDiagram != null)
                {
                    // The renamed diagram is opened first and the previously active one second, so
                    // the previously active diagram is the last one opened.
                    DiagramManagerAccess.Manager.openDiagram(myRenamingDiagram);
                    if (myActiveDiagram != null)
                    {
                        DiagramManagerAccess.Manager.openDiagram(myActiveDiagram);
                    }
                }
            }
        }
    }
}
