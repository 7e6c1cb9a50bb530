using System.Collections;
using EnvDTE;
using VSLangProj;
using Elrevia.SCI;

/// <summary>
/// Expression whose operands are collected from a binary node
/// </summary>
/// <version>18.09.2002, 15:49:34</version>
internal class CompositeOperandExpression : ExpressionBase, SciExpression
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="sciFile">SciFile where expression resides</param>
    /// <param name="scope">Scope in which it resides</param>
    /// <param name="node">AST looked over by this SciEntity</param>
    /// <param name="owner">Owner of this expression</param>
    /// <param name="bodyBlock">block we work with</param>
    public CompositeOperandExpression(SciFile sciFile,
        SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base( sciFile, scope, node, owner, bodyBlock )
    {
    }

    protected override System.Collections.IEnumerable GetOperands
    {
	    get 
	    {
            // Only a BinaryNode is expected. If Diagnostics.Fail returns, the as-cast below hands
            // null to the collector.
            if( ! ( this.node is BinaryNode ) )
	        {
	            Diagnostics.Fail( "invalid node kind" );
	        }
	        ArrayList arguments = new ArrayList();
            
            // The collector fills the list through the ref argument, so its contents and order
            // come from OperandCollector.
            OperandCollector.CollectOperands( this.node as BinaryNode,
                ref arguments,
                this.sciFile,
                this.AsObject( ).ContainingScope,
                this,
                this.GetBodyBlock()
                );
		    return arguments;
        }
    }
}
