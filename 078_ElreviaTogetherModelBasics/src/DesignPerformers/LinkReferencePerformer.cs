/*
 * An IPerformer for links that dispatches three actions. It reads a link's source or destination
 * from its IDSDiagramElement, and it sets the participants of the design element found by the
 * link's id. Any other action returns null.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	public class LinkReferencePerformer : IPerformer
	{
		/// <summary>
		/// Chooses which end getParticipant reads; the numeric values are used only in comparison.
		/// </summary>
		protected enum ParticipantRole
		{
			Source = 1,
			Destination = 2
		}

		/// <summary>
		/// data[0] is the link Element for the two GET actions; for SET_PARTICIPANTS, data[0..2]
		/// are the link, source and destination References. An "as" cast turns any mismatched type
		/// into null.
		/// </summary>
		public virtual object Perform(PerformerAction nAction, params object[] data)
		{
			object result = null;
			switch(nAction)
			{
				case PerformerAction.GET_LINK_SOURCE:
					result = GetSource(data[ 0 ] as Element);
					break;

				case PerformerAction.GET_LINK_DESTINATION:
					result = GetDestination(data[ 0 ] as Element);
					break;

				case PerformerAction.SET_PARTICIPANTS:
					result = SetParticipants(data[ 0 ] as Reference, data[ 1 ] as Reference, data[ 2 ] as Reference);
					break;
			}
			return result;
		}

		protected virtual string GetSource(Element link)
		{
			return getParticipant(link, ParticipantRole. Source);
		}

		protected virtual string GetDestination(Element link)
		{
			return getParticipant(link, ParticipantRole. Destination);
		}

		protected virtual string getParticipant(Element link, ParticipantRole role)
		{
			string result = null;
			// Null when the link has no design element or that element is not a diagram element,
			// in which case the method returns null.
			IDSDiagramElement dselement = DMPerformerUtil.FindDSElement(link) as IDSDiagramElement;

			if (dselement != null)
			{
				string part = ParticipantRole. Source == role ? dselement.getSource() : dselement.getDestination();
				if(part != null)
				{
					result = part;
				}
			}

			return result;
		}

		protected virtual bool SetParticipants(Reference linkRef, Reference sourceRef, Reference destRef) 
		{
			// linkRef must be non-null, and the direct cast throws if the element found is not an
			// IDSDiagramElement.
			IDSDiagramElement dselement = (IDSDiagramElement )DesignModelAccess.Model.FindById(linkRef.getUniqueName().getID());

			if ( dselement == null)
				return false;

			// A null reference leaves that end untouched: for example, (link, null, dest) changes
			// only the destination and still returns true.
			if ( sourceRef != null )
				dselement.setSource( DSUtils.UinHelper.getUid( sourceRef.getUniqueName().getUin() ) );

			if ( destRef != null )
				dselement.setDestination( DSUtils.UinHelper.getUid( destRef.getUniqueName().getUin() ) );

			return true;
		}

	}
}
