using System;
using System.Collections.Generic;
using System.Collections;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements {
  /// <summary>
  /// 
  /// Compound catch statement is represented by code like:
  /// 
  /// catch
  ///   on Exception do
  /// 
  /// or
  /// 
  /// catch
  ///   on E:Exception do
  /// 
  /// </summary>
  class DelphiStatementCompoundCatch : DelphiStatementCompound, SciCatchBlockStatement, com.elrevia.tg.sci.SciCatchBlockStatement {

    /// <summary>
    /// Name of the exception variable
    /// </summary>
    internal string parameterName;
    /// <summary>
    /// Name node of the caught variable; null when the handler names only a type.
    /// </summary>
    internal IDelphiNode parameterNameNode;

    /// <summary>
    /// Node with type
    /// </summary>
    internal IDelphiNode parameterTypeNode;

    /// <summary>
    /// Node of the whole "on" clause; DelphiCatchParameter takes its position from it.
    /// </summary>
    internal IDelphiNode onDecl;

    public DelphiStatementCompoundCatch(System.Collections.IEnumerable labelsNodes, IDelphiNode exceptNode,
      IDelphiNode statements, string parameterName,
      IDelphiNode parameterNameNode, IDelphiNode parameterTypeNode, IDelphiNode onDecl,
      StatementCreationContext context)
      : base(labelsNodes, exceptNode, statements, context) {
      this.parameterName = parameterName;
      this.parameterNameNode = parameterNameNode;
      this.parameterTypeNode = parameterTypeNode;
      this.onDecl = onDecl;
      // A typed handler with no variable gets an empty name, so createCodeBlock still declares the
      // parameter. A handler with neither keeps a null name.
      if(this.parameterName == null && parameterTypeNode != null) {
        this.parameterName = string.Empty;
      }
    }

    #region SciStatement Members

    SciStatementKind SciStatement.Kind {
      get { return SciStatementKind.CatchBlock; }
    }

    internal override SciObject ObjectAtPosition(int offset) {
      SciParameter found_element;

      // Checks the caught parameter first so an offset inside the "on" clause resolves to it
      // before the base class searches the body.
      found_element = AsSciCatchBlockStatement.Parameter;
      if(ContainsPosition(found_element, offset)) {
        return found_element;
      }
      return base.ObjectAtPosition(offset);
    }


    /// <summary>
    /// In the case catch variable, we must then have two overlaping scopes:
    /// 
    /// [1]
    ///   on E: Exception do
    /// 
    /// [2]
    ///   on E: Exception do
    ///    begin
    ///   
    ///    end
    /// 
    /// In the first case, the scope of body, begins with then... In other case, includes the parameter.
    /// </summary>
    protected override SciCodeBlock createCodeBlock() {
      SciParameter parameter;
      ArrayList first_statement_block_parent;
      SourceCodeBlock result_code_block;

      // When the handler node is the statements node itself, no separate "on" clause exists, so
      // the base block is used.
      if(Node == statements)
        return base.createCodeBlock();
      // The block spans the whole handler node but keeps the statements node as its only child
      // block, so the parameter's scope covers the body.
      first_statement_block_parent = new ArrayList(1);
      first_statement_block_parent.Add(statements);
      result_code_block = new SourceCodeBlock(
        (SourceFile)context.ContainingFile,
        context.ScopeFromOwner(),
        this.Node,
        this,
        context.BodyBlock,
        first_statement_block_parent,
        false);
      parameter = AsSciCatchBlockStatement.Parameter;
      // Declares the parameter only when there is a type node (Parameter otherwise null) and a
      // name, which may be empty.
      if(parameter != null && parameterName != null) {
        result_code_block.declared_elements = new System.Collections.ArrayList(1);
        result_code_block.declared_elements.Add(parameter);
      }
      return result_code_block;
    }
    #endregion
    SciCatchBlockStatement AsSciCatchBlockStatement {
      get { return this; }
    }
    SciParameter SciCatchBlockStatement.Parameter {
      get {
        // No type node means a plain handler with no "on" clause, so no parameter exists.
        if(parameterTypeNode == null)
          return null;
        if(_parameter == null) {
          _parameter = new DelphiCatchParameter((SourceFile)context.ContainingFile, this,
            ContainingScope);
        }
        return _parameter;
      }
    }

    #region SciStatement Members

    void SciStatement.VisitReferences(SciReferenceVisitor visitor) {
      SciParameter p = AsSciCatchBlockStatement.Parameter;
      if (p != null) {
        // The parameter's type is reported as a reference; this cast requires the resolved type to
        // implement SciReference.
        visitor((SciReference)((SciVariable)p).Type);
      }
      base.VisitReferences(visitor);
    }

    void SciStatement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
      SciParameter p = AsSciCatchBlockStatement.Parameter;
      if (p != null) {
        SciType t = ((SciVariable)p).Type;
        // Only the type reference matching referencedElement is reported, and the body's
        // references go through the same filter.
        SciElement element = ((SciReference)t).ReferencedElement;
        if (element == referencedElement) {
          visitor((SciReference)t);
        }
      }
      base.VisitReferences(new VisitorReferenceFilter(visitor, referencedElement).OnReference);
    }

    #endregion

    private SciParameter _parameter;

    #region As Methods
    com.elrevia.tg.sci.SciParameter com.elrevia.tg.sci.SciCatchBlockStatement.getParameter() {
      return (com.elrevia.tg.sci.SciParameter)this.AsSciCatchBlockStatement.Parameter;
    }
    #endregion
  }
}
