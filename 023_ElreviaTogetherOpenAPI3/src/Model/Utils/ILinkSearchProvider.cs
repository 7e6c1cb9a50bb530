/*
 * Finds links around a root entity for a participant. isApplicable filters by link metaclass name,
 * and three flags pick the direction and how far the search reaches.
 */
using System;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.OpenAPI3.Model.Utils
{
	public interface ILinkSearchProvider
	{
		bool isApplicable( String linkMetaclass );
		
		EntityEnumeration findLinks( Entity root,
		                             String participantUin,
		                             bool needOutgoing,
		                             bool throughChildren,
		                             bool throughParticipants );
	}
}
