/*
 * Turns a binary syntax node into the operand list of an expression: the node's left child and,
 * when present, its right child, each built through ExpressionFactory with this expression as
 * owner, its containing scope and its body block. The expression's own kind picks which factory
 * overload is used for each side. Children for which the factory returns null are dropped, so the
 * list holds zero, one or two entries.
 */
using System.Collections;
using EnvDTE;
using VSLangProj;
using Elrevia.SCI;

/// <summary>
/// Left Right Expression
/// </summary>
/// <version>08.04.2003, 10:51:34</version>
internal class OperandPairExpression : ExpressionBase, SciExpression
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="sciFile">SciFile where expression resides</param>
    /// <param name="scope">Scope in which it resides</param>
    /// <param name="node">AST looked over by this SciEntity</param>
    /// <param name="owner">Owner of this expression</param>
    /// <param name="bodyBlock">block we work with</param>
    public OperandPairExpression(SciFile sciFile,
        SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base( sciFile, scope, node, owner, bodyBlock )
    {
    }


    /// <summary>
    /// Builds a new list on every read and caches nothing, so each call creates fresh child
    /// expressions.
    /// </summary>
    protected override System.Collections.IEnumerable GetOperands
    {
	    get 
	    {
	        ArrayList operands = new ArrayList();
            // Any node that is not a BinaryNode gives an empty list rather than an error.
            if( this.node is BinaryNode )
            {
                BinaryNode arrayCreationExpression =  ( this.node as BinaryNode );

                SciExpression expr = null;
                // Only the NEW kind uses the five-argument overload for the left side; every other
                // kind passes an extra null argument.
                if( SciExpressionKind.NEW == this.AsExpression( ).Kind )
                {
                    expr = ExpressionFactory.CreateExpression( 
                        this.sciFile,
                        this.AsObject( ).ContainingScope,
                        arrayCreationExpression.Left,
                        this,
                        this.GetBodyBlock() );
                }
                else
                {
                    expr = ExpressionFactory.CreateExpression( 
                        this.sciFile,
                        this.AsObject( ).ContainingScope,
                        arrayCreationExpression.Left,
                        this,
                        null,
                        this.GetBodyBlock() );
                }

                if( null != expr )
                {
		            operands.Add( expr );
    		    }

                // With no right child, the result holds at most the left operand.
                if( arrayCreationExpression.Right != null ) // array initializer
                {
                    // Likewise, only ARRAY_INITIALIZER uses the five-argument overload for the
                    // right side.
                    if( SciExpressionKind.ARRAY_INITIALIZER == this.AsExpression( ).Kind )
                    {
                        expr = ExpressionFactory.CreateExpression( 
                            this.sciFile,
                            this.AsObject( ).ContainingScope,
                            arrayCreationExpression.Right,
                            this,
                            this.GetBodyBlock() );
                    }
                    else
                    {
                        expr = ExpressionFactory.CreateExpression( 
                            this.sciFile,
                            this.AsObject( ).ContainingScope,
                            arrayCreationExpression.Right,
                            this,
                            null,
                            this.GetBodyBlock() );
                    }

                    if( null != expr )
		            {
			            operands.Add( expr );
    			    }
                }
            }
		    return operands;
        }
    }
}
