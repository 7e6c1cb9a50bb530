/*
 * Provides shared behaviour for statement objects. The owner, scope, body block and language are
 * fixed at construction; the class supports upward navigation to the containing code block or
 * parent statement, and has static helpers for type-name resolution, loop detection and offset
 * tests. Subclasses supply the one-argument VisitReferences and VisitExpressions, and the
 * two-argument variants wrap the caller's visitor before handing it to them. The com.tormera
 * members forward through AsStatement to the Elrevia members, so a subclass that re-declares an
 * interface member, such as Kind, has its own value returned.
 */
using System;

internal abstract class StatementBase : NamedElementBase, Elrevia.SCI.SciStatement, Elrevia.SCI.SciObject, com.tormera.openapi.sci.SciStatement, com.tormera.openapi.sci.SciObject
{
    /// <summary>
    /// The object that directly owns this statement, either a code block or another statement.
    /// ContainingBlock and ParentStatement both walk upward from it.
    /// </summary>
    protected Elrevia.SCI.SciObject OwnerObject;
    private String languageName;
    private CodeBlock bodyBlock;
    /// <summary>
    /// The base constructor receives the owner itself when it is a scope, otherwise the owner's
    /// containing scope. The owner must not be null, because GetScopeOf dereferences it.
    /// </summary>
    public StatementBase(Elrevia.SCI.SciFile sciFile, SyntaxNode node, Elrevia.SCI.SciObject owner, CodeBlock bodyBlock) : 
            base(sciFile, GetScopeOf(owner), node)
    {
        OwnerObject = owner;
        // Language() returns this constant whatever the syntax node is.
        languageName = global::LanguageConstants.CSharp;
        this.bodyBlock = bodyBlock;
    }

    internal static Elrevia.SCI.SciType ResolveType(ReferenceTextProvider textProvider, String typeName, Elrevia.SCI.SciVariable variable)
    {
        // When a text provider is given, it is stored as pending context on the shared factory
        // before resolution. The cast requires that singleton to be a DefaultSciTypeFactory.
        if (textProvider != null)
        {
            ((DefaultSciTypeFactory)SciTypeFactoryHolder.Instance()).SetPendingContext(textProvider);
        }
        // Only variables that implement IBodyBlockHolder supply a body block. Otherwise a null
        // block is passed to GetResolveContext.
        CodeBlock block = variable is IBodyBlockHolder ? ((IBodyBlockHolder)variable).BodyBlock : null;
        String name = typeName;
        // Removes every space character, so "Dictionary<string, int>" is resolved as
        // "Dictionary<string,int>". Tabs and other whitespace stay as they are.
        name = System.Text.RegularExpressions.Regex.Replace(name, " ", "");
        return (Elrevia.SCI.SciType)com.elrevia.sci.csharp.Resolver.resolveTypeName(name, (com.tormera.openapi.sci.SciVariable)variable, SciTypeFactoryHolder.Instance(), CodeBlock.GetResolveContext(block));
    }

    internal static Elrevia.SCI.SciType ResolveType(String typeName, Elrevia.SCI.SciExpression expression, Elrevia.SCI.SciScope scope)
    {
        String name = typeName;
        name = System.Text.RegularExpressions.Regex.Replace(name, " ", "");
        // The expression must be an ExpressionBase, because its body block is fetched through that
        // cast to build the resolve context.
        return (Elrevia.SCI.SciType)com.elrevia.sci.csharp.Resolver.resolveTypeName(name, (com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciScope)scope, SciTypeFactoryHolder.Instance(), CodeBlock.GetResolveContext(((ExpressionBase)expression).GetBodyBlock()));
    }

    public static Elrevia.SCI.SciScope GetScopeOf(Elrevia.SCI.SciObject obj)
    {
        // A null obj is not a scope, so the next line dereferences null and throws
        // NullReferenceException.
        if (!(obj is Elrevia.SCI.SciScope))
        {
            return obj.ContainingScope;
        }
        return (Elrevia.SCI.SciScope)obj;
    }

    public abstract void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor);

    public abstract void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor);

    [System.Runtime.CompilerServices.SpecialName]
    internal CodeBlock BodyBlock()
    {
        return bodyBlock;
    }

    // Statements >>

    Object Elrevia.SCI.SciStatement.Accept(Elrevia.SCI.SciStatementVisitor visitor)
    {
        return null;
    }

    Elrevia.SCI.SciCodeBlock Elrevia.SCI.SciStatement.ContainingBlock
    {
        get
        {
            // Walks up the owner chain. For example, a statement owned by a loop that is owned by
            // code block B returns B after one recursion. An owner that is neither a code block
            // nor a statement makes the cast throw.
            if (OwnerObject is Elrevia.SCI.SciCodeBlock)
            {
                return (Elrevia.SCI.SciCodeBlock)OwnerObject;
            }
            return ((Elrevia.SCI.SciStatement)OwnerObject).ContainingBlock;
        }
    }

    Elrevia.SCI.SciObject Elrevia.SCI.SciStatement.Owner
    {
        get
        {
            return OwnerObject;
        }
    }

    Elrevia.SCI.SciStatementKind Elrevia.SCI.SciStatement.Kind
    {
        get
        {
            // Returns the enum's default value. SimpleStatement re-declares SciStatement, so
            // interface calls on it get its own Kind instead.
            return default(Elrevia.SCI.SciStatementKind);
        }
    }

    // << Statements

    public void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
    {
        // Wraps the visitor and element in a ReferenceFilter and passes its Visit method, as a new
        // delegate, to the subclass's one-argument VisitReferences. Every reference the subclass
        // reports therefore reaches that object first.
        this.AsStatement().VisitReferences(new Elrevia.SCI.SciReferenceVisitor(new ReferenceFilter(visitor, referencedElement).Visit));
    }

    public void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor, int expressionKind)
    {
        // Uses the same pattern for expressions: the kind goes into an ExpressionVisitorAdapter,
        // and its Visit becomes the delegate passed to the one-argument VisitExpressions.
        this.AsStatement().VisitExpressions(new Elrevia.SCI.SciExpressionVisitor(new ExpressionVisitorAdapter(visitor, expressionKind).Visit));
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected Elrevia.SCI.SciStatement AsStatement()
    {
        return this;
    }

    public static bool IsLoopStatement(Elrevia.SCI.SciStatement statement)
    {
        // A null statement matches neither type test, so it returns false.
        return statement is Elrevia.SCI.SciLoopStatement || statement is Elrevia.SCI.SciForeachStatement;
    }

    public static Elrevia.SCI.SciStatement GetLoopBody(Elrevia.SCI.SciStatement statement)
    {
        // Returns null for null and non-loop statements. The two loop interfaces expose
        // BodyStatement separately, which is why there are two casts.
        if (statement == null || !IsLoopStatement(statement))
        {
            return null;
        }
        if (statement is Elrevia.SCI.SciLoopStatement)
        {
            return ((Elrevia.SCI.SciLoopStatement)statement).BodyStatement;
        }
        return ((Elrevia.SCI.SciForeachStatement)statement).BodyStatement;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public Elrevia.SCI.SciStatement ParentStatement()
    {
        // There are three cases. A code block owner is asked for the statement enclosing this one,
        // a loop owner is returned itself, and any other owner is asked for its own parent, which
        // skips that owner. For example, if the owner is an if statement inside block B, the
        // result is B.GetEnclosingStatement(ifStatement).
        if (OwnerObject is Elrevia.SCI.SciCodeBlock)
        {
            CodeBlock block = (CodeBlock)OwnerObject;
            return block.GetEnclosingStatement(this);
        }
        // The as cast yields null for an owner that is not a statement, and IsLoopStatement
        // rejects null.
        if (IsLoopStatement(OwnerObject as Elrevia.SCI.SciStatement))
        {
            return (Elrevia.SCI.SciStatement)OwnerObject;
        }
        // For these casts to succeed, the owner must be a StatementBase, and its parent must be a
        // StatementBase or null.
        StatementBase parent = (StatementBase)((StatementBase)OwnerObject).ParentStatement();
        return parent;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public String Language()
    {
        return languageName;
    }

    internal static bool ContainsOffset(Elrevia.SCI.SciObject obj, int offset)
    {
        Elrevia.SCI.SciTextPositions positions = obj.Positions;
        // Both ends are inclusive. With StartOffset 10 and EndOffset 20, offsets 10 and 20 match
        // but 21 does not.
        return (positions.StartOffset <= offset) && (positions.EndOffset >= offset);
    }

    /// <summary>
    /// The base answer is the statement itself; subclasses can override this to return a more
    /// specific object.
    /// </summary>
    internal virtual Elrevia.SCI.SciObject ObjectAtPosition(int offset)
    {
        return this;
    }

	// SciStatement members >>
	int com.tormera.openapi.sci.SciStatement.getKind()
	{
		// AsStatement makes Kind go through interface mapping, so a subclass that re-declares
		// SciStatement.Kind supplies the value, otherwise the default above is used. The result is
		// returned as an int.
		return (int)this.AsStatement().Kind;
	}

	com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciStatement.getContainingBlock()
	{
		return (com.tormera.openapi.sci.SciCodeBlock)this.AsStatement().ContainingBlock;
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciStatement.getOwner()
	{
		return (com.tormera.openapi.sci.SciObject)this.AsStatement().Owner;
	}

	Object com.tormera.openapi.sci.SciStatement.accept(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
	{
		// Never invokes the visitor; the result is always null.
		return null;
	}

	/// <summary>
	/// This member and the next have empty bodies, so com.tormera expression visitors are never
	/// called through them.
	/// </summary>
	void com.tormera.openapi.sci.SciStatement.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
	{
	}

	void com.tormera.openapi.sci.SciStatement.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
	{
	}
    
    void com.tormera.openapi.sci.SciStatement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
    {
        // The proxy adapts the com.tormera visitor into an Elrevia delegate for the subclass's
        // one-argument VisitReferences.
        Elrevia.SCI.VS.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        this.AsStatement().VisitReferences(visitorProxy.ReferenceVisitor);
    }
	void com.tormera.openapi.sci.SciStatement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
	{
		Elrevia.SCI.VS.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
		// The element is cast to the Elrevia interface, and the call continues through the
		// interface's two-argument VisitReferences.
		this.AsStatement().VisitReferences(visitorProxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
	}
    
	// << SciStatement members
}
