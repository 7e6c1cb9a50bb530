/*
 * Static checks that limit how many activity edges of one metaclass a control node may have. The
 * three-argument overload screens a new edge by its metaclass alone. ValidateActivityEdge rechecks
 * an existing link being reconnected and leaves that link out of the count.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers
{
	abstract class ControlNodeUtils
	{
		private ControlNodeUtils()
		{

		}

		/// <summary>
		/// Accepts every node and link metaclass. The overloads below still call it for each
		/// participant first.
		/// </summary>
		public static bool ValidateActivityEdgeMetaclass(Entity controlNode, String linkMetaclass)
		{
			return true;
		}

		public static bool ValidateActivityEdgeMetaclass(Entity source, Entity destination, String linkMetaclass)
		{
			if (source != null)
			{
				if (!ValidateActivityEdgeMetaclass(source, linkMetaclass))
					return false;

				string sourceMetaclass = source.getUniqueName().getMetaclass();
				// A merge or join source that already owns a child edge of this metaclass rejects
				// another one. For example, a MergeNode20 with one ControlFlow20 child cannot get
				// a second.
				if (sourceMetaclass == "MergeNode20" || sourceMetaclass == "JoinNode20")
				{
					Entity existingEdge = ModelSearchHelper.FindFirstChildEntityByMetaclass(source, linkMetaclass);
					if (existingEdge != null)
						return false;
				}
			}
			if (destination != null)
			{
				if (!ValidateActivityEdgeMetaclass(destination, linkMetaclass))
					return false;

				string destinationMetaclass = destination.getUniqueName().getMetaclass();
				if (destinationMetaclass == "DecisionNode20" || destinationMetaclass == "ForkNode20")
				{
					// Decision and fork destinations accept at most one incoming edge of this
					// metaclass.
					Entity[] incomingLinks = ModelAccess.getInstance().GetIncomingLinks(destination);
					foreach (Entity l in incomingLinks)
					{
						if (l.getUniqueName().getMetaclass() == linkMetaclass)
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		public static bool ValidateActivityEdge(Entity source, Entity destination, Entity link)
		{
			// Here source is required: its metaclass is read without a null check, and a
			// MergeNode20 source is walked as a Container.
			string linkMetaclass = link.getUniqueName().getMetaclass();
			if (!ValidateActivityEdgeMetaclass(source, linkMetaclass))
				return false;

			if (source.getUniqueName().getMetaclass() == "MergeNode20")
			{
				EntityEnumeration chEdges = ((Container)source).childEntities();
				while (chEdges.hasMoreElements())
				{
					Entity ch = chEdges.next();
					// Skipping the link itself lets a MergeNode20 whose only ControlFlow20 child
					// is this link keep it while it is reconnected. Any other child of that
					// metaclass fails the check.
					if (ch != link && ch.getUniqueName().getMetaclass() == linkMetaclass)
						return false;
				}				
			}

			if (destination != null)
			{
				if (!ValidateActivityEdgeMetaclass(destination, linkMetaclass))
					return false;

				if (destination.getUniqueName().getMetaclass() == "DecisionNode20")
				{
					Entity[] incomingLinks = ModelAccess.getInstance().GetIncomingLinks(destination);
					foreach (Entity l in incomingLinks)
					{
						if (l != link && l.getUniqueName().getMetaclass() == linkMetaclass)
						{
							return false;
						}
					}
				}
			}
			return true;
		}
	}
}
