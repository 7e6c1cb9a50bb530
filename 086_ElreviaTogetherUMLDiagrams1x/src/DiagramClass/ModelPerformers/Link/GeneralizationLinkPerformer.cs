/*
 * Keeps the design model in step when a generalization link's ends change. SetParticipants
 * reconnects the link through the base class and, on success, moves the matching entry on the
 * declaring element from the old destination's qualified name to the new one. An
 * IGeneralizationLinkHelper supplies the metaclass and property names.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Link
{
	/// <summary>
	/// Performer for Generalization link.
	/// </summary>
	public class GeneralizationLinkPerformer : DMLinkPerformer
	{

		#region Constructors
		
		/// <summary>
		/// Constructor, returns a new GeneralizationLinkPerformer instance with
		/// a non-delegate helper.
		/// </summary>
		public GeneralizationLinkPerformer() : this( new GeneralizationLinkHelper() )
		{			
		}

		/// <summary>
		/// Constructor, returns a new GeneralizationLinkPerformer instance with
		/// the specified helper.
		/// </summary>
		public GeneralizationLinkPerformer( IGeneralizationLinkHelper helper)
		{
			this.helper = helper;
		}
		#endregion
		
		#region DMLinkPerformer overrides
		protected override bool SetParticipants(Entity link , Entity newSource , Entity newDestination)		
		{
			string oldLinkMetaclass = ((Element) link ).getUniqueName().getMetaclass();
			// The helper may pick a different metaclass for the new ends; the old one is kept to
			// find the property to remove.
			string linkMetaclass = LinkHelper.AdjustLinkMetaclass(newSource, newDestination, oldLinkMetaclass);
			
			IDSElement linkElement = DMPerformerUtil.FindDSElement((Element)(link));
			// Both lookups must succeed, or the method returns false before anything changes.
			if ( linkElement == null) return false;
			
			IDSElement declaringElement = DMPerformerUtil.FindDSElement((Element) ((Element) link).getParent() );
			if ( declaringElement == null) return false;
						
			// Read before the base call, which may replace the destination.
			Entity oldDestination = ( ( Elrevia.Together.OpenAPI3.Model.Elements.Link )link ).Destination as Entity; 
					
			//adjust Metaclass
			if( oldLinkMetaclass != linkMetaclass )
			{
				// Written before reconnecting, so the new metaclass stays even when the base call
				// returns false.
				linkElement.setProperty("$metaclass", linkMetaclass);	
			}

			//super class
			bool participantSet = base.SetParticipants(link, newSource, newDestination);

			//dm participants
			if (participantSet && oldDestination != null && newDestination != null) {
				string oldTarget = ((PropertyMap) oldDestination).getPropertyValue("$qualified_name");

				//remove property with old type				
				string oldLinkType = LinkHelper.GetDSPropertyName(oldLinkMetaclass);
				// Only the first property whose value equals the old target's name is cleared;
				// with values "A" and "B" and old target "B", only "B" becomes null.
				foreach (IDSProperty superProperty in declaringElement.GetProperties(oldLinkType)) 
				{
					if (superProperty.Value == oldTarget) 
					{
						superProperty.Value = null;
						break;
					}
				}
		
				//add link type
				string newTarget = ((PropertyMap) newDestination).getPropertyValue("$qualified_name");
				string newLinkType = LinkHelper.GetDSPropertyName(linkMetaclass);
				// Added even when the old and new destination are the same element, so the cleared
				// entry comes back.
				declaringElement.addProperty(newLinkType, newTarget);
			}
            
			return participantSet;
		}
		#endregion

		#region Protected 
		/// <summary>
		/// Provides access to the delegate link helper.
		/// </summary>
		protected IGeneralizationLinkHelper LinkHelper
		{
			get
			{
				return helper;
			}
		}
		#endregion

		#region Private
		private IGeneralizationLinkHelper helper;		
		#endregion
	}
}
