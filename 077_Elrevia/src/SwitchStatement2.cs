#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using com.elrevia.dx.text;
#endif
using Elrevia.SCI;
#if SCI_OTHER_VERSION_NAMES
using Elrevia.JSCI;
using com.tormera.openapi.rwi;
using com.tormera.openapi.rwi.query;
using com.tormera.openapi.rwi.impl.query;
#endif

/// <summary>
/// Switch statement in the code model. The selector is its only own expression, and it is offered
/// through both the .NET-style and the Java-style interfaces.
/// </summary>
internal class SwitchStatement2 : StatementBase2/*<SwitchStatement>*/, SciSwitchStatement, com.tormera.openapi.sci.SciSwitchStatement
{
public SwitchStatement2( SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock ) : base( sciFile, node, owner, bodyBlock ) {}


#region Overrides from STSJStatement
protected override SyntaxNode getBlockNode()
{
	return node;
}
#endregion Overrides from STSJStatement

#region Overrides from STJObject
internal override SciObject ObjectAtPosition( int offset )
{
	ExpressionBase/*<SwitchElement>*/ element = AsSwitchStatement().Expression as ExpressionBase;

	SciObject found = null;
	// The selector is searched only when the offset lies inside it. Any other offset, or a miss
	// inside the selector, falls back to the base lookup.
	if( StatementBase.ContainsOffset( element, offset ) )
		found = element.ObjectAtPosition( offset );

	if( found == null )
		return base.ObjectAtPosition( offset );
	return found;
}
#endregion Overrides from STJObject

#region Overrides from STJStatement
SciStatementKind SciStatement.Kind { get { return SciStatementKind.Switch; } }
void SciStatement.VisitReferences( SciReferenceVisitor visitor )
{
	// The selector's references are visited before those the base walks, so visitors see the
	// selector first.
	ReferenceWalker.Walk( AsSwitchStatement().Expression, visitor, null );
	base.VisitReferences( visitor );
}
void SciStatement.VisitReferences( SciReferenceVisitor visitor, SciElement referencedElement )
{
	ReferenceWalker.Walk( AsSwitchStatement().Expression, visitor, referencedElement );
	this.VisitReferences( visitor, referencedElement );
}
void SciStatement.VisitExpressions( SciExpressionVisitor visitor )
{
	visitor( AsSwitchStatement().Expression );
	base.VisitExpressions( visitor );
}
void SciStatement.VisitExpressions( SciExpressionVisitor visitor, int expressionKind )
{
	SciExpression expression = AsSwitchStatement().Expression;
	// Kinds are compared as ints because the caller passes the kind as a plain int.
	if( (int) expression.Kind == expressionKind )
		visitor( expression );
	this.VisitExpressions( visitor, expressionKind );
}
#endregion Overrides from STJStatement


#region Switch methods
SciExpression SciSwitchStatement.Expression { get
{
	// Built from the Selector of the underlying syntax node, with this statement as owner and its
	// body block as context.
	return ExpressionFactory.CreateExpression( sciFile, scope, ( node as SwitchStatement ).Selector, this, null, this.BodyBlock() );
} }
#endregion Switch methods

/// <summary>
/// Explicit interface members cannot be reached through this directly, so callers go through this
/// cast.
/// </summary>
SciSwitchStatement AsSwitchStatement()
{
	return this;
}
com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciSwitchStatement.getExpression()
{
    return (com.tormera.openapi.sci.SciExpression)this.AsSwitchStatement().Expression;
}
}
