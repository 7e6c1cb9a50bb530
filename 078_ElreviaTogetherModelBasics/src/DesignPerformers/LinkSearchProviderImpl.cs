/*
 * Registers itself with LinkHelper when constructed and reports itself applicable to every link
 * metaclass. findLinks looks only at participantUin: it first looks up each diagram whose content
 * contains that string, then returns DSUtils.findLinksWithParticipant for it.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	public class LinkSearchProviderImpl : ILinkSearchProvider
	{
		internal LinkSearchProviderImpl()
		{
			LinkHelper.registerLinkSearchProvider( this );
		}

		public bool isApplicable( string linkMetaclass )
		{
			return true;
		}

		public EntityEnumeration findLinks( Entity root, string participantUin, bool needOutgoing, bool throughChildren, bool throughParticipants )
		{
			ICollection diagramUins;
			
			foreach ( string diagram in DesignModelAccess.Model.FindDiagramsWithString( participantUin, out diagramUins ) )
			{
				// The lookup result is discarded; only the lookup itself happens before the link
				// search.
				ModelAccess.getInstance().findElement( DSUtils.UinHelper.getUin( diagram ) );
			}
			
			return DSUtils.findLinksWithParticipant( participantUin );
		}//end findLinks
	}//end LinkSearchProviderImpl
}//end namespace DesignPerformers
