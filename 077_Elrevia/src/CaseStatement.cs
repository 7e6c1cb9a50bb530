using System;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using com.elrevia.dx.text;
#endif
using Elrevia.SCI;
#if SCI_OTHER_VERSION_NAMES
using Elrevia.JSCI;
using com.tormera.openapi.rwi;
using com.tormera.openapi.rwi.query;
using com.tormera.openapi.rwi.impl.query;
#endif

/// <summary>
/// A case label exposed as a statement. The base gets no syntax node, and the label is held in its
/// own field instead.
/// </summary>
internal class CaseStatement : StatementBase/*<CaseLabel>*/, SciCaseStatement, com.tormera.openapi.sci.SciCaseStatement
{
	private CaseLabel/*CaseLabel<SwitchLabel>*/ caseLabel;
	public CaseStatement( SciFile sciFile, CaseLabel switchLabel, SciObject owner, CodeBlock bodyBlock ) : base( sciFile, null, owner, bodyBlock )
	{
		caseLabel = switchLabel;
	}

	#region Overrides from STJObject
	/// <summary>
	/// There is no range check here, unlike the switch. Any offset the label expression does not
	/// claim resolves to this statement, so the result is never null.
	/// </summary>
	internal override SciObject ObjectAtPosition( int offset )
	{
		ExpressionBase/*<SwitchElement>*/ element = AsCaseStatement().Expression as ExpressionBase;

		SciObject found = element.ObjectAtPosition( offset );
		if( found == null )
			return this;
		return found;
	}
	#endregion Overrides from STJObject
	
	#region Overrides from STJStatement
	
	SciStatementKind SciStatement.Kind { get { return SciStatementKind.Case; } }
	/// <summary>
	/// Only the label expression is visited, and the base is not called. Nothing beyond the label
	/// is reported for a case.
	/// </summary>
	public override void VisitReferences( SciReferenceVisitor visitor )
	{
		ExpressionAcceptor.Visit( AsCaseStatement().Expression, visitor );
	}
	public override void VisitExpressions( SciExpressionVisitor visitor )
	{
		ExpressionAcceptor.Visit( AsCaseStatement().Expression, visitor );
	}
	#endregion Overrides from STJStatement

	SciExpression SciCaseStatement.Expression { get
	{
		// Scope comes from the containing scope, not from a stored one. The label's expression is
		// wrapped with this statement as owner.
		return ExpressionFactory.CreateExpression( sciFile, scope, caseLabel.Expression, this, null, base.BodyBlock() );
	} }

        SciObject AsSciObject()
        {
            return this;
        }
        SciStatement AsSciStatement()
        {
            return this;
        }
        /// <summary>
        /// Explicit interface members are reachable only through a typed reference, so these
        /// helpers supply one.
        /// </summary>
        SciCaseStatement AsCaseStatement()
        {
            return this;
        }
        #region Elrevia.SCI.SciObject Members

        bool com.tormera.openapi.sci.SciObject.isReadOnly()
        {
            return AsSciObject().ReadOnly;
        }
        com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
        {
            return (com.tormera.openapi.sci.SciProject)AsSciObject().Project;
        }
        com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
        {
            return (com.tormera.openapi.sci.SciFile)AsSciObject().ContainingFile;
        }
        object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
        {
            return AsSciObject().UserData[key];
        }
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
        {
            // The cast to the .NET-style interface throws InvalidCastException if newObject does
            // not also implement it. The same applies in canReplace.
            return (com.tormera.openapi.sci.SciObject)AsSciObject().Replace((Elrevia.SCI.SciObject)newObject);
        }
        com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
        {
            return (com.tormera.openapi.sci.SciScope)AsSciObject().ContainingScope;
        }
        bool com.tormera.openapi.sci.SciObject.canDelete()
        {
            return AsSciObject().CanDelete();
        }
        void com.tormera.openapi.sci.SciObject.delete()
        {
            AsSciObject().Delete();
        }
        void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
        {
            AsSciObject().UserData[key] = value;
        }
        bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
        {
            return AsSciObject().CanReplace((Elrevia.SCI.SciObject)newObject);
        }
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
        {
            return (com.tormera.openapi.sci.SciObject)AsSciObject().Copy();
        }
        bool com.tormera.openapi.sci.SciObject.canCut()
        {
            return AsSciObject().CanCut();
        }
        com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
        {
            // Each call wraps the positions in a new JTextPositions adapter for the Java-style
            // interface.
            return new Elrevia.SCI.VS.JTextPositions(AsSciObject().Positions);
        }
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
        {
            return (com.tormera.openapi.sci.SciObject)AsSciObject().Cut();
        }
        string com.tormera.openapi.sci.SciObject.getText()
        {
            return AsSciObject().GetText();
        }
        string com.tormera.openapi.sci.SciObject.getLanguage()
        {
            return AsSciObject().Language;
        }

        #endregion

        #region Elrevia.SCI.SciStatement Members

        int com.tormera.openapi.sci.SciStatement.getKind()
        {
            // The enum is handed out as its int value, because the Java-style interface expects an
            // int kind.
            return (int)AsSciStatement().Kind;
        }

        com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciStatement.getContainingBlock()
        {
            return (com.tormera.openapi.sci.SciCodeBlock)AsSciStatement().ContainingBlock;
        }

        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciStatement.getOwner()
        {
            return (com.tormera.openapi.sci.SciObject)AsSciStatement().Owner;
        }

        object com.tormera.openapi.sci.SciStatement.accept(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
        {
            return null;
        }

        void com.tormera.openapi.sci.SciStatement.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
        {
        }

        void com.tormera.openapi.sci.SciStatement.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
        {
        }

        void com.tormera.openapi.sci.SciStatement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
        {
        }

        void com.tormera.openapi.sci.SciStatement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
        {

        }

        #endregion

        #region Elrevia.SCI.SciCaseStatement Members

        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciCaseStatement.getExpression()
        {
            return (com.tormera.openapi.sci.SciExpression)AsCaseStatement().Expression;
        }

        #endregion
    }
