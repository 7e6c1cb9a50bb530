using System;
using System.Collections;
using EnvDTE;
using VSLangProj;
using Elrevia.SCI;

/// <summary>
/// Type cast expression
/// </summary>
/// <version>08.04.2003, 15:01:34</version>
internal partial class TypeCastExpression : ExpressionBase, SciTypeCastExpression, com.tormera.openapi.sci.SciTypeCastExpression
{
    private SciTypeExpression eh = null;

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="sciFile">SciFile where expression resides</param>
    /// <param name="scope">Scope in which it resides</param>
    /// <param name="node">AST looked over by this SciEntity</param>
    /// <param name="owner">Owner of this expression</param>
    /// <param name="bodyBlock">block we work with</param>
    public TypeCastExpression( SciFile sciFile,
             SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
             : base( sciFile, scope, node, owner, bodyBlock )
    {
    }


    /// <summary>
    /// Always two entries: the target type, then the operand. Nothing is filtered here, so a null
    /// value goes into the list.
    /// </summary>
    protected override System.Collections.IEnumerable GetOperands
    {
	    get 
	    {
	        ArrayList operands = new ArrayList();
	        
            operands.Add( this.AsTypeCast().CastTo );

            operands.Add( this.AsTypeCast().CastWhat );

            return operands;
	    }
    }

	/// <summary>
	/// The cast's type (the node's left) as a type expression, built once, and its operand (the
	/// node's right), built on each read.
	/// </summary>
	SciTypeExpression SciTypeCastExpression.CastTo
	{
		get
		{
			if (eh == null)
				eh = (SciTypeExpression)ExpressionFactory.CreateTypeExpression(sciFile, scope, ((BinaryNode)node).Left, this, GetBodyBlock());
			return eh;
		}
	}

	SciExpression SciTypeCastExpression.CastWhat
	{
		get { return ExpressionFactory.CreateExpression(sciFile, scope, ((BinaryNode)node).Right, this, GetBodyBlock()); }
	}

	/// <summary>
	/// Returns this as the Elrevia.SCI interface, so CastTo and CastWhat resolve against it.
	/// </summary>
	private SciTypeCastExpression AsTypeCast()
	{
		return this;
	}


	/// <summary>
	/// Casts to the Java-style type; a value not implementing it throws InvalidCastException.
	/// </summary>
	com.tormera.openapi.sci.SciTypeExpression com.tormera.openapi.sci.SciTypeCastExpression.getCastTo()
	{
		return (com.tormera.openapi.sci.SciTypeExpression) this.AsTypeCast().CastTo;
	}

	com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciTypeCastExpression.getCastWhat()
	{
		return (com.tormera.openapi.sci.SciExpression) this.AsTypeCast().CastWhat;
	}
}
