/*
 * Turns syntax-tree nodes into expression objects that answer two parallel sets of same-named
 * interfaces: the SciExpression family and a second set with get-style methods, whose explicit
 * implementations cast and forward to the first. ExpressionBase keeps the owner, scope and body
 * block. It builds operands lazily through the overridable GetOperands and caches them, and it
 * resolves and stores its type on first request. MemberAccessExpression splits a binary node into
 * an object child (left) and a member child (right), each owned by the access itself, and takes
 * its type from the member child. TypeReferenceExpression resolves a type name once, when it is
 * constructed, and answers its type and reference queries by forwarding to that result, with fixed
 * fallbacks when nothing was resolved.
 */
using System;
using System.Collections;

using Elrevia.SCI;

/// <summary>
/// Common base for expression wrappers; subclasses usually change only GetOperands and, where
/// needed, Type.
/// </summary>
internal class ExpressionBase : NamedElementBase, SciExpression, com.tormera.openapi.sci.SciExpression
{
    /// <summary>
    /// The object this expression belongs to; Parent returns it only when it is itself an
    /// expression, and ContainingScope falls back to it.
    /// </summary>
    protected SciObject OwningObject;
    /// <summary>
    /// Kind reported when no syntax node exists; the kind-based constructor overwrites it.
    /// </summary>
    protected SciExpressionKind FixedKind = SciExpressionKind.JAVA_UNRESOLVED_EXPRESSION;
    /// <summary>
    /// Filled on the first read of Operands and then reused, so the operand objects stay the same
    /// across calls.
    /// </summary>
    protected IEnumerable OperandsCache;
    /// <summary>
    /// Passed on to child expressions and, unwrapped, to the resolver when Type is computed.
    /// </summary>
    private CodeBlock bodyBlock;
    private ArgumentNode extraPart = null;
    /// <summary>
    /// Shared type cache: the Type getters in this class and in MemberAccessExpression both read
    /// and fill it.
    /// </summary>
    protected SciType ResolvedType;

    public ExpressionBase(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base(sciFile, scope, node)
    {
        OwningObject = owner;
        this.bodyBlock = bodyBlock;
    }

    /// <summary>
    /// Builds a node-less expression, so Kind comes from the given kind, for example an expression
    /// created with no node reports exactly the kind passed here.
    /// </summary>
    public ExpressionBase(SciFile sciFile, SciScope scope, SciExpressionKind kind, SciObject owner, CodeBlock bodyBlock)
        : this(sciFile, scope, (SyntaxNode)null, owner, bodyBlock)
    {
        FixedKind = kind;
    }

    internal SyntaxNode GetNode()
    {
        return Node;
    }

    internal ArgumentNode GetExtraPart()
    {
        return extraPart;
    }

    internal void SetExtraPart(ArgumentNode value)
    {
        extraPart = value;
    }

    /// <summary>
    /// Maps a resolved element to the type of an expression that refers to it: a variable or
    /// compound member gives its declared type, a function its return type, and a class the class
    /// itself. Array types get the array wrapper, and a void return gives a plain void type in the
    /// expression's scope. A null declared type, or an element of any other category, yields null.
    /// </summary>
    internal static SciType ResolveType(SciExpression expression, SciElement element)
    {
        if (element is SciVariable)
        {
            SciType value = ((SciVariable)element).Type;
            if (value == null)
                return null;
            if (value.isArray())
                return (SciType)SciTypeFactoryHolder.Instance().newExpressionTypeArray((com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciType)value);
            else
                return (SciType)SciTypeFactoryHolder.Instance().newExpressionType((com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciScope)expression.ContainingScope, (com.tormera.openapi.sci.SciType)value);
        }
        if (element is SciFunction)
        {
            SciType value = ((SciFunction)element).ReturnType;
            if (value == null)
                return null;
            // Void is checked before array, so a void return never reaches the array or plain
            // wrappers.
            if (value.isVoid())
                return (SciType)SciTypeFactoryHolder.Instance().newVoidType((com.tormera.openapi.sci.SciScope)expression.ContainingScope);
            if (value.isArray())
                return (SciType)SciTypeFactoryHolder.Instance().newExpressionTypeArray((com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciType)value);
            else
                return (SciType)SciTypeFactoryHolder.Instance().newExpressionType((com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciScope)expression.ContainingScope, (com.tormera.openapi.sci.SciType)value);
        }
        if (element is SciClass)
            return (SciType)SciTypeFactoryHolder.Instance().newExpressionType((com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciScope)expression.ContainingScope, (com.tormera.openapi.sci.SciElement)element);
        if (element is SciCompoundMember)
        {
            SciType value = ((SciCompoundMember)element).Type;
            if (value == null)
                return null;
            if (value.isArray())
                return (SciType)SciTypeFactoryHolder.Instance().newExpressionTypeArray((com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciType)value);
            else
                return (SciType)SciTypeFactoryHolder.Instance().newExpressionType((com.tormera.openapi.sci.SciExpression)expression, (com.tormera.openapi.sci.SciScope)expression.ContainingScope, (com.tormera.openapi.sci.SciType)value);
        }
        return null;
    }

    /// <summary>
    /// Finds the innermost expression covering a text offset by recursing into the first operand
    /// whose range holds it; if no operand holds it, this expression is the answer. Each operand
    /// must be an ExpressionBase, or the cast in the foreach throws.
    /// </summary>
    internal virtual SciObject ObjectAtPosition(int offset)
    {
        foreach (ExpressionBase item in AsExpression().Operands)
        {
            if (StatementBase.ContainsOffset(item, offset))
            {
                return item.ObjectAtPosition(offset);
            }
        }
        return this;
    }

    internal CodeBlock GetBodyBlock()
    {
        return bodyBlock;
    }

    #region SciExpression Members
    /// <summary>
    /// Lazy, cached operand list; because the cache is filled from GetOperands only once, a
    /// subclass's GetOperands result, empty or not, is kept for the object's lifetime.
    /// </summary>
    IEnumerable SciExpression.Operands
    {
        get
        {
            if (OperandsCache == null)
                OperandsCache = GetOperands;
            return OperandsCache;
        }
    }

    /// <summary>
    /// Default for leaf expressions: no operands, so ObjectAtPosition, Accept and VisitReferences
    /// do nothing per operand.
    /// </summary>
    virtual protected IEnumerable GetOperands
    {
        get { return new EmptyEnumerable(); }
    }

    SciObject SciExpression.Owner
    {
        get { return OwningObject; }
    }

    SciExpression SciExpression.Parent
    {
        get
        {
            if (OwningObject is SciExpression)
                return OwningObject as SciExpression;
            else
                return null;
        }
    }

    /// <summary>
    /// A node-backed expression derives its kind from the node's kind on every call; only node-less
    /// ones use FixedKind.
    /// </summary>
    SciExpressionKind SciExpression.Kind
    {
        get
        {
            if (Node != null)
                return ExpressionFactory.ToExpressionKind(Node.Kind);
            else
                return FixedKind;
        }
    }

    /// <summary>
    /// Resolves on the first call and stores the result; a null result is not cached, so the
    /// resolver runs again on the next call.
    /// </summary>
    public SciType Type
    {
        get
        {
            if (ResolvedType != null)
                return ResolvedType;
            ResolvedType = (SciType)com.elrevia.sci.csharp.Resolver.getExpressionType(this, (com.tormera.openapi.sci.SciScope)Scope, SciTypeFactoryHolder.Instance(), CodeBlock.Unwrap(GetBodyBlock()));
            return ResolvedType;
        }
    }

    /// <summary>
    /// Hands each operand to ExpressionAcceptor in operand order and always returns null, whatever
    /// the visitor returns.
    /// </summary>
    object SciExpression.Accept(SciExpressionVisitor visitor)
    {
        foreach (SciExpression item in AsExpression().Operands)
        {
            ExpressionAcceptor.Accept(item, visitor);
        }
        return null;
    }

    /// <summary>
    /// Walks references in every operand, passing null as the walker's third argument.
    /// </summary>
    void SciExpression.VisitReferences(SciReferenceVisitor visitor)
    {
        foreach (SciExpression item in AsExpression().Operands)
        {
            ReferenceWalker.Walk(item, visitor, null);
        }
    }
    #endregion

    /// <summary>
    /// Narrows the search to one element by wrapping the visitor in a ReferenceFilter and reusing
    /// the one-argument overload, so only the filter's Visit decides what reaches the caller's
    /// visitor.
    /// </summary>
    void SciExpression.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
        AsExpression().VisitReferences(new SciReferenceVisitor(new ReferenceFilter(visitor, referencedElement).Visit));
    }

    #region SciObject Members
    /// <summary>
    /// Looks for a scope in order: the expression's own Scope, then its owner (the owner itself
    /// when it is a scope, otherwise the owner's containing scope), then the parent expression;
    /// null when none gives one.
    /// </summary>
    SciScope SciObject.ContainingScope
    {
        get
        {
            if (Scope != null)
                return Scope;
            if (OwningObject != null)
            {
                if (OwningObject is SciScope)
                    return OwningObject as SciScope;
                else
                    return OwningObject.ContainingScope;
            }
            if (AsExpression().Parent != null)
            {
                if (AsExpression().Parent is SciScope)
                    return AsExpression().Parent as SciScope;
                else
                    if (AsExpression().Parent is Statement)
                    return (AsExpression().Parent as SciStatement).ContainingScope;
            }
            return null;
        }
    }
    #endregion
    protected SciExpression AsExpression()
    {
        return (SciExpression)this;
    }

    protected SciObject AsObject()
    {
        return (SciObject)this;
    }
    #region C
    /// <summary>
    /// Bridge members for the second interface set: each one casts and forwards to the matching
    /// SciExpression member above, so behaviour lives only there.
    /// </summary>
    int com.tormera.openapi.sci.SciExpression.getKind()
    {
        return (int)AsExpression().Kind;
    }

    /// <summary>
    /// Wraps the cached operand list in an adapter instead of copying it.
    /// </summary>
    com.tormera.openapi.sci.@enum.SciExpressionEnumeration com.tormera.openapi.sci.SciExpression.operands()
    {
        return new Elrevia.SCI.VS.SciExpressionEnumerationAdapter(AsExpression().Operands);
    }

    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciExpression.getParent()
    {
        return (com.tormera.openapi.sci.SciExpression)AsExpression().Parent;
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciExpression.getOwner()
    {
        return (com.tormera.openapi.sci.SciObject)AsExpression().Owner;
    }

    com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciExpression.getType()
    {
        return (com.tormera.openapi.sci.SciType)AsExpression().Type;
    }

    object com.tormera.openapi.sci.SciExpression.accept(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
    {
        return null;
    }

    /// <summary>
    /// The proxy converts the caller's visitor into a SciReferenceVisitor delegate so the primary
    /// traversal can drive it.
    /// </summary>
    void com.tormera.openapi.sci.SciExpression.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
    {
        Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsExpression().VisitReferences(proxy.ReferenceVisitor);
    }

    void com.tormera.openapi.sci.SciExpression.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
    {
        Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsExpression().VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
    }
    #endregion
}

/// <summary>
/// Expression for a member access whose syntax node is expected to be binary: left side is the
/// object, right side is the member.
/// </summary>
internal class MemberAccessExpression : ExpressionBase, SciMemberAccessExpression, com.tormera.openapi.sci.SciMemberAccessExpression
{
    /// <summary>
    /// Stored at construction and passed only to the member child, so argument lists attach to the
    /// right-hand side.
    /// </summary>
    private ExpressionListFactory argListFactory;
    private SciExpression objectExpression;
    private SciExpression memberExpression;

    public MemberAccessExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, ExpressionListFactory getArgList, CodeBlock bodyBlock)
        : base(sciFile, scope, node, owner, bodyBlock)
    {
        argListFactory = getArgList;
    }

    /// <summary>
    /// Built on first use from the node's left child, with this access as owner so the child's
    /// Parent returns this expression. A node that is not binary returns null and caches nothing,
    /// so the check repeats on each call.
    /// </summary>
    SciExpression SciMemberAccessExpression.ObjectExpression
    {
        get
        {
            if (objectExpression == null)
            {
                if (!(Node is BinaryNode))
                {
                    Dlg.ShowMsg("invalid node type");
                    return null;
                }
                SyntaxNode param = (Node as BinaryNode).Left;
                // The child's scope comes from this object's containing scope, which resolves
                // through the ordered fallbacks in the base class.
                objectExpression = ExpressionFactory.CreateExpression(sciFile, AsObject().ContainingScope, param, this, GetBodyBlock());
            }
            return objectExpression;
        }
    }

    string SciMemberAccessExpression.AccessOperation
    {
        get
        {
            Dlg.ShowMsg();
            return null;
        }
        set
        {
            Dlg.ShowMsg();
        }
    }

    /// <summary>
    /// Built on first use from the right child, like ObjectExpression, but it also receives the
    /// argument list factory.
    /// </summary>
    SciExpression SciMemberAccessExpression.MemberExpression
    {
        get
        {
            if (memberExpression == null)
            {
                if (!(Node is BinaryNode))
                {
                    Dlg.ShowMsg("invalid node type");
                    return null;
                }
                memberExpression = ExpressionFactory.CreateExpression(sciFile, AsObject().ContainingScope, (Node as BinaryNode).Right, this, argListFactory, GetBodyBlock());
            }
            return memberExpression;
        }
    }

    /// <summary>
    /// Operands are always the object child then the member child, in that order, so
    /// ObjectAtPosition and visitors look at the left side first. A node that is not binary gives
    /// an empty list, and the base class caches it.
    /// </summary>
    override protected IEnumerable GetOperands
    {
        get
        {
            if (!(Node is BinaryNode))
            {
                Dlg.ShowMsg("invalid node type");
                return new EmptyEnumerable();
            }
            // Reads both children through their lazy getters, so listing the operands also creates
            // and caches the child expressions.
            System.Collections.ArrayList x = new System.Collections.ArrayList();
            x.Add(((SciMemberAccessExpression)this).ObjectExpression);
            x.Add(((SciMemberAccessExpression)this).MemberExpression);
            return x;
        }
    }

    /// <summary>
    /// The type of a member access is the member child's type: for a.b the result is the type of b,
    /// found when b resolves itself.
    /// </summary>
    public SciType Type
    {
        get
        {
            if (ResolvedType != null)
                return ResolvedType;
            ResolvedType = AsMemberAccess().MemberExpression.Type;
            return ResolvedType;
        }
    }

    private SciMemberAccessExpression AsMemberAccess()
    {
        return this;
    }
    #region C
    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciMemberAccessExpression.getObjectExpression()
    {
        return (com.tormera.openapi.sci.SciExpression)AsMemberAccess().ObjectExpression;
    }

    string com.tormera.openapi.sci.SciMemberAccessExpression.getAccessOperation()
    {
        return AsMemberAccess().AccessOperation;
    }

    void com.tormera.openapi.sci.SciMemberAccessExpression.setAccessOperation(string operation)
    {
        AsMemberAccess().AccessOperation = operation;
    }

    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciMemberAccessExpression.getMemberExpression()
    {
        return (com.tormera.openapi.sci.SciExpression)AsMemberAccess().MemberExpression;
    }
    #endregion
}

/// <summary>
/// Expression naming a type; it also acts as the type and reference itself by forwarding to the
/// type it resolves.
/// </summary>
internal class TypeReferenceExpression : NamedExpressionBase, SciTypeExpression, com.tormera.openapi.sci.SciTypeExpression
{
    private string referencedTypeName;
    private SciType referencedType;

    /// <summary>
    /// Resolves the name once, after the base constructor has stored scope and owner, because
    /// resolution uses this object's containing scope; later calls read only the stored result.
    /// </summary>
    public TypeReferenceExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, string referencedType, CodeBlock bodyBlock)
        : base(sciFile, scope, node, owner, bodyBlock)
    {
        referencedTypeName = referencedType;
        this.referencedType = StatementBase.ResolveType(referencedTypeName, this, AsObject().ContainingScope);
    }

    /// <summary>
    /// Always the type kind, no matter which syntax node produced the expression.
    /// </summary>
    override public SciExpressionKind Kind
    {
        get { return SciExpressionKind.JAVA_TYPE; }
    }

    public SciType Type
    {
        get { return referencedType; }
    }
    #region SciReferenceExpression Members
    /// <summary>
    /// Routed through GetCanonicalText, so an unresolved type gives an empty string here too.
    /// </summary>
    string SciType.CanonicalText
    {
        get { return ((SciType)this).GetCanonicalText(); }
    }

    /// <summary>
    /// Each type query forwards to the resolved type and falls back when it is null: default kind,
    /// no base type, rank 0, and isArray false.
    /// </summary>
    SciTypeKind SciType.Kind
    {
        get { return referencedType != null ? referencedType.Kind : default(SciTypeKind); }
    }

    SciType SciType.BaseType
    {
        get { return referencedType != null ? referencedType.BaseType : null; }
    }

    int SciType.ArrayRank
    {
        get { return referencedType != null ? referencedType.ArrayRank : 0; }
    }

    string SciType.GetCanonicalText()
    {
        if (referencedType != null)
            return referencedType.GetCanonicalText();
        return "";
    }

    bool SciType.CanSetText(string text)
    {
        Dlg.ShowMsg();
        return false;
    }

    void SciType.SetText(string text)
    {
        Dlg.ShowMsg();
    }

    /// <summary>
    /// Answers as a type name, which is never void and never the null type, whatever it resolved
    /// to.
    /// </summary>
    bool SciType.isVoid()
    {
        return false;
    }

    bool SciType.isArray()
    {
        return referencedType != null && referencedType.isArray();
    }

    bool SciType.isNull()
    {
        return false;
    }

    /// <summary>
    /// Reads the element that the resolved type refers to, which requires the resolved type to also
    /// be a SciReference; an unresolved name gives null.
    /// </summary>
    SciElement SciReference.ReferencedElement
    {
        get
        {
            if (referencedType != null)
                return ((SciReference)referencedType).ReferencedElement;
            else
                return null;
        }
        set
        {
            Dlg.ShowMsg();
        }
    }
    #endregion

    private SciReference AsReference()
    {
        return (SciReference)this;
    }

    private SciType AsType()
    {
        return (SciType)this;
    }
    #region C
    /// <summary>
    /// Bridge members for the second interface set: each one casts and forwards to the primary
    /// SciReference or SciType member, so the null fallbacks above apply to both sets.
    /// </summary>
    com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement()
    {
        return (com.tormera.openapi.sci.SciElement)AsReference().ReferencedElement;
    }

    void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element)
    {
        AsReference().ReferencedElement = (SciElement)element;
    }

    bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element)
    {
        return AsReference().CanSetReferencedElement((SciElement)element);
    }

    string com.tormera.openapi.sci.SciReference.getReferenceText()
    {
        return AsReference().ReferenceText;
    }

    void com.tormera.openapi.sci.SciReference.setReferenceText(string text)
    {
        AsReference().ReferenceText = text;
    }

    bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text)
    {
        return AsReference().CanSetReferenceText(text);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner()
    {
        return (com.tormera.openapi.sci.SciObject)AsReference().Owner;
    }

    string com.tormera.openapi.sci.SciType.getCanonicalText()
    {
        return AsType().GetCanonicalText();
    }

    void com.tormera.openapi.sci.SciType.setText(string text)
    {
        AsType().SetText(text);
    }

    bool com.tormera.openapi.sci.SciType.canSetText(string text)
    {
        return AsType().CanSetText(text);
    }

    bool com.tormera.openapi.sci.SciType.isVoid()
    {
        return AsType().isVoid();
    }

    bool com.tormera.openapi.sci.SciType.isArray()
    {
        return AsType().isArray();
    }

    bool com.tormera.openapi.sci.SciType.isNull()
    {
        return AsType().isNull();
    }
    #endregion
}
