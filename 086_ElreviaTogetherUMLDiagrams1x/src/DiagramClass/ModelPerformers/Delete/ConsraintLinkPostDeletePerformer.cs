using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete
{
	/// <summary>
	/// Post delete performer for constraint links.
	/// </summary>
	public class ConsraintLinkPostDeletePerformer : BasicPostDeletePerformer
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ConsraintLinkPostDeletePerformer()
		{
		}

		#region PostDelete Override
		/// <summary>
		/// Refreshes dependent elements before the constrained element's properties are touched,
		/// and does so even when the link has lost an end.
		/// </summary>
		protected override void PostDelete( Entity entity )
		{
			PerformerUtils.RefreshDepedantElements( entity );

			// remove from constrained elemen the referenced element name
			if( ( ( Elrevia.Together.OpenAPI3.Model.Elements.Link )entity ).Source != null && ( ( Elrevia.Together.OpenAPI3.Model.Elements.Link )entity ).Destination != null )
			{
				// get this element UIN
				string uin = ( ( Elrevia.Together.OpenAPI3.Model.Elements.Link )entity ).Source.getUniqueName().getUin();

				// check each mod::constraintReferencedElement property of the destination element
				PropertyEnumeration constrainProps = ( ( PropertyMap )( ( Elrevia.Together.OpenAPI3.Model.Elements.Link )entity ).Destination ).properties( "@mod__constraintReferencedElement" );
				// Only the first property whose value matches the source UIN is cleared. If the
				// same UIN was added twice, the rest stay.
				while( constrainProps.hasMoreElements() )
				{
					Property property = constrainProps.next();
					// This is string equality in C#, not reference identity, so any property
					// holding the same UIN text matches.
					if( property.getValue() == uin )
					{
						// A vetoed clear is ignored, and the loop still stops at this match.
						try
						{
							// match found
							property.setValue( null );
						}
						catch( VetoException )
						{
						}
						// Stops after one match so that each deleted link removes at most one
						// reference.
						break;
					}
				}

				// persistent properties of the constrained element may have changed
				( ( PropertyCache )( object )( ( Elrevia.Together.OpenAPI3.Model.Elements.Link )entity ).Destination ).ClearPropertyCache( null, true );
			}
		}
		#endregion
	}
}
