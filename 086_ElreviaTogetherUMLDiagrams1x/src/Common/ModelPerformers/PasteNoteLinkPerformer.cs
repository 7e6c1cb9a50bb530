/*
 * Pastes a note link into a new container. The paste is allowed only when the base check passes
 * and the container's metaclass is Note.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	namespace Paste
	{
		/// <summary>
		/// Summary description for PasteNoteLinkPerformer.
		/// </summary>
		public class PasteNoteLinkPerformer : DMPasteLinkPerformer
		{
			protected override bool CanMove(Element element, Entity container, Entity template)
			{
				bool canMove = false;
				if (base.CanMove(element, container, template))
				{
					string ctype = container.getUniqueName().getMetaclass();
					if ("Note" == ctype)
						canMove = true;
				}
				return canMove;
			}

			protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template)
			{
				UniqueNameDescriptor result = null;
				if (element is Link)
				{
					Link link = element as Link;
					Entity source, destination;
					// If the link's source is a Note, the container replaces the source; otherwise
					// it replaces the destination. When setParticipants fails, or the element is
					// not a Link, the base move is skipped and null is returned.
					if (link.Source.getUniqueName().getMetaclass() == "Note")
					{
						source = container;
						destination = link.Destination as Entity;
					}
					else
					{
						source = link.Source as Entity;
						destination = container;
					}

					if (link.setParticipants(source, destination))
						result = base.Move(element, ref container, template);
				}
				return result;
			}
		}
	}
}
