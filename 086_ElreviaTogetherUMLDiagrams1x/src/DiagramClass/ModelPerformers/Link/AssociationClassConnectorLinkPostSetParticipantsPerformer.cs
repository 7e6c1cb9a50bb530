using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Link
{
	/// <summary>
	/// Performer to used to set the association class participants.
	/// </summary>
	internal class AssociationClassConnectorLinkPostSetParticipantsPerformer : BasicPostSetParticipantsPerformer
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public AssociationClassConnectorLinkPostSetParticipantsPerformer()
		{
		}

		#region Overrides 
		
		/// <summary>
		/// Overrides the default set pariticpants performer functionality.
		/// </summary>
		protected override void PostSetParticipants( Entity link, Entity source, Entity destination)
		{
			// With no destination there is no element to mark, so the association-class property
			// is left unset.
			if( destination != null )
			{
				// The destination gets the UIN of the link's source, not of the link itself. A
				// vetoed set is ignored.
				try
				{
					// set association class name property				
					((PropertyMap)destination).setPropertyValue( "@associationAsClass", ((Elrevia.Together.OpenAPI3.Model.Elements.Link) link).Source.getUniqueName().getUin());
				}
				catch( VetoException )
				{
					// No handling needed for vetoed value.
				}
			}
		}
		#endregion
	}
}
