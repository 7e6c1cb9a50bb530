using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete
{
	/// <summary>
	/// Pre delete performer used for deleting a generalization link. 
	/// </summary>
	public class GeneralizationPreDeletePerformer : BasicPreDeletePerformer
	{
		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// Instantiates a non-delegate helper.
		/// </summary>
		public GeneralizationPreDeletePerformer() : this( new GeneralizationLinkHelper() )
		{			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="helper">Delegate used by the performer</param>
		public GeneralizationPreDeletePerformer( IGeneralizationLinkHelper helper)
		{
			// A null helper is accepted here. It only fails later, when PreDelete calls
			// LinkHelper.
			this.helper = helper;
		}
		#endregion

		#region BasicPerformer Override
		/// <summary>
		/// Overrides the default execution.
		/// </summary>
		protected override void PreDelete( Entity link )
		{
			//find design model object
			IDSElement declaringElement = DMPerformerUtil.FindDSElement((Element) ((Element)link).getParent() );
			// With no design-model counterpart for the declaring element there is nothing to keep
			// in step, so the delete goes on without changes.
			if (declaringElement == null) return;
					
			//dm removal
			string linkMetaclass = ((Element) link).getUniqueName().getMetaclass();
			// The destination's qualified name is the value stored in the design-model property.
			// It must match exactly for the entry to be cleared.
			string target = ((PropertyMap) ((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Destination).getPropertyValue("$qualified_name");
			// The property name is taken from the link metaclass, so each generalization kind
			// clears its own list of properties.
			string targetPropertyName = LinkHelper.GetDSPropertyName(linkMetaclass);
			foreach (IDSProperty superProperty in declaringElement.GetProperties(targetPropertyName)) 
			{
				if (superProperty.Value == target) 
				{
					// Only the first matching entry is cleared. Duplicate entries for the same
					// target are kept.
					superProperty.Value = null;
					break;
				}
			}
		}
		#endregion

		#region Protected 
		/// <summary>
		/// Provides access to the delegate performer.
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
