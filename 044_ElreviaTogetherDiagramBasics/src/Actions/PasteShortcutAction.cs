/*
 * Pastes shortcuts to the clipboard contents into the real subject entity, using a template that
 * carries only the drop location. CanApply needs a non-null subject, a non-empty clipboard and
 * acceptance from CanPasteShortcut. Apply calls PasteShortcut and returns its result. In both
 * methods a VetoException leaves the result false. Unlike the plain paste action, there is no
 * read-only check and no parent reference in the template.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	/// <summary>
	/// PasteShortcutAction.
	/// </summary>
	internal class PasteShortcutAction : BaseDiagramAction
	{
        public PasteShortcutAction( AbstractAction.ActionInitializer initializer )
			: base(initializer)
		{ }		

		public override bool CanApply (IActionContext context)
		{
			bool res = false;
            // A null real subject disables the action without the clipboard being touched.
            Entity subject = GetRealSubject( context );
            if ( subject != null )
            {
                IModelClipboard modelClipboard = ModelAccess.getInstance().getModelClipboard();
                if ( !modelClipboard.IsEmpty )
                {
                    Entity entityTemplateForPasteShortcut = CreateTemplateForPasteShortcut( context );
                    try
                    {
                        res = modelClipboard.CanPasteShortcut(
                            subject, entityTemplateForPasteShortcut );
                    }
                    catch ( VetoException )
                    {
                    }
                }
            }
			return res;
		}

		public override bool Apply(IActionContext context)
		{
			bool res = false;

            Entity subject = GetRealSubject( context );
            if ( subject != null )
            {
                Entity entityTemplateForPasteShortcut = CreateTemplateForPasteShortcut( context );
                try
                {
                    // Only VetoException is caught here; any other exception propagates to the
                    // caller.
                    res = ModelAccess.getInstance().getModelClipboard().PasteShortcut(
                        subject, entityTemplateForPasteShortcut );
                }
                catch ( VetoException )
                {
                }
            }
            return res;
        }

        /// <summary>
        /// For example, a $bounds Rectangle at (40, 25) sized 100x60 stores the Location (40, 25).
        /// A missing or non-Rectangle parameter stores (0, 0) from Rectangle.Empty.
        /// </summary>
        private Entity CreateTemplateForPasteShortcut( IActionContext applyContext )
        {
            Entity entityTemplateForPasteShortcut = null;
            object boundsObj = applyContext.GetParameter( "$bounds" );
            Rectangle bounds = boundsObj is Rectangle ? (Rectangle) boundsObj : Rectangle.Empty;
            entityTemplateForPasteShortcut = ModelAccess.getInstance().createEntityTemplate();
            entityTemplateForPasteShortcut.setObjectPropertyValue( "Location",  bounds.Location );
            return entityTemplateForPasteShortcut;
        }
	}
}
