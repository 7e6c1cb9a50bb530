/*
 * A reference collection that is also a container and an element. It enumerates sub-values,
 * references and property references by id, and keeps a qualified flag and a second
 * ReferenceCollection set through setQualComplRefCol.
 */
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public partial interface ReferenceCollection : Container, Element
    {
        //ReferenceCollectionProxy + Adapters
        IIdEnumerator getSubValues();

        IIdEnumerator getPropertyReferenceIds();

        IIdEnumerator getReferenceIds();

		bool isQualified();

		void setQualified(bool bQualified);

		ReferenceCollection getQualComplRefCol();

		void setQualComplRefCol(ReferenceCollection ColRef);
	}
}
