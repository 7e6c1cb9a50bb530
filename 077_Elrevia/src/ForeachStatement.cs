/*
 * Wraps a foreach syntax node as a code-model statement that also acts as a scope and container,
 * building its loop variable, collection expression and body as fresh model objects on every
 * property read. Position lookup, reference walks and expression walks all reach those parts
 * through the native interface properties. The second interface family (com.tormera…) adapts calls
 * by casting arguments and results and by wrapping foreign visitors in proxies before forwarding
 * to the native members. Many members call Diagnostics.Throw and then return a default value. The
 * nested ForeachParameter models the loop variable and resolves its type lazily from the
 * declaration text.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.VS;

/// <summary>
/// The for-each statement implementation
/// </summary>
internal class ForeachStatement: StatementBase, SciForeachStatement, SciStatement, SciScope, SciContainer, SciObject, com.tormera.openapi.sci.SciForeachStatement, com.tormera.openapi.sci.SciStatement, com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer, com.tormera.openapi.sci.SciObject
{
    /// <summary>
    /// All arguments go to StatementBase; bodyBlock is the block later read through BodyBlock() and
    /// handed to every child object this statement creates.
    /// </summary>
    public ForeachStatement(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock) 
    :		
    base(sciFile, node, owner, bodyBlock) 
    {}

    /// <summary>
    /// Finds the deepest model object covering a source offset, checking the loop variable, then
    /// the collection expression, then the body, and returning the statement itself when none of
    /// them covers the offset.
    /// </summary>
    internal override SciObject ObjectAtPosition(int offset)
    {
        // Each read of Parameter builds a new ForeachParameter, so the object returned here is not
        // the same instance a later read would give.
        SciParameter p = OwnerAsForeach.Parameter;
        if (StatementBase.ContainsOffset(p, offset))
            return p;
        ExpressionBase e = OwnerAsForeach.Expression as ExpressionBase;
        // For an offset inside the collection of "foreach (var x in items)", the search descends
        // into the expression, which picks its own innermost object; the loop variable is returned
        // as a whole without descending.
        if (StatementBase.ContainsOffset(e, offset))
            return e.ObjectAtPosition(offset);

        // The "as" cast yields null when the body is not a StatementBase, and the null check then
        // skips the body and falls through to returning this.
        StatementBase bs = OwnerAsForeach.BodyStatement as StatementBase;
        if (bs != null && StatementBase.ContainsOffset(bs, offset))
            return bs.ObjectAtPosition(offset);
    
        return this;
    }

    SciStatementKind SciStatement.Kind
    {
        get 
        {
            return SciStatementKind.SCI_FOREACH_STATEMENT;
        }
    }

    SciStatement SciForeachStatement.BodyStatement
    {
        get
        {
        	SciStatement bodyStatement = null;
        	// Node is read as a BlockStatement whose FirstStatement is the loop body; a braced
        	// body is wrapped in StatementBase2 directly, any other statement goes through the
        	// general factory.
        	if ((Node as BlockStatement).FirstStatement is BlockStatement) 
        	{
        		bodyStatement = new StatementBase2(SciFile, (Node as BlockStatement).FirstStatement, this, BodyBlock());
        	}
        	else 
        	{
		        // The factory receives the scope of the owning object, not this statement,
		        // together with this statement as owner and the shared body block.
		        bodyStatement = LanguageConstants.CreateStatement(SciFile, GetScopeOf(OwnerObject), (Node as BlockStatement).FirstStatement, (SciObject)this, BodyBlock()); 
        	}
            // A new wrapper is created on every read, so callers should not rely on reference
            // equality between two reads.
            return bodyStatement;
        }
    }

    /// <summary>
    /// C#'s foreach declares its parameter (Parameter); it names no variable by an expression.
    /// </summary>
    SciExpression SciForeachStatement.ParameterExpression
    {
        get { return null; }
    }

    SciExpression SciForeachStatement.Expression
    {
        get 
        { 
            // The collection child of the foreach node becomes an expression whose scope and owner
            // are both this statement, carrying the same body block as the other children.
            return ExpressionFactory.CreateExpression(SciFile, (SciScope)this, (Node as ForEachStatement).Collection, (SciObject)this, null, BodyBlock());
        }
    }

    SciParameter SciForeachStatement.Parameter
    {
        get 
        {
            // The iterator child of the foreach node supplies the declaration that
            // ForeachParameter reads its name and type text from.
            return new ForeachParameter(SciFile, (Node as ForEachStatement).Iterator, this, BodyBlock());
        }
    }

    System.Collections.IEnumerable SciScope.DeclaredElements
    {
        get
        {
            // The scope declares exactly one element, the loop variable; locals declared inside
            // the body are not listed here.
            ArrayList list = new ArrayList();
            list.Add(OwnerAsForeach.Parameter);

            return list;
        }
    }

    object SciStatement.Accept(SciStatementVisitor visitor) 
    {
        // The visitor is not called for this statement itself; it goes straight to the body, and
        // whatever the body returns is dropped in favour of null.
        OwnerAsForeach.BodyStatement.Accept(visitor);
        return null;
    }

    /// <summary>
    /// References are visited in source order: loop variable, collection expression, body.
    /// </summary>
    public override void VisitReferences(SciReferenceVisitor visitor)
    {
    	((SciElement)OwnerAsForeach.Parameter).VisitReferences(visitor);
    	// The expression is rebuilt from the syntax node at this read, as are the parameter and
    	// body on the neighbouring lines.
    	OwnerAsForeach.Expression.VisitReferences(visitor);
    	ExpressionAcceptor.VisitReferences(OwnerAsForeach.BodyStatement, visitor);
    }

    public override void VisitExpressions(SciExpressionVisitor visitor)
    {
        // Only the collection and the body are walked; the loop variable holds no expression to
        // visit.
        ExpressionAcceptor.VisitExpressions(OwnerAsForeach.Expression, visitor); 
        ExpressionAcceptor.VisitExpressions(OwnerAsForeach.BodyStatement, visitor);
    }

    bool SciScope.IsDeleted 
    { 
        get
        {
            // Diagnostics.Throw is called before any value is returned; false is what callers get
            // if that call returns.
            Diagnostics.Throw();
            return false;
        }
    }
    void SciScope.VisitReferences(SciReferenceVisitor visitor) 
    {
        // The scope view's visit methods forward to the statement view from AsStatement(), so
        // scope and statement walks share one implementation.
        AsStatement().VisitReferences(visitor);
    }
    void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) 
    {
        AsStatement().VisitReferences(visitor, referencedElement);
    }
    void SciScope.VisitExpressions(SciExpressionVisitor visitor) 
    {
        AsStatement().VisitExpressions(visitor);
    }
    void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) 
    {
        AsStatement().VisitExpressions(visitor, expressionKind);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor) 
    {
        // A plain statement walk is the same as Accept, which starts at the body.
        AsStatement().Accept(visitor);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) 
    {
        // The kind filter is applied by StatementKindVisitor starting from this statement.
        StatementKindVisitor.Visit((SciStatement)this, visitor, statementKind);
    }

    System.Collections.IEnumerable SciContainer.Objects {
      get {
        // Diagnostics.Throw runs first; an empty enumerable is the fallback result.
        Diagnostics.Throw();
        return new EmptyEnumerable();
      }
    }

    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
      // Paste and CanPaste both call Diagnostics.Throw, then return null and false respectively.
      Diagnostics.Throw();
      return null;
    }

    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
      Diagnostics.Throw();
      return false;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    private SciForeachStatement/*!*/ OwnerAsForeach {
      get {
        return this;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    private SciScope/*!*/ OwnerAsScope {
      get {
        return this;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    private SciContainer/*!*/ OwnerAsContainer {
      get {
        return this;
      }
    }


    com.tormera.openapi.sci.SciStatement com.tormera.openapi.sci.SciForeachStatement.getBodyStatement() {
      // The native result is cast to the foreign interface; the cast throws InvalidCastException
      // if the returned object does not implement it.
      return (com.tormera.openapi.sci.SciStatement)this.OwnerAsForeach.BodyStatement;
    }

    com.tormera.openapi.sci.SciParameter com.tormera.openapi.sci.SciForeachStatement.getParameter() {
      return (com.tormera.openapi.sci.SciParameter)this.OwnerAsForeach.Parameter;
    }

    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciForeachStatement.getExpression() {
      return (com.tormera.openapi.sci.SciExpression)this.OwnerAsForeach.Expression;
    }

    bool com.tormera.openapi.sci.SciScope.isDeleted() {
      return this.OwnerAsScope.IsDeleted;
    }

    com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements() {
      // The native enumerable is wrapped in an adapter so foreign callers get their own
      // enumeration type.
      return new Elrevia.SCI.VS.SciElementEnumerationAdapter(this.OwnerAsScope.DeclaredElements);
    }

    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement) {
      // The foreign visitor is wrapped in a proxy whose ReferenceVisitor is passed to the native
      // walk, and the referenced element is cast to the native SciElement.
      Elrevia.SCI.VS.ReferenceVisitorProxy v = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
      this.OwnerAsScope.VisitReferences(v.ReferenceVisitor, (SciElement)referencedElement);
    }

    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) {
      Elrevia.SCI.VS.ReferenceVisitorProxy v = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
      this.OwnerAsScope.VisitReferences(v.ReferenceVisitor);
    }

    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind) {
    }

    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor) {
    }

    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind) {
    }

    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor) {
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before) {
      // Arguments are cast to the native SciObject and the call lands on the native Paste, which
      // calls Diagnostics.Throw.
      return (com.tormera.openapi.sci.SciObject)this.OwnerAsContainer.Paste((SciObject)@object, (SciObject)anchor, before);
    }

    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before) {
      return this.OwnerAsContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
    }

    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects() {
      return new Elrevia.SCI.VS.SciObjectEnumerationAdapter(this.OwnerAsContainer.Objects);
    }


  /// <summary>
  /// Models the foreach loop variable as a parameter of the statement; the constructor casts owner
  /// to SciScope for the base class, so the owner must implement SciScope, as ForeachStatement
  /// does.
  /// </summary>
  private class ForeachParameter: NamedElementBase, SciParameter, SciVariable, SciElement, SciObject, IBodyBlockHolder, com.tormera.openapi.sci.SciParameter, com.tormera.openapi.sci.SciVariable, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject {
    SciObject owner;
    /// <summary>
    /// Null until the first read of Type, then holds the resolved type for the life of this
    /// instance.
    /// </summary>
    SciType type_;
    /// <summary>
    /// Exposed through IBodyBlockHolder so lookups from this variable use the same block as its
    /// owning statement.
    /// </summary>
    CodeBlock bodyBlock;

    public ForeachParameter(SciFile sciFile, SyntaxNode local, SciObject owner, CodeBlock bodyBlock)
    :    
    base(sciFile, (SciScope)owner, local)
    {
        this.owner = owner;
        this.bodyBlock = bodyBlock;
    }

    CodeBlock IBodyBlockHolder.BodyBlock
    {
      get {
        return bodyBlock;
      }
    }

    SciObject SciParameter.Owner
    {
        get 
        {
            return owner;
        }
    }

    string GetTypeText()
    {
        // Node is read as a VariableDeclaration and the source text of its declared type is taken
        // from the file.
        return NamedElementBase.GetText(SciFile, (Node as VariableDeclaration).FieldType);
    }

    SciType SciVariable.Type
    {
        get 
        {
            // For "foreach (string s in names)" the text "string" is resolved once and cached; if
            // resolution yields null, the next read tries again.
            if (type_ == null) {
	            // The text is passed both as a delegate and as an already computed string, so the
	            // resolver can re-read it when it needs to.
	            type_ = StatementBase.ResolveType(new ReferenceTextProvider(GetTypeText), GetTypeText(), this);
            }
            return type_; 
        }
        set
        { 
            // The loop variable's type cannot be set: the setter calls Diagnostics.Throw.
            Diagnostics.Throw();
        }
    }

    bool SciVariable.CanSetType(SciType type)
    {
            Diagnostics.Throw();
            return false;
    }

    SciExpression SciVariable.InitialValue
    {
        get 
        { 
	        // A foreach variable has no initializer in its declaration, and both accessors call
	        // Diagnostics.Throw.
	        Diagnostics.Throw();
	        return null;
        }
        set 
        { 
	        Diagnostics.Throw();
		}
    }

    bool SciVariable.CanSetInitialValue(SciExpression expression)
    {
	        Diagnostics.Throw();
	        return false; 
    }


    string SciElement.QualifiedName
    {
        get
        {
            Diagnostics.Throw();
            return "";
        }
    }
    SciElementKind SciElement.Kind
    {
        get
        {
            // The kind reported is the general variable kind, not a parameter kind.
            return SciElementKind.SCI_VARIABLE;
        }
    }
    string SciElement.Name
    {
        get
        {
            // The name is the text of the identifier in the declaration node; renaming is not
            // supported and the setter calls Diagnostics.Throw.
            return ((Node as DeclarationNode).Name as IdentifierNode).Text;
        }
        set
        {
            Diagnostics.Throw();
        }
    }
    SciTagList SciElement.TagList
    {
        get
        {
            Diagnostics.Throw();
            return null;
        }
    }
    SciProperties SciElement.SciProperties
    {
        get
        {
            Diagnostics.Throw();
            return null;
        }
    }
    string SciElement.DeclarationText
    {
        get
        {
            Diagnostics.Throw();
            return null;
        }
    }
    bool SciElement.Deleted
    {
        get
        {
            Diagnostics.Throw();
            return false;
        }
    }
    long SciElement.TimeStamp
    {
        get
        {
            Diagnostics.Throw();
            return 0;
        }
    }
    void SciElement.VisitReferences(SciReferenceVisitor visitor)
    {
        // All three reference walks on this element call Diagnostics.Throw.
        Diagnostics.Throw();
    }
    void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
        Diagnostics.Throw();
    }
    void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
    {
        Diagnostics.Throw();
    }
    bool SciElement.CanSetName(string name)
    {
        Diagnostics.Throw();
        return false;
    }
    bool SciElement.CanMoveTo(SciContainer targetContainer, 
                             SciObject anchor, bool before)
    {
        // The loop variable is tied to its statement, so moving is refused: CanMoveTo gives false
        // and MoveTo gives null.
        return false;
    }
    SciElement SciElement.MoveTo(SciContainer targetContainer, 
                                SciObject anchor, bool before)
    {
        return null;
    }


    [global::System.Runtime.CompilerServices.SpecialName]
    private SciElement/*!*/ OwnerAsElement {
      get {
        return this;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    private SciParameter/*!*/ OwnerAsParameter {
      get {
        return this;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    private SciVariable/*!*/ OwnerAsVariable {
      get {
        return this;
      }
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciParameter.getOwner() {
      // The owner is the ForeachStatement passed at construction, cast to the foreign interface.
      return (com.tormera.openapi.sci.SciObject)this.OwnerAsParameter.Owner;
    }

    bool com.tormera.openapi.sci.SciElement.isDeleted() {
      return this.OwnerAsElement.Deleted;
    }

    void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value) {
      // The int property code is cast to the native SciProperty enum and used to index the native
      // property set.
      this.OwnerAsElement.SciProperties[(SciProperty)property] = value;
    }

    string com.tormera.openapi.sci.SciElement.getName() {
      return this.OwnerAsElement.Name;
    }

    long com.tormera.openapi.sci.SciElement.getTimeStamp() {
      return this.OwnerAsElement.TimeStamp;
    }

    bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property) {
      return this.OwnerAsElement.SciProperties.Writable((SciProperty)property);
    }

    bool com.tormera.openapi.sci.SciElement.hasProperty(int property) {
      // hasProperty is the only property query that checks for a null property set, giving false
      // in that case.
      return this.OwnerAsElement.SciProperties != null && this.OwnerAsElement.SciProperties[(SciProperty)property];
    }

    void com.tormera.openapi.sci.SciElement.setName(string name) {
      this.OwnerAsElement.Name = name;
    }

    bool com.tormera.openapi.sci.SciElement.canSetName(string name) {
      return this.OwnerAsElement.CanSetName(name);
    }

    bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property) {
      return this.OwnerAsElement.SciProperties.Readable((SciProperty)property);
    }

    int com.tormera.openapi.sci.SciElement.getKind() {
      // The native kind enum is returned as its integer value for the foreign interface.
      return (int)this.OwnerAsElement.Kind;
    }

    com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList() {
      return (com.tormera.openapi.sci.SciTagList)this.OwnerAsElement.TagList;
    }

    string com.tormera.openapi.sci.SciElement.getQualifiedName() {
      return this.OwnerAsElement.QualifiedName;
    }

    string com.tormera.openapi.sci.SciElement.getDeclarationText() {
      return this.OwnerAsElement.DeclarationText;
    }

    bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value) {
      return this.OwnerAsElement.SciProperties.CanSet((SciProperty)property, value);
    }

    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
      // Each foreign visit wraps the visitor in a proxy and forwards to the matching native
      // overload.
      Elrevia.SCI.VS.ReferenceVisitorProxy v = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
      this.OwnerAsElement.VisitReferences(v.ReferenceVisitor, (bool)inDeclarationsOnly);
    }

    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement) {
      Elrevia.SCI.VS.ReferenceVisitorProxy v = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
      this.OwnerAsElement.VisitReferences(v.ReferenceVisitor, (SciElement)referencedElement);
    }

    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) {
      Elrevia.SCI.VS.ReferenceVisitorProxy v = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
      this.OwnerAsElement.VisitReferences(v.ReferenceVisitor);
    }

    int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly) {
      // No modifiers are reported, renaming is refused and element visitors are not dispatched.
      return null;
    }

    bool com.tormera.openapi.sci.SciElement.canChangeName() {
      return false;
    }

    object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor) {
      return null;
    }

    com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType() {
      // The cached native type from Type is cast to the foreign SciType.
      return (com.tormera.openapi.sci.SciType)this.OwnerAsVariable.Type;
    }

    void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type) {
      // The foreign setter forwards to the native Type setter, which calls Diagnostics.Throw.
      this.OwnerAsVariable.Type = (SciType)type;
    }

    bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type) {
      return this.OwnerAsVariable.CanSetType((SciType)type);
    }

    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue() {
      return (com.tormera.openapi.sci.SciExpression)this.OwnerAsVariable.InitialValue;
    }

    void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr) {
      this.OwnerAsVariable.InitialValue = (SciExpression)expr;
    }

    bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr) {
      return this.OwnerAsVariable.CanSetInitialValue((SciExpression)expr);
    }

  }
}
#pragma warning restore 1591
