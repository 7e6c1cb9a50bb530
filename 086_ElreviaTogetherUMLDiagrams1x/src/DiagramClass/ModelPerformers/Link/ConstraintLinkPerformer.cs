using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Link
{
	/// <summary>
	/// Properly sets mod::constraintReferencedElement property of all constrained
	/// elements
	/// </summary>
	internal class ConstraintLinkPerformer : DMLinkPerformer
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public ConstraintLinkPerformer()
		{
		}

		#region DMLinkPerformer override
		/// <summary>
		/// The source UIN and the old destination are read before base.setParticipant runs. After
		/// it runs, Destination may already refer to the new participant.
		/// </summary>
		protected override bool setParticipant( Entity link, Entity newParticipant, DMLinkPerformer.ParticipantRole role)
		{
			string oldParticipantUIN = ((Elrevia.Together.OpenAPI3.Model.Elements.Link) link).Source.getUniqueName().getUin();
			Entity oldParticipant = ( ( Elrevia.Together.OpenAPI3.Model.Elements.Link )link ).Destination as Entity;

			// call basic set participant logic
			bool participantSet = base.setParticipant( link, newParticipant, role );

			// update mod::constraintReferencedElement property if participant is set sucessfully
			if( participantSet && ( role == DMLinkPerformer.ParticipantRole.DESTINATION ) )
			{
				// find any mod::constraintReferencedElement property in old participant
				// and delete this
				if( oldParticipant != null )
				{
					// Only a destination change moves the reference. Changing the source leaves
					// every constrainReferencedElement property untouched.
					PropertyEnumeration constrainProps = ((PropertyMap) oldParticipant).properties("@mod__constraintReferencedElement");
					while( constrainProps.hasMoreElements() )
					{
						Property property = constrainProps.next();
						// Only the first property holding the source UIN is cleared.
						if( property.getValue() == oldParticipantUIN )
						{
							try
							{
								// delete property
								property.setValue( null );
							}
							catch( VetoException )
							{
							}
							// Stops after one match so that the move removes at most one reference
							// from the old destination.
							break;
						}
					}
				}
				// set new Property
				try
				{
					((PropertyMap) newParticipant).addProperty("@mod__constraintReferencedElement" , oldParticipantUIN);
				}
				catch( VetoException )
				{
				}
			}

			// return setting succeeded or not
			return participantSet;			
		}
		#endregion
	}
}
