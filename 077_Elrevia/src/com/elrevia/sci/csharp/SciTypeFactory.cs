namespace com.elrevia.sci.csharp
{
	/// <summary>
	/// Makes the types that the C# resolver gives expressions and variables: from the element a
	/// reference names, from another type, void, and arrays of these. DefaultSciTypeFactory (077)
	/// implements it over 077's type classes; SciTypeFactoryHolder hands out the one instance.
	/// </summary>
	public interface SciTypeFactory
	{
		com.tormera.openapi.sci.SciType newExpressionType(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, com.tormera.openapi.sci.SciElement referencedElement);
		com.tormera.openapi.sci.SciType newExpressionType(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, com.tormera.openapi.sci.SciType t);
		com.tormera.openapi.sci.SciType newVariableType(com.tormera.openapi.sci.SciVariable variable, com.tormera.openapi.sci.SciElement referencedElement);
		com.tormera.openapi.sci.SciType newVoidType(com.tormera.openapi.sci.SciScope containingScope);
		com.tormera.openapi.sci.SciType newExpressionTypeArray(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, com.tormera.openapi.sci.SciType baseElementType, string nonArrayTypeReferenceText, string dimensions);
		com.tormera.openapi.sci.SciType newExpressionTypeArray(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciType arraySciType);
		com.tormera.openapi.sci.SciType newVariableTypeArray(com.tormera.openapi.sci.SciVariable variable, com.tormera.openapi.sci.SciType baseElementType, string nonArrayTypeReferenceText, string dimensions);
		com.tormera.openapi.sci.SciType newVariableTypeArray(com.tormera.openapi.sci.SciVariable variable, com.tormera.openapi.sci.SciType arraySciType);
	}
}
