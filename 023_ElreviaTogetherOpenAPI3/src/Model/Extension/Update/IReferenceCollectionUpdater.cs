/*
 * Supplies the child entities of a reference collection as an entity enumeration.
 */
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.OpenAPI3.Model.Extension.Update
{
	public interface IReferenceCollectionUpdater
	{
        EntityEnumeration getChildReferenceEntities( ReferenceCollection refColl );
	}    
}
