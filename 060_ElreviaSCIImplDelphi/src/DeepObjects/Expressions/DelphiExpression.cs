/*
 * Wraps Delphi parse-tree nodes as SCI expressions: operators, type casts, argument lists and a
 * text-only placeholder. Operator and cast objects keep the raw child nodes and convert them
 * through NodeHelper.ConvertExpressionNode with DelphiExpressionFactory.Instance only when
 * operands or cast parts are read. Each such conversion gets a new ExpressionCreationContext
 * pointing back at the parent. An operator's kind is rechecked on read, so a logical operator on a
 * non-Boolean first operand reports the bitwise kind. Each class also serves the
 * com.elrevia.tg.sci interfaces by casting itself to its own SCI interface and forwarding the
 * call.
 */
using System;
using System.Collections;
using Elrevia.Studio.Delphi;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Common;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
  /// <summary>
  /// Operator expression whose operands come from one of two sources: raw child nodes, converted
  /// again on every read of GetOperands, or a prebuilt SciExpressionList passed to the second
  /// constructor. A null operandExpressions selects the node path.
  /// </summary>
  internal class DelphiExpressionOperator: DelphiExpressionBase, SciExpression
  {
    /// <summary>
    /// Set only by the second constructor; when non-null, GetOperands copies these expressions and
    /// ignores operandNodes.
    /// </summary>
    private SciExpressionList operandExpressions;
    /// <summary>
    /// No converted result is cached, so each read of the operands builds new expression objects
    /// from these nodes.
    /// </summary>
    private ArrayList operandNodes = new ArrayList();

    /// <summary>
    /// The kind is derived from the node at once. Only this constructor fills the shared
    /// logical-to-bitwise table, so the table stays empty until at least one node-based operator
    /// has been built.
    /// </summary>
    public DelphiExpressionOperator(IDelphiNode node, ExpressionCreationContext context, IDelphiNode[] operandNodes) 
    : base(node,context)
    {
      this.operandNodes.AddRange(operandNodes);      
      _kind = DeepSciHelper.SciExpressionKindFromNode(this.NodeHelper,node);
      // The table is filled only while it is empty, because Hashtable.Add throws on a key that is
      // already present.
      if (logicalToBitwiseTable.Count==0)
      {
        logicalToBitwiseTable.Add(SciExpressionKind.LogicalOr,SciExpressionKind.BitwiseOr);
        logicalToBitwiseTable.Add(SciExpressionKind.LogicalAnd,SciExpressionKind.BitwiseAnd);
        logicalToBitwiseTable.Add(SciExpressionKind.LogicalNot,SciExpressionKind.BitwiseNot);
        logicalToBitwiseTable.Add(SciExpressionKind.LogicalXor,SciExpressionKind.BitwiseXor);
      }
    }
    /// <summary>
    /// Kind, operands and type are taken as given, so the node is not consulted for them. This
    /// constructor leaves logicalToBitwiseTable untouched, and while the table is empty
    /// KindLogicalToBitwise returns every kind unchanged.
    /// </summary>
    public DelphiExpressionOperator(IDelphiNode node, ExpressionCreationContext context, SciExpressionKind kind, SciExpressionList operands, SciType type)
    : base(node,context)
    {
      this._kind = kind;
      this.operandExpressions = operands;
      this._type = type;
    }
    /// <summary>
    /// Unary or binary form with an explicit kind. A null op2 leaves a single operand node, so the
    /// operand count follows from which nodes were passed.
    /// </summary>
    public DelphiExpressionOperator(SciExpressionKind kind, IDelphiNode node,ExpressionCreationContext context, IDelphiNode op1, IDelphiNode op2)
    : base(node,context)
    {
      this.operandNodes.Add(op1);
      if (op2!=null)
        this.operandNodes.Add(op2);
      this._kind = kind;
    }

    /// <summary>
    /// Static and shared by all instances. Its keys are the four logical kinds (Or, And, Not, Xor)
    /// and its values are their bitwise counterparts.
    /// </summary>
    private static Hashtable logicalToBitwiseTable = new Hashtable();

    /// <summary>
    /// The bitwise kind is returned only when the kind is a table key and the first operand exists,
    /// has a non-null type, and IsBooleanType rejects that type. Example: LogicalAnd over two
    /// Integer operands gives BitwiseAnd. LogicalAnd over Boolean operands, with no first operand,
    /// or with an untyped first operand stays LogicalAnd.
    /// </summary>
    SciExpressionKind KindLogicalToBitwise(SciExpressionKind kindToTest)
    {
      if (!logicalToBitwiseTable.Contains(kindToTest))
        return kindToTest;
      SciExpression operand1 = ImplUtils.GetNthExpression(AsSciExpression.Operands,0);
      if (operand1==null)
        return kindToTest;
      Elrevia.SCI.SciType type1 = operand1.Type;
      if (type1==null)
        return kindToTest;
      if (DeepResolver.DelphiDeepResolver.IsBooleanType(type1))
        return kindToTest;
      SciExpressionKind result = (SciExpressionKind)logicalToBitwiseTable[kindToTest];
      return result;
    }

    /// <summary>
    /// A still-Unknown kind is first resolved from the node. The kind is then passed through
    /// KindLogicalToBitwise and written back to _kind on every read.
    /// </summary>
    SciExpressionKind Elrevia.SCI.SciExpression.Kind
    {
      get
      {
        if (_kind==SciExpressionKind.Unknown&&this.Node!=null)
          _kind = DeepSciHelper.SciExpressionKindFromNode(this.NodeHelper,this.Node);
        // Bitwise kinds are table values, not keys, so once a mapping has been stored, later reads
        // leave it as it is.
        _kind = this.KindLogicalToBitwise(_kind);
        return _kind;
      }
    }

    /// <summary>
    /// A new list is built on each call. Any exception raised while converting or enumerating is
    /// swallowed, so the caller gets only the operands gathered before the failure, possibly none.
    /// A null conversion result is added to the list unchanged.
    /// </summary>
    protected override IEnumerable GetOperands
    {
      get
      {
        ArrayList result = new ArrayList();
        try
        {
          if(this.operandExpressions == null)
          {
            foreach(IDelphiNode node in operandNodes)
            {
              // The new context names this operator as the parent, so each operand expression can
              // reach it.
              SciExpression expr = (SciExpression)NodeHelper.ConvertExpressionNode(node,DelphiExpressionFactory.Instance,new ExpressionCreationContext(this));
              result.Add(expr);
            }
          }
          else
          {
            // Copying into a fresh list means a caller changing the returned list cannot alter
            // operandExpressions.
            foreach(SciExpression expr in this.operandExpressions.Expressions)
              result.Add(expr);
          }
        }
        catch 
        {
        }
        return result;
      }
    }
  }

  // cast=dest_typ(source_expr)
  internal class DelphiExpressionTypeCast: DelphiExpressionBase, SciTypeCastExpression, com.elrevia.tg.sci.SciTypeCastExpression
  {
    /// <summary>
    /// Both cached results start null, and null also means "not yet converted". A conversion that
    /// yields null is therefore retried on the next read.
    /// </summary>
    private SciTypeExpression castToExp=null;
    private SciExpression castWhatExp=null;
    /// <summary>
    /// Raw nodes from the constructor, kept for lazy conversion; they are not checked for null.
    /// </summary>
    IDelphiNode castToNode=null;
    IDelphiNode castWhatNode=null;
    
    public DelphiExpressionTypeCast(IDelphiNode node, ExpressionCreationContext context, IDelphiNode castToNode, IDelphiNode castWhatNode): base(node,context)
    {
      this.castToNode=castToNode;
      this.castWhatNode = castWhatNode;
    }

    /// <summary>
    /// castToNode is converted once and the result cached. When the conversion yields a reference
    /// expression rather than a type expression, the same node is wrapped in a DelphiExpressionType
    /// instead. Any other result leaves castToExp null, and the next read converts again.
    /// </summary>
    SciTypeExpression Elrevia.SCI.SciTypeCastExpression.CastTo
    {
      get
      {
        if (castToExp==null)
        {
          object o = this.NodeHelper.ConvertExpressionNode(castToNode,DelphiExpressionFactory.Instance,new ExpressionCreationContext(this));
          this.castToExp = o as SciTypeExpression;
          if (this.castToExp==null && o is SciReferenceExpression)
            this.castToExp = new DelphiExpressionType(castToNode,new ExpressionCreationContext(this),this.castToNode);
        }
        return castToExp;
      }
    }

    /// <summary>
    /// Cached after the first non-null conversion. A result that is not a SciExpression makes the
    /// cast throw InvalidCastException.
    /// </summary>
    SciExpression Elrevia.SCI.SciTypeCastExpression.CastWhat
    {
      get
      {
        if (castWhatExp== null)
        {
          castWhatExp = (SciExpression)this.NodeHelper.ConvertExpressionNode(castWhatNode,DelphiExpressionFactory.Instance,new ExpressionCreationContext(this));
        }
        return castWhatExp;
      }
    }

    /// <summary>
    /// Always two entries, the target type first and then the source expression. Both are read
    /// through the interface so they get cached, and either entry may be null.
    /// </summary>
    protected override IEnumerable GetOperands
    {
      get
      {
        return new ArrayList(new object[] {this.AsSciTypeCastExpression.CastTo,this.AsSciTypeCastExpression.CastWhat});
      }
    }


    /// <summary>
    /// Explicitly implemented interface members are not reachable on the class itself, so this cast
    /// is how the class calls its own CastTo and CastWhat.
    /// </summary>
    private SciTypeCastExpression AsSciTypeCastExpression
    {
      get
      {
        return (SciTypeCastExpression)this;
      }
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciTypeCastExpression.getCastTo</see>
    com.elrevia.tg.sci.SciTypeExpression com.elrevia.tg.sci.SciTypeCastExpression.getCastTo() {
      // A null CastTo passes through this cast as null. A non-null result must also implement the
      // Java-style interface or the cast throws.
      return (com.elrevia.tg.sci.SciTypeExpression)this.AsSciTypeCastExpression.CastTo;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciTypeCastExpression.getCastWhat</see>
    com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciTypeCastExpression.getCastWhat() {
      return (com.elrevia.tg.sci.SciExpression)this.AsSciTypeCastExpression.CastWhat;
    }
  }

  /// <summary>
  /// Argument list built either from a comma-separated argument node or from a parameter list,
  /// depending on the constructor used. Editing is refused: Text is null, CanSetText and CanPaste
  /// are false, Paste returns null, and Objects is empty.
  /// </summary>
  internal class DelphiExpressionList : SciExpressionList, SciContainer, com.elrevia.tg.sci.SciExpressionList, com.elrevia.tg.sci.SciContainer
  {
    private Elrevia.Studio.Delphi.STAPI.IDelphiNode nodeArgList;
    private bool argsIsList;
    private SciParameterList parameters=null; 
    private ExpressionCreationContext context = null;
    /// <summary>
    /// Null until Expressions is first read; every later read returns this same list.
    /// </summary>
    private ArrayList expressions;
    private Elrevia.Studio.Delphi.STAPI.INodeHelper nodeHelper;
    /// <summary>
    /// Zero-based position of the argument now being visited. It is stamped on each converted
    /// expression as its ParameterIndex.
    /// </summary>
    private int enumCounter = 0;

    /// <summary>
    /// Node-based form. The parameters field stays null, so Expressions takes the node path.
    /// </summary>
    public DelphiExpressionList(Elrevia.Studio.Delphi.STAPI.INodeHelper nodeHelper, ExpressionCreationContext context, Elrevia.Studio.Delphi.STAPI.IDelphiNode nodeArgList)
    {
      this.nodeArgList = nodeArgList;
      this.context = context;
      this.nodeHelper = nodeHelper;
      this.argsIsList = argsIsList;
    }

    /// <summary>
    /// Parameter-list form. nodeArgList stays null, so Expressions turns each parameter into a
    /// reference expression.
    /// </summary>
    public DelphiExpressionList(Elrevia.Studio.Delphi.STAPI.INodeHelper nodeHelper, ExpressionCreationContext context, SciParameterList paramsList)
    {
      this.context = context;
      this.nodeHelper = nodeHelper;
      this.parameters = paramsList;
    }

    /// <summary>
    /// Visitor callback, run once per argument node in left-to-right order. Null results are
    /// dropped, but the finally block still advances enumCounter, so indexes follow source
    /// positions. Example: for arguments a, (null), c, the two stored expressions get
    /// ParameterIndex 0 and 2. Exceptions are not caught here and escape to the caller of
    /// Expressions.
    /// </summary>
    void OnParameterNode(Elrevia.Studio.Delphi.STAPI.IDelphiNode paramNode)
    {
      try
      {
        SciExpression expr = null;

        expr = (SciExpression)nodeHelper.ConvertExpressionNode(paramNode,DelphiExpressionFactory.Instance,this.context);            
        if (expr!=null)
        {
          // Only expressions derived from DelphiExpressionBase can carry a ParameterIndex; others
          // are stored without one.
          if (expr is DelphiExpressionBase)
            ((DelphiExpressionBase)expr).ParameterIndex = this.enumCounter;
          this.expressions.Add(expr);
        }
      }
      finally
      {
        this.enumCounter++;
      }
    }

    System.Collections.IEnumerable SciExpressionList.Expressions
    {
      get 
      {
        if (expressions==null)
        {
          // The list is assigned before enumeration starts. If OnParameterNode throws, later reads
          // return the partly filled list and do not retry.
          this.expressions = new ArrayList();
          if (nodeArgList!=null||this.parameters!=null)
          {
            if (this.nodeArgList!=null)
            {
              if (!argsIsList)
              {
                // Resetting the counter before enumeration makes indexes start at 0. Resetting it
                // after leaves the field clean for any later enumeration.
                this.enumCounter = 0;
                nodeHelper.EnumerateCommaSeparatedNodesLR(this.nodeArgList, new Elrevia.Studio.Delphi.STAPI.DelphiNodesVisitor(OnParameterNode)); 
                this.enumCounter = 0;
              }
            }
            else if (this.parameters!=null && this.parameters!=null)
            {
              foreach (SciParameter param in this.parameters.Parameters)
              {
                // Each parameter becomes a reference expression that shares this list's creation
                // context.
                SciExpression expr = new DelphiExpressionReference(param,this.context);
                this.expressions.Add(expr);
              }
            }
          }
        }
        return expressions;
      }
    }

    /// <summary>
    /// Text is not supported: reads give null, writes are ignored, and CanSetText reports false to
    /// match.
    /// </summary>
    string Elrevia.SCI.SciExpressionList.Text
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    bool Elrevia.SCI.SciExpressionList.CanSetText(string value)
    {
      return false;
    }

    /// <summary>
    /// The list exposes no child objects and returns the shared empty enumerable.
    /// </summary>
    System.Collections.IEnumerable SciContainer.Objects
    {
      get
      {
        return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
      }
    }

    Elrevia.SCI.SciObject SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
    {
      return null;
    }

    bool SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
    {
      return false;
    }

    /// <summary>
    /// Cast needed to call this class's own explicitly implemented SciExpressionList members.
    /// </summary>
    private SciExpressionList AsSciExpressionList
    {
      get
      {
        return (SciExpressionList)this;
      }
    }

    private SciContainer AsSciContainer
    {
      get
      {
        return (SciContainer)this;
      }
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpressionList.expressions</see>
    com.elrevia.tg.sci.enums.SciExpressionEnumeration com.elrevia.tg.sci.SciExpressionList.expressions() {
      // Reading Expressions here triggers the one-time build if it has not happened yet, and the
      // adapter wraps the cached list.
      return new Elrevia.SCI.Impl.JSciEnum.SciExpressionEnumerationAdapter(this.AsSciExpressionList.Expressions);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpressionList.getText</see>
    String com.elrevia.tg.sci.SciExpressionList.getText() {
      return AsSciExpressionList.Text;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpressionList.setText</see>
    void com.elrevia.tg.sci.SciExpressionList.setText(String text) {
      AsSciExpressionList.Text = text;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpressionList.canSetText</see>
    bool com.elrevia.tg.sci.SciExpressionList.canSetText(String text) {
      return AsSciExpressionList.CanSetText(text);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciContainer.paste</see>
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
      // Arguments are cast to the .NET SCI types before forwarding. Paste returns null, so this
      // also returns null.
      return (com.elrevia.tg.sci.SciObject)this.AsSciContainer.Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciContainer.canPaste</see>
    bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
      return this.AsSciContainer.CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciContainer.objects</see>
    com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
      return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(this.AsSciContainer.Objects);
    }
  }

  /// <summary>
  /// Read-only expression carrying only a text string. Kind is Unknown; it has no operands, type,
  /// parent, owner, project or file. Edit queries return false, and edit actions do nothing or
  /// return null.
  /// </summary>
  internal class DelphiTextExpression : SciExpression, com.elrevia.tg.sci.SciExpression, com.elrevia.tg.sci.SciObject
  {
    /// <summary>
    /// Returned unchanged by GetText. The field is internal, so code in this assembly can read or
    /// overwrite it.
    /// </summary>
    internal string text;
    internal DelphiTextExpression(string text)
    {
      this.text = text;
    }

    #region SciObject Members

    public SciObject Owner
    {
      get
      {
        
        return null;
      }
    }

    #endregion

    #region SciExpression Members

    /// <summary>
    /// The visitor is never called and the result is always null.
    /// </summary>
    public object Accept(SciExpressionVisitor visitor)
    {
      return null;
    }

    public SciExpressionKind Kind
    {
      get
      {
        return SciExpressionKind.Unknown;
      }
    }

    public IEnumerable Operands
    {
      get
      {
        return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
      }
    }

    public Elrevia.SCI.SciType Type
    {
      get
      {
        return null;
      }
    }

    public SciExpression Parent
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The expression holds no references, so neither overload reports anything to the visitor.
    /// </summary>
    public void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
    }

    void Elrevia.SCI.SciExpression.VisitReferences(SciReferenceVisitor visitor)
    {
    }

    #endregion

    #region SciObject Members


    public bool ReadOnly
    {
      get
      {
        return true;
      }
    }

    public SciTextPositions Positions
    {
      get
      {
        // An empty span at offset 0 is returned every time, because the expression is not tied to
        // a location in source.
        return new SciTextPositions(0,0);
      }
    }

    public SciObject Copy()
    {
      return null;
    }

    public SciScope ContainingScope
    {
      get
      {
        return null;
      }
    }

    public SciFile ContainingFile
    {
      get
      {
        return null;
      }
    }

    public bool CanReplace(SciObject newObj)
    {
      return false ;
    }


    public bool CanDelete()
    {
      return false;
    }


    public SciObject Replace(SciObject newObj)
    {
      return null;
    }


    public SciObject Cut()
    {
      return null;
    }
    public void Delete()
    {
    }


    public bool CanCut()
    {
      return false;
    }

    public SciUserData UserData
    {
      get
      {
        return null;
      }
    }

    public SciProject Project
    {
      get 
      {
        return null;
      }
    }

    public string GetText()
    {
      return this.text;
    }

    public string Language
    {
      get
      {
        return "delphi";
      }
    }

    #endregion

    /// <summary>
    /// Cast needed to reach the explicitly implemented SciExpression member,
    /// VisitReferences(visitor).
    /// </summary>
    protected SciExpression AsSciExpression
    {
      get
      {
        return (SciExpression)this;
      }
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpression.getKind</see>
    System.Int32 com.elrevia.tg.sci.SciExpression.getKind() {
      // The enum is converted to its underlying integer for the Java-style interface.
      return (System.Int32)this.AsSciExpression.Kind;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpression.operands</see>
    com.elrevia.tg.sci.enums.SciExpressionEnumeration com.elrevia.tg.sci.SciExpression.operands() {
      // Wraps the empty operand enumerable, so callers get an enumeration with no elements.
      return new Elrevia.SCI.Impl.JSciEnum.SciExpressionEnumerationAdapter(this.AsSciExpression.Operands);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpression.getParent</see>
    com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciExpression.getParent() {
      return (com.elrevia.tg.sci.SciExpression)this.AsSciExpression.Parent;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpression.getOwner</see>
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciExpression.getOwner() {
      return (com.elrevia.tg.sci.SciObject)this.AsSciExpression.Owner;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciExpression.getType</see>
    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciExpression.getType() {
      return (com.elrevia.tg.sci.SciType)this.AsSciExpression.Type;
    }

    /// <summary>
    /// Unlike the .NET Accept, which returns null, this Java-style entry throws.
    /// </summary>
    System.Object com.elrevia.tg.sci.SciExpression.accept(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor) {
      throw new System.Exception("The method or operation is not implemented.");
    }

    void com.elrevia.tg.sci.SciExpression.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
      // The proxy adapts the Java visitor to the .NET delegate. Because VisitReferences does
      // nothing here, the visitor is never invoked.
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      this.AsSciExpression.VisitReferences(proxy.ReferenceVisitor);
    }

    void com.elrevia.tg.sci.SciExpression.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      this.AsSciExpression.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
    }

    protected SciObject AsSciObject
    {
      get
      {
        return (SciObject)this;
      }
    }
    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.isReadOnly</see>
    System.Boolean com.elrevia.tg.sci.SciObject.isReadOnly() {
      return (bool)this.AsSciObject.ReadOnly;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.getProject</see>
    com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject() {
      return (com.elrevia.tg.sci.SciProject)this.AsSciObject.Project;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.getContainingFile</see>
    com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile() {
      return (com.elrevia.tg.sci.SciFile)this.AsSciObject.ContainingFile;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.getUserProperty</see>
    System.Object com.elrevia.tg.sci.SciObject.getUserProperty(System.Object key) {
      // UserData is always null here, so reading a user property through the Java-style interface
      // yields null, while writing one fails with a null dereference.
      SciUserData userData = this.AsSciObject.UserData;
      // Guards only the read path; setUserProperty dereferences UserData without this check.
      if (userData==null)
        return null;
      return (System.Object)userData[key];
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.replace</see>
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject) {
      return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Replace((Elrevia.SCI.SciObject)newObject);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.getContainingScope</see>
    com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope() {
      return (com.elrevia.tg.sci.SciScope)this.AsSciObject.ContainingScope;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.canDelete</see>
    System.Boolean com.elrevia.tg.sci.SciObject.canDelete() {
      return (bool)this.AsSciObject.CanDelete();
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.delete</see>
    void com.elrevia.tg.sci.SciObject.delete() {
      this.AsSciObject.Delete();
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.setUserProperty</see>
    void com.elrevia.tg.sci.SciObject.setUserProperty(System.Object key, System.Object value) {
          this.AsSciObject.UserData[key] = value;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.canReplace</see>
    System.Boolean com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject) {
      return (bool)this.AsSciObject.CanReplace((Elrevia.SCI.SciObject)newObject);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.copy</see>
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy() {
      return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Copy();
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.canCut</see>
    System.Boolean com.elrevia.tg.sci.SciObject.canCut() {
      return (bool)this.AsSciObject.CanCut();
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.getPositions</see>
    com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions() {
      // The empty 0,0 span is wrapped in a JTextPositions for the Java side.
      return new JTextPositions(this.AsSciObject.Positions);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.cut</see>
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut() {
      return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Cut();
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.getText</see>
    System.String com.elrevia.tg.sci.SciObject.getText() {
      return (System.String)this.AsSciObject.GetText();
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciObject.getLanguage</see>
    System.String com.elrevia.tg.sci.SciObject.getLanguage() {
      return (System.String)this.AsSciObject.Language;
    }

  }
}
