/*
 * A model node that can hold child entities and reference collections; it enumerates them and
 * creates new ones from a shape type and a template.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public interface Container
    {
        /// <returns>An EntityEnumeration</returns>
        EntityEnumeration childEntities();

        /// <returns>A ReferenceCollectionEnumeration</returns>
        ReferenceCollectionEnumeration childReferenceCollections();

        /// <returns>An IdEnumeration of Ids of children</returns>
        EntityEnumeration children();

        /// <summary>
        /// Each create call has a matching bool can-create check that takes the same shape type and
        /// template arguments.
        /// </summary>
        Entity createChildEntity(String shapeType, Entity template);

        bool canCreateChildEntity(String shapeType, Entity template);

        ReferenceCollection createChildReferenceCollection(String shapeType, ReferenceCollection tmplate);

        bool canCreateChildReferenceCollection(String shapeType, ReferenceCollection tmplate);
    }
}
