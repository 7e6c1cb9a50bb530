using System;
using System.Collections;
using EnvDTE;
using VSLangProj;
using Elrevia.SCI;

/// <summary>
/// Single operand expression
/// </summary>
/// <version>18.09.2002, 15:49:34</version>
internal class UnaryOperandExpression :ExpressionBase, SciExpression
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="sciFile">SciFile where expression resides</param>
    /// <param name="scope">Scope in which it resides</param>
    /// <param name="node">AST looked over by this SciEntity</param>
    /// <param name="owner">Owner of this expression</param>
    /// <param name="bodyBlock">block we work with</param>
    public UnaryOperandExpression(SciFile sciFile,
        SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base( sciFile, scope, node, owner, bodyBlock )
    {
    }

    /// <summary>
    /// Assumes the node is a ParenthesizedExpression. For any other kind the as-cast gives null,
    /// and reading Inner throws NullReferenceException.
    /// </summary>
    protected override System.Collections.IEnumerable GetOperands
    {
	    get 
	    {
	        ArrayList operands = new ArrayList();
		    SciExpression expression = ExpressionFactory.CreateExpression( 
                this.sciFile,
                this.AsObject( ).ContainingScope,
                ( this.node as ParenthesizedExpression ).Inner,
                this,
                null,
                this.GetBodyBlock() );

            // A null from the factory leaves the list empty, so callers see zero or one operand.
            if( null != expression )
            {
			    operands.Add( expression );
    		}
    		return operands;
	    }
    }
}
