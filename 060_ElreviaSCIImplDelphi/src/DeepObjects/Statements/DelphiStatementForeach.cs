/*
 * Models a Delphi for..in loop ("for X in Expr do Body") over the parse tree. Each child SCI
 * object is built from its IDelphiNode on first access and cached in a field. BodyStatement,
 * Expression and ParameterExpression convert through NodeHelper with the statement or expression
 * factory and a creation context built from this statement. ObjectAtPosition, VisitReferences and
 * VisitExpressions walk those children in a fixed order, so reading any of them may trigger a
 * conversion. The nested DelphiForeachParameter offers a read-only parameter view of X whose type
 * is resolved from the variable's symbol.
 */
using System;
using System.Collections;

using System.Collections.Generic;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;

using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements {
  /// <summary>
  /// Represents the Foreach statement <see cref="Elrevia.SCI.SciForeachStatement"/>
  /// 
  /// </summary>
  class DelphiStatementForeach : DelphiStatementBase, SciForeachStatement, com.elrevia.tg.sci.SciForeachStatement {
    /// <summary>
    /// Node of the loop variable X. It supplies parameterName, is converted into
    /// ParameterExpression, and serves as the node of a DelphiForeachParameter.
    /// </summary>
    IDelphiNode symbolNode;
    /// <summary>
    /// Node of the collection expression after "in", converted into Expression on first read.
    /// </summary>
    IDelphiNode inExpression;
    /// <summary>
    /// Node of the loop body, converted into BodyStatement on first read.
    /// </summary>
    IDelphiNode forStatements;

    /// <summary>
    /// Caches for the converted children. Each stays null until its property is first read, and a
    /// null conversion result is converted again on the next read.
    /// </summary>
    SciStatement sciStatementBody;
    SciExpression sciExpressionIn;
    SciExpression parameterExpression;
    /// <summary>
    /// Text of symbolNode, captured once at construction and returned by
    /// DelphiForeachParameter.Name.
    /// </summary>
    string parameterName;

    /// <summary>
    /// Stores the three child nodes and defers every conversion to the property that first needs
    /// it.
    /// </summary>
    public DelphiStatementForeach(System.Collections.IEnumerable labelsNodes, IDelphiNode node,
      IDelphiNode symbolNode, IDelphiNode inExpression, IDelphiNode forStatements,
      StatementCreationContext context)
      : base(labelsNodes, node, context) {
      this.symbolNode = symbolNode;
      this.inExpression = inExpression;
      this.forStatements = forStatements;
      this.parameterName = NodeHelper.GetNodeText(this.symbolNode);
    }

    /// <summary>
    /// Finds the object covering a source offset by testing the parameter first, then the
    /// collection expression, then the body. A hit in the expression or body descends through that
    /// child's own ObjectAtPosition, and an offset covered by none of them returns the statement
    /// itself. For example, an offset inside "List" of "for X in List do" goes to the expression's
    /// lookup.
    /// </summary>
    internal override SciObject ObjectAtPosition(int offset) {
      SciParameter found_element;
      DelphiStatementBase found_statement;
      DelphiExpressionBase found_expression;

      found_element = AsSciForeachStatement.Parameter;
      if(ContainsPosition(found_element, offset)) {
        return found_element;
      }
      found_expression = AsSciForeachStatement.Expression as DelphiExpressionBase;
      if(ContainsPosition(found_expression, offset)) {
        return found_expression.ObjectAtPosition(offset);
      }
      // The explicit null check stops a body that is not a DelphiStatementBase from being
      // dereferenced.
      found_statement = AsSciForeachStatement.BodyStatement as DelphiStatementBase;
      if(found_statement != null && ContainsPosition(found_statement, offset)) {
        return found_statement.ObjectAtPosition(offset);
      }
      return this;
    }

    #region SciStatement Members

    SciStatementKind SciStatement.Kind {
      get { return SciStatementKind.ForEach; }
    }

    #endregion

    #region SciForeachStatement Members

    /// <summary>
    /// Converted on first read with a new StatementCreationContext built from this statement, then
    /// cached in sciStatementBody.
    /// </summary>
    SciStatement SciForeachStatement.BodyStatement {
      get {
        if(sciStatementBody == null)
          sciStatementBody = (SciStatement)NodeHelper.ConvertStatementNode(
            this.forStatements,
            DelphiStatementFactory.Instance,
            new StatementCreationContext(this));
        return sciStatementBody;
      }
    }

    /// <summary>
    /// Converted on first read with a new ExpressionCreationContext built from this statement, then
    /// cached in sciExpressionIn.
    /// </summary>
    SciExpression SciForeachStatement.Expression {
      get {
        if(sciExpressionIn == null) {
          sciExpressionIn = (SciExpression)NodeHelper.ConvertExpressionNode(this.inExpression,
            DelphiExpressionFactory.Instance,
            new ExpressionCreationContext(this));
        }
        return sciExpressionIn;
      }
    }
    /// <summary>
    /// Read-only parameter view of the loop variable, with the same shape as DelphiCatchParameter.
    /// Its node is the owner's symbolNode, its name comes from the owner, and its setters do
    /// nothing.
    /// </summary>
    internal class DelphiForeachParameter : DelphiDeepObject, SciParameter, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciParameter, com.elrevia.tg.sci.SciVariable {
      internal DelphiStatementForeach foreach_block;

      /// <summary>
      /// Passes owner.symbolNode to the base, so this.Node in the Type getter is the loop
      /// variable's node.
      /// </summary>
      internal DelphiForeachParameter(SourceFile file, DelphiStatementForeach owner, SciScope scope)
        : base(file, owner, scope, owner.symbolNode) {
        foreach_block = owner;
      }
      SciParameter AsSciParameter {
        get { return this; }
      }
      SciObject SciParameter.Owner {
        get {
          return base.Owner;
        }
      }

      #region SciVariable Members

      public bool CanSetInitialValue(SciExpression expression) {
        return false;
      }

      public bool CanSetType(SciType type) {
        return false;
      }

      public SciExpression InitialValue {
        get {
          return null;
        }
        set {
        }
      }

      /// <summary>
      /// Resolves the type in three steps and returns null as soon as one fails. First it finds the
      /// Delphi symbol bound to the variable node. Then it maps that symbol to an SCI element.
      /// Finally it computes the type a reference to that element has, using a context built on the
      /// variable node.
      /// </summary>
      public SciType Type {
        get {
        IDelphiSymbol symbol = NodeHelper.SymbolFromNode(this.Node);
        if(symbol == null)
          return null;
        SciElement elem = DelphiDeepResolver.ElementFromDelphiSymbol(this.NodeHelper, symbol, this, false);
        if (elem == null)
          return null;
          DelphiDeepTypeOnVarDeclContext context = new DelphiDeepTypeOnVarDeclContext(this, this.Node, this.NodeHelper);
          return DelphiDeepResolver.GetTypeOfReferenceExpression(context, elem);
        } 
        set {
        }
      }

      #endregion

      #region SciElement Members

      public SciElementKind Kind {
        get { return SciElementKind.Parameter; }
      }

      public SciElement MoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
        return null;
      }

      public SciTagList TagList {
        get { return null; }
      }

      public SciProperties SciProperties {
        // A new empty property set is returned on each call, so values written through setProperty
        // are not kept.
        get {return new Elrevia.SCI.Impl.SourcePropertiesEmpty(); }
      }

      public long TimeStamp {
        get { return 0; }
      }

      /// <summary>
      /// Returns the text of symbolNode captured when the owning statement was built, not a fresh
      /// read of the node.
      /// </summary>
      public string Name {
        get {
          return foreach_block.parameterName;
        }
        set {
        }
      }

      public bool Deleted {
        get { return false; }
      }

      public string DeclarationText {
        get { return string.Empty; }
      }

      public bool CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
        return false;
      }

      /// <summary>
      /// The qualified name is the plain name, with no prefix added.
      /// </summary>
      public string QualifiedName {
        get { return Name; }
      }

      public bool CanSetName(string name) {
        return false;
      }


      public void VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly) {
        throw new Exception("The method or operation is not implemented.");
      }

      void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
        throw new Exception("The method or operation is not implemented.");
      }

      void SciElement.VisitReferences(SciReferenceVisitor visitor) {
        throw new Exception("The method or operation is not implemented.");
      }

      bool SciElement.IsPersistent {
        get { return false; }
      }

      #endregion

      #region As Methods
      /// <summary>
      /// These methods follow one pattern: cast to the .NET interface, call the member, then cast
      /// the result to the com.elrevia.tg.sci type. A null result stays null.
      /// </summary>
      com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner() {
        return (com.elrevia.tg.sci.SciObject)AsSciParameter.Owner;
      }

      com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue() {
        return (com.elrevia.tg.sci.SciExpression)((SciVariable)AsSciParameter).InitialValue;
      }

      bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type) {
        return ((SciVariable)AsSciParameter).CanSetType((Elrevia.SCI.SciType)type);
      }

      bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr) {
        return ((SciVariable)AsSciParameter).CanSetInitialValue((Elrevia.SCI.SciExpression)expr);
      }

      void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type) {
        ((SciVariable)AsSciParameter).Type = (Elrevia.SCI.SciType)type;
      }

      void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr) {
        ((SciVariable)AsSciParameter).InitialValue = (Elrevia.SCI.SciExpression)expr;
      }

      com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType() {
        return (com.elrevia.tg.sci.SciType)((SciVariable)AsSciParameter).Type;
      }
      #endregion

      #region SciElement Members

      SciElement AsSciElement {
        get { return this; }
      }

      bool com.elrevia.tg.sci.SciElement.isDeleted() {
        return AsSciElement.Deleted;
      }

      void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value) {
        AsSciElement.SciProperties[(SciProperty)property] = value;
      }

      string com.elrevia.tg.sci.SciElement.getName() {
        return AsSciElement.Name;
      }

      long com.elrevia.tg.sci.SciElement.getTimeStamp() {
        return AsSciElement.TimeStamp;
      }

      bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property) {
        return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty)property);
      }

      bool com.elrevia.tg.sci.SciElement.hasProperty(int property) {
        return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property];
      }

      void com.elrevia.tg.sci.SciElement.setName(string name) {
        AsSciElement.Name = name;
      }

      bool com.elrevia.tg.sci.SciElement.canSetName(string name) {
        return AsSciElement.CanSetName(name);
      }

      bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property) {
        return AsSciElement.SciProperties.Readable((SciProperty)property);
      }

      int com.elrevia.tg.sci.SciElement.getKind() {
        return (int)AsSciElement.Kind;
      }

      com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList() {
        return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
      }

      string com.elrevia.tg.sci.SciElement.getQualifiedName() {
        return AsSciElement.QualifiedName;
      }

      string com.elrevia.tg.sci.SciElement.getDeclarationText() {
        return AsSciElement.DeclarationText;
      }

      bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value) {
        return AsSciElement.SciProperties.CanSet((SciProperty)property, value);
      }

      void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
      }

      void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        AsSciElement.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
      }

      void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        AsSciElement.VisitReferences(proxy.ReferenceVisitor);
      }

      int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly) {
        throw new Exception("The method or operation is not implemented.");
      }

      bool com.elrevia.tg.sci.SciElement.canChangeName() {
        throw new Exception("The method or operation is not implemented.");
      }

      object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor) {
        throw new Exception("The method or operation is not implemented.");
      }

      bool com.elrevia.tg.sci.SciElement.isPersistent() {
        return AsSciElement.IsPersistent;
      }
      #endregion
    }
    /// <summary>
    /// Returns null for this statement. getParameter and the first visit in VisitReferences
    /// therefore receive null, and X is reached through ParameterExpression instead.
    /// </summary>
    SciParameter SciForeachStatement.Parameter {
      get { return null; }
    }

    /// <summary>
    /// Converts symbolNode as an ordinary expression on first read and caches it. This is how
    /// callers see the loop variable X.
    /// </summary>
    SciExpression SciForeachStatement.ParameterExpression {
      get {
        if(parameterExpression == null) {
          parameterExpression = (SciExpression)NodeHelper.
            ConvertExpressionNode(
            this.symbolNode,
            DelphiExpressionFactory.Instance,
            new ExpressionCreationContext(this));
        }
        return parameterExpression;
      }
    }

    /// <summary>
    /// Passes the visitor on to the body only and returns null, so the collection expression is not
    /// offered to the visitor here.
    /// </summary>
    object SciStatement.Accept(SciStatementVisitor visitor) {
      VisitorWithCheck.Accept(AsSciForeachStatement.BodyStatement, visitor);
      return null;
    }

    /// <summary>
    /// Reports references in source order: loop variable, then collection expression, then body.
    /// Reading each child may convert it first.
    /// </summary>
    public override void VisitReferences(SciReferenceVisitor visitor) {
      VisitorWithCheck.VisitReferences(AsSciForeachStatement.Parameter, visitor);
      VisitorWithCheck.VisitReferences(AsSciForeachStatement.Expression, visitor);
      VisitorWithCheck.VisitReferences(AsSciForeachStatement.BodyStatement, visitor);
    }

    /// <summary>
    /// The collection expression itself goes to the visitor through Accept, while the body is asked
    /// to visit its own expressions. ParameterExpression is not included.
    /// </summary>
    public override void VisitExpressions(SciExpressionVisitor visitor) {
      VisitorWithCheck.Accept(AsSciForeachStatement.Expression, visitor);
      VisitorWithCheck.VisitExpressions(AsSciForeachStatement.BodyStatement, visitor);
    }

    #endregion

    SciForeachStatement AsSciForeachStatement {
      get { return this; }
    }

    /// <summary>
    /// Bridge getters cast the .NET results to com.elrevia.tg.sci types. A null result, such as the
    /// one from getParameter, stays null.
    /// </summary>
    com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciForeachStatement.getBodyStatement() {
      return (com.elrevia.tg.sci.SciStatement)this.AsSciForeachStatement.BodyStatement;
    }

    com.elrevia.tg.sci.SciParameter com.elrevia.tg.sci.SciForeachStatement.getParameter() {
      return (com.elrevia.tg.sci.SciParameter)this.AsSciForeachStatement.Parameter;
    }

    com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciForeachStatement.getExpression() {
      return (com.elrevia.tg.sci.SciExpression)this.AsSciForeachStatement.Expression;
    }

    com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciForeachStatement.getParameterExpression() {
      return (com.elrevia.tg.sci.SciExpression)this.AsSciForeachStatement.ParameterExpression;
    }
  }
}
