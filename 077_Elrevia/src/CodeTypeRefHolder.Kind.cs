using Elrevia.SCI;
using EnvDTE;

// The SciType members of 076 that CodeTypeRefHolder, written against another version of the API,
// did not hold; read from the held CodeTypeRef.
internal partial class CodeTypeRefHolder
{
    string SciType.CanonicalText
    {
        get { return AsType().GetCanonicalText(); }
    }

    SciTypeKind SciType.Kind
    {
        get
        {
            CodeTypeRef typeRef = GetCodeTypeRef();
            if( AsType().isNull() )
                return SciTypeKind.Null;
            if( AsType().isVoid() )
                return SciTypeKind.Void;
            if( typeRef == null )
                return SciTypeKind.Normal;
            switch( typeRef.TypeKind )
            {
                case vsCMTypeRef.vsCMTypeRefArray:
                    return SciTypeKind.Array;
                case vsCMTypeRef.vsCMTypeRefPointer:
                    return SciTypeKind.Pointer;
                case vsCMTypeRef.vsCMTypeRefCodeType:
                case vsCMTypeRef.vsCMTypeRefObject:
                case vsCMTypeRef.vsCMTypeRefString:
                case vsCMTypeRef.vsCMTypeRefVariant:
                case vsCMTypeRef.vsCMTypeRefOther:
                    return SciTypeKind.Normal;
                default:
                    return SciTypeKind.Primitive;
            }
        }
    }

    /// <summary>
    /// An array's base type is its element type; other types have none.
    /// </summary>
    SciType SciType.BaseType
    {
        get
        {
            CodeTypeRef typeRef = GetCodeTypeRef();
            if( typeRef == null || typeRef.TypeKind != vsCMTypeRef.vsCMTypeRefArray )
                return null;
            return new CodeTypeRefHolder( GetElementSite(), typeRef.ElementType, owner, null, null, null );
        }
    }

    int SciType.ArrayRank
    {
        get
        {
            CodeTypeRef typeRef = GetCodeTypeRef();
            return typeRef != null && typeRef.TypeKind == vsCMTypeRef.vsCMTypeRefArray ? typeRef.Rank : 0;
        }
    }
}
