/*
 * Finds the statement that a break, continue or goto passes control to, by walking up the owner
 * chain of the statement model. TargetStatement picks a search by statement kind. Break and
 * continue climb enclosing statements through GetOwnerStatement until they reach a loop or switch
 * (break) or a loop (continue). Goto searches the nearest switch's case and default entries, or
 * scans for a labelled statement block by block outward through GetOwnerBlock and GetOuterBlock.
 * Nothing is cached, so each read repeats the search, and null means no target was found.
 */
using System;
using Elrevia.SCI;

internal class FlowChangeStatement : StatementBase, SciFlowChangeStatement, global::com.tormera.openapi.sci.@SciFlowChangeStatement
{
    public FlowChangeStatement(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base(sciFile, node, owner, bodyBlock)
    {
    }

    #region SciFlowChangeStatement Members

    SciStatement SciFlowChangeStatement.TargetStatement
    {
        get
        {
            switch (base.AsStatement().Kind)
            {
                case SciStatementKind.BreakStatement: return GetBreakTarget();
                case SciStatementKind.ContinueStatement: return GetContinueTarget();
                case SciStatementKind.GotoStatement: return GetGotoTarget();
                default: return null;
            }
        }
    }

    /// <summary>
    /// Steps one level up, passing over a code block: for a statement in a while's block, the owner
    /// is the block and the block's owner is the while, so the while comes back. A null owner, a
    /// block owned by a non-statement, or any other owner gives null, which ends the climbs below.
    /// </summary>
    private SciStatement GetOwnerStatement(SciStatement statement)
    {
        if(statement.Owner == null || statement.Owner is SciStatement)
        {
            return statement.Owner as SciStatement;
        }
        if(statement.Owner is SciCodeBlock)
        {
            SciObject blockOwner = (statement.Owner as SciCodeBlock).Owner;
            if (!(blockOwner is SciStatement)) return null;
            return blockOwner as SciStatement;
        }
        return null;
    }
    
    /// <summary>
    /// Recurses through owner statements until it meets a statement whose owner is a code block,
    /// and returns that block.
    /// </summary>
    private SciCodeBlock GetOwnerBlock(SciStatement statement)
    {
        if(statement.Owner is SciCodeBlock)
        {
            return statement.Owner as SciCodeBlock;
        }
        return GetOwnerBlock(statement.Owner as SciStatement);
    }

    /// <summary>
    /// Reaches the enclosing block through the statement that owns this block; an unowned block or
    /// one with a non-statement owner yields null, which ends the label search.
    /// </summary>
    private SciCodeBlock GetOuterBlock(SciCodeBlock block)
    {
        if(block.Owner == null)
        {
            return null;
        }
        if(block.Owner is SciStatement)
        {
            return GetOwnerBlock(block.Owner as SciStatement);
        }
        return null;
    }

    /// <summary>
    /// Looks only at the block's direct statements, not nested ones, and returns the first whose
    /// Language() equals the label.
    /// </summary>
    private SciStatement FindStatement(SciCodeBlock block, string label)
    {
        foreach(StatementBase statement in block.Statements)
        {
            if(statement.Language() != null && statement.Language().Equals(label))
            {
                return statement;
            }
        }
        return null;
    }

    /// <summary>
    /// Climbs from this statement, not from the argument. For a break inside an if inside a for,
    /// the if is passed over and the for is returned.
    /// </summary>
    private SciStatement FindLoopOrSwitch(SciStatement statement)
    {
        SciStatement current = GetOwnerStatement(this);
        for(; current != null && !StatementBase.IsLoopStatement(current) && !(current is SciSwitchStatement); current = GetOwnerStatement(current))
        {
        }
        return current;
    }

    /// <summary>
    /// A switch doesn't stop this climb, so a continue inside a switch inside a loop reaches the
    /// loop.
    /// </summary>
    private SciStatement FindLoop(SciStatement statement)
    {
        SciStatement current = GetOwnerStatement(this);
        for(; current != null && !StatementBase.IsLoopStatement(current); current = GetOwnerStatement(current))
        {
        }
        return current;
    }

    private SciSwitchStatement FindSwitch(SciStatement statement)
    {
        SciStatement current = GetOwnerStatement(this);
        for(; current != null && !(current is SciSwitchStatement); current = GetOwnerStatement(current))
        {
        }
        return current as SciSwitchStatement;
    }

    private SciStatement GetBreakTarget()
    {
        // Returns the nearest enclosing loop or switch, or null if there is none.
        SciStatement enclosing = FindLoopOrSwitch(this);
        return enclosing;
    }

    private SciStatement GetContinueTarget()
    {
        SciStatement loop = FindLoop(this);
        return loop;
    }

    private SciStatement GetGotoTarget()
    {
        GotoStatement gotoNode = this.node as GotoStatement;
        // No label and no case value means goto default, whose target is the first default entry
        // among the nearest switch's statements.
        if(gotoNode.Label == null && gotoNode.CaseValue == null)
        {
            SciSwitchStatement defaultSwitch = FindSwitch(this);
            if(defaultSwitch == null) return null;
            foreach(SciStatement statement in ((SciCompoundStatement) defaultSwitch).CodeBlock.Statements)
            {
                if(SciStatementKind.DefaultStatement == statement.Kind)
                {
                    return statement;
                }
            }
            return null;
        }
        else if(gotoNode.CaseValue != null)
        {
            // For goto case 2 in a switch with case 1 and case 2, the value 2 is compared with 1
            // and then with 2, and the second case statement is returned. A non-constant goto
            // value, or a non-constant case label met before a match, gives null.
            SciSwitchStatement caseSwitch = FindSwitch(this);
            if(caseSwitch == null) return null;
            bool isConstant = false;
            object caseValue = ConstantValueHelper.Evaluate(gotoNode.CaseValue, out isConstant);
            if(!isConstant)
                return null;
            foreach(SciStatement candidate in ((SciCompoundStatement) caseSwitch).CodeBlock.Statements)
            {
                if(SciStatementKind.CaseStatement == candidate.Kind)
                {
                    SciCaseStatement caseStatement = candidate as SciCaseStatement;
                    bool isCaseConstant = false;
                    object candidateValue = ConstantValueHelper.Evaluate(caseStatement.Expression, out isCaseConstant);
                    if(!isCaseConstant)
                    {
                        return null;
                    }
                    if(ConstantValueHelper.ValuesEqual(candidateValue, caseValue))
                    {
                        return candidate;
                    }
                }
            }
            return null;
        }
        else
        {
            // The label is sought in this statement's block first, then in each outer block, so
            // the nearest enclosing match wins and labels inside sibling nested blocks are not
            // found.
            string labelText = (gotoNode.Label as IdentifierNode).Text;
            for(SciCodeBlock block = GetOwnerBlock(this); block != null; block = GetOuterBlock(block))
            {
                SciStatement target = FindStatement(block, labelText);
                if(target != null)
                {
                    return target;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The label a goto names; break, continue, goto case and goto default have none (null).
    /// </summary>
    string SciFlowChangeStatement.GetLabelText()
    {
        GotoStatement gotoNode = this.node as GotoStatement;
        if(gotoNode == null || gotoNode.Label == null)
        {
            return null;
        }
        return (gotoNode.Label as IdentifierNode).Text;
    }

    SciFlowChangeStatement AsFlowChangeStatement()
    {
        return this;
    }

    public override void VisitReferences(SciReferenceVisitor visitor)
    {
    }

    public override void VisitExpressions(SciExpressionVisitor visitor)
    {
    }

    #endregion

    /// <summary>
    /// The as cast gives null when the target doesn't also implement the external statement
    /// interface.
    /// </summary>
    global::com.tormera.openapi.sci.@SciStatement global::com.tormera.openapi.sci.@SciFlowChangeStatement.getTargetStatement()
    {
        return AsFlowChangeStatement().TargetStatement as global::com.tormera.openapi.sci.@SciStatement;
    }
}
