using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Metainfo;



namespace Elrevia.Together.OpenAPI3.Model.Extension.Update
{
	/// <summary>
	/// Lets an extension decide where a node's reference sits in a reference collection and which
	/// references hang under it in the model view tree.
	/// </summary>
	public interface INodeReferenceUpdater
	{
	    /**
	     *   if the parent reference doesn't exist then the draftParent template
	     *   will be used for the creation
	     *   
	     *   the updater may also need to resolve additional references
	     *   
	     *   paramters contain references that may be draft references!!
         */
        void resolveParentReference( Entity origin,
                                     ReferenceCollection refColl,
                                     ref Reference draftParent,
                                     Reference template );
                                     
        /**
         *   retnuces if the stored parent reference is vaild an may replaces it
         *   with a valid one
         *   
         *   parentRef and template can be have the state draft!!
         */
        bool isValidParentReference( Entity origin,
                                     ReferenceCollection refColl,
                                     Reference parentRef,
                                     Reference template );


        ///////////////////////////////////////////////////////////////
        //             methods related to tree structure             //
        ///////////////////////////////////////////////////////////////


        /**
         *  may only provide a superset of the internally expected model view tree structure
         */
        EntityEnumeration getChildReferenceEntities( Reference reference,
                                                     ReferenceCollection refColl );
        
        
        /**
         *  if it returns null then the parent relationship is assumed to be the internal model structure
         */
        Entity getParentReferenceEntity( Entity origin,
                                         ReferenceCollection refColl );
	}    
}
