using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	/// <summary>
	/// Creates and/or edits a note link
	/// </summary>
	public class CreateNoteLinkAction : BaseCreateLinkAction
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		public CreateNoteLinkAction(AbstractAction.ActionInitializer objInitializer):
			base(objInitializer,"Note Link")
		{
		}

        /// <summary>
        /// Resolves the link participants.
        /// </summary>
        protected override void ResolveLinkParticipants(IActionContext context, out Entity parent, out Reference parentRef, out Reference source, out Reference destination)
        {
            base.ResolveLinkParticipants(context, out parent, out parentRef, out source, out destination);
            // The parent reference from the base is discarded. The link belongs to the note, and
            // when neither end is a note it keeps the base parent with no parent reference.
            parentRef = null;

            // the note is the source of the link
            if (source != null && "Note".Equals(source.getUniqueName().getMetaclass()))
            {
                // When both ends are notes, the source wins.
                parent = source.getEntity();
                parentRef = source;
                return;
            }

            // the note is the destination of the link
            if (destination != null && "Note".Equals(destination.getUniqueName().getMetaclass()))
            {
                parent = destination.getEntity();
                parentRef = destination;
                return;
            }
        }
	}
}
