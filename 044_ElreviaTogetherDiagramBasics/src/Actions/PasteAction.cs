/*
 * Pastes the model clipboard contents into the subject entity, passing a template entity that
 * carries the parent reference and the drop location. CanApply allows a paste only when the
 * subject is not marked read-only, the clipboard is not empty and the clipboard's CanPaste check
 * accepts the subject and template. A VetoException from that check counts as a refusal. Apply
 * performs the paste, returns its result and traces any exception to the global log. Subclasses
 * can override CreateTemplateForPaste.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using System;
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	/// <summary>
	/// PasteAction.
	/// </summary>
	public class PasteAction : BaseDiagramAction
	{
        public PasteAction( AbstractAction.ActionInitializer initializer )
			: base(initializer)
		{ }		

		public override bool CanApply (IActionContext context)
		{
            bool res = false;
            Entity subject = GetEntity( context.Subject );
            // Only the exact string Boolean.TrueString ("True") blocks pasting. Any other value,
            // including null, allows it.
            if ( !Boolean.TrueString.Equals( subject.getPropertyValue( "$ReadOnly" ) ) )
            {

                IModelClipboard modelClipboard = ModelAccess.getInstance().getModelClipboard();
                if ( !modelClipboard.IsEmpty )
                {
                    Entity entityTemplateForPaste = CreateTemplateForPaste( context );
                    try
                    {
                        // A veto leaves res false, so the action is disabled instead of failing.
                        res = modelClipboard.CanPaste( subject, entityTemplateForPaste );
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

            Entity subject = GetEntity( context.Subject );
            // Apply does not repeat the read-only and empty-clipboard checks made in CanApply.
            Entity entityTemplateForPaste = CreateTemplateForPaste( context );
			try
			{
				res = ModelAccess.getInstance().getModelClipboard().Paste( subject, entityTemplateForPaste );
			}
			catch(Exception ex)
			{
				Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.TraceException(
                    "DiagramBasics",
					this, ex );
			}

			return res;
		}

        /// <summary>
        /// ParentReference is the subject cast to Reference, which is null when the subject is not
        /// a Reference. Location comes from the $bounds parameter. When that parameter is missing
        /// or is not a Rectangle, Rectangle.Empty supplies the point (0, 0).
        /// </summary>
        protected virtual Entity CreateTemplateForPaste( IActionContext context )
        {
            Entity entityTemplateForPaste = ModelAccess.getInstance().createEntityTemplate();

            entityTemplateForPaste.setObjectPropertyValue(
                "ParentReference", context.Subject as Reference );

            object boundsObj = context.GetParameter( "$bounds" );
            Rectangle bounds = boundsObj is Rectangle ? (Rectangle) boundsObj : Rectangle.Empty;
            entityTemplateForPaste.setObjectPropertyValue(
                "Location", bounds.Location );
            return entityTemplateForPaste;
        }
	}
}
