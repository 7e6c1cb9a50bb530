/*
 * Builds local type objects (ReferencedType, ArrayType, VoidSciType) for callers of the
 * com.elrevia.sci.csharp.SciTypeFactory interface. A one-shot context is shared between calls:
 * SetPendingContext stores a ReferenceTextProvider, and the next element-based newExpressionType
 * or newVariableType passes it to the new ReferencedType and then clears it. A caller that wants a
 * context must set it right before the matching create call. The other create methods neither read
 * nor clear it. If an argument does not implement the Elrevia.SCI interface it is cast to, the
 * cast throws InvalidCastException.
 */
using Elrevia.SCI;
/// <summary>
/// Adapts the tormera factory interface to local type objects, casting each argument to the
/// matching Elrevia.SCI interface.
/// </summary>
internal class DefaultSciTypeFactory : com.elrevia.sci.csharp.SciTypeFactory {
    /// <summary>
    /// Context for the next element-based ReferencedType; null when none is pending.
    /// </summary>
    private ReferenceTextProvider pendingContext;
    public DefaultSciTypeFactory() : base() {
    }
    //-------------------------------------------------------------------------
    public void SetPendingContext(ReferenceTextProvider context) {
        // Replaces any earlier context that was not consumed, so only the latest call counts.
        pendingContext = context;
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newExpressionType(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, com.tormera.openapi.sci.SciElement referencedElement) {
        // The context set just before this call goes into the new type.
        com.tormera.openapi.sci.SciType result = new ReferencedType((SciExpression)expression, (SciScope)scope, (SciElement)referencedElement, pendingContext);
        // Clearing makes the context apply to exactly one type; a later call without
        // SetPendingContext passes null.
        pendingContext = null;
        return result;
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newExpressionType(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, com.tormera.openapi.sci.SciType t) {
        // This overload takes an already resolved type and leaves pendingContext untouched, so a
        // pending context waits for the next element-based call.
        com.tormera.openapi.sci.SciType result = new ReferencedType((SciObject)(SciExpression)expression, (SciScope)scope, (SciType)t);
        return result;
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newVariableType(com.tormera.openapi.sci.SciVariable variable, com.tormera.openapi.sci.SciElement referencedElement) {
        // Variable types use the same one-shot context rule as element-based expression types.
        com.tormera.openapi.sci.SciType result = new ReferencedType((SciVariable)variable, (SciElement)referencedElement, pendingContext);
        pendingContext = null;
        return result;
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newVoidType(com.tormera.openapi.sci.SciScope containingScope) {
        // A void type needs only its scope; no context or element is involved.
        com.tormera.openapi.sci.SciType result = new VoidSciType((SciScope)containingScope);
        return result;
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newExpressionTypeArray(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, com.tormera.openapi.sci.SciType baseElementType, string nonArrayTypeReferenceText, string dimensions) {
        // The non-array reference text and dimensions strings pass through unchanged, together
        // with the base element type.
        return new ArrayType((SciExpression)expression, (SciType)baseElementType, nonArrayTypeReferenceText, dimensions);
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newExpressionTypeArray(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciType arraySciType) {
        // Wraps a type that is already an array instead of building one from a base type and
        // dimensions.
        return new ArrayType((SciExpression)expression, (SciType)arraySciType);
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newVariableTypeArray(com.tormera.openapi.sci.SciVariable variable, com.tormera.openapi.sci.SciType baseElementType, string nonArrayTypeReferenceText, string dimensions) {
        return new ArrayType((SciVariable)variable, (SciType)baseElementType, nonArrayTypeReferenceText, dimensions);
    }
    //-------------------------------------------------------------------------
    com.tormera.openapi.sci.SciType com.elrevia.sci.csharp.SciTypeFactory.newVariableTypeArray(com.tormera.openapi.sci.SciVariable variable, com.tormera.openapi.sci.SciType arraySciType) {
        return new ArrayType((SciVariable)variable, (SciType)arraySciType);
    }
}
