/*
 * Resolves and validates a link's parent and participant references within a reference collection
 * for an origin entity. Results come back through ref parameters, so the caller's variables may be
 * replaced by the updater.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.OpenAPI3.Model.Extension.Update
{
	public interface ILinkReferenceUpdater
	{
	    // modified parameters (reference) can be draft references!!
        void resolveParentAndParticipantReferences( Entity origin,
                                                    ReferenceCollection refColl,
                                                    ref Reference draftParent,
                                                    Reference template );


        // modified parameters (reference) can be draft references!!
        void resolveParticipantReferenceEntities( Entity origin,
                                                  ReferenceCollection refColl,
                                                  ref Entity source,
                                                  ref Entity destination );
        
        /// <summary>
        /// Returns a bool for the given source and destination pair, and through the ref argument
        /// may also assign a different parent reference to the caller's variable.
        /// </summary>
        bool isValidParticipantAndParentReferences( Entity origin,
                                                    ReferenceCollection refColl,
	                                                Reference sourceRef,
	                                                Reference destRef,
	                                                ref Reference parentRef );       
	}    
}
