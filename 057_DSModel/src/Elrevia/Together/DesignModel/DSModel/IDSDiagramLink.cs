using System.Collections;

using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary>
	/// A design element that relates other elements through named participant roles.
	/// </summary>
	public interface IDSDiagramLink : IDSElement
		{
		/** Attaches a IDSElement with the given role to this node.
		@param sRole the role of the participant in this relation.
		@param participant the diagram element to be attached to this one.
		*/
		void AttachParticipant( string sRole, IDSElement participant);

		/** Detaches a IDSDiagramElement of this node.
		@param participant the participant to be removed from the participants' list. */
		bool DetachParticipant(IDSElement participant);

		/** Check whether the given participant is a participant of this node.
		@param participant the participant to be looked up in the participants' list. */
		bool HasParticipant(IDSElement participant);

		/// <summary>
		/// Enumerates participants as dictionary entries; the key and value types are fixed by the
		/// implementing class.
		/// </summary>
		System.Collections.IDictionaryEnumerator Participants
			{
			get;
			}

		bool IsValid();
		}
}
