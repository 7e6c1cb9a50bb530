/*
 * Describes the differences between models. ElementDelta lists the ids of new, changed, deleted
 * and moved elements. ElementDeltaDetail records one change for an element id, with an untyped
 * detail object; its only defined kind is PropertyChanged = 0.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public interface ElementDelta
    {
        IIdEnumerator getNewElements();    // each id in an IdEnumeration
        IIdEnumerator getChangedElements();
        IIdEnumerator getDeletedElements();
        IIdEnumerator getMovedElements();
    }

    public enum ElementDeltaDetailType
    {
        PropertyChanged = 0
    };

    public interface ElementDeltaDetail
    {
        int ElementId
        {
            get;
        }

        ElementDeltaDetailType DetailType
        {
            get;
        }

        Object Detail
        {
            get;
        }
    }
}
