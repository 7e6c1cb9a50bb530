/*
 * Models a local variable declaration statement and exposes each declared variable as a
 * DeclaredVariable built from one declarator. The variable list is built once from the
 * VariableDeclaration node on first access and reused by position lookup, reference visiting and
 * expression visiting. Position lookup walks the variables in declaration order and descends into
 * an initializer when the offset falls inside it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.VS;

#pragma warning disable 1591

internal partial class DeclarationStatement :StatementBase,
                          SciDeclarationStatement, com.tormera.openapi.sci.SciDeclarationStatement
{
    /// <summary>
    /// Null until Elements is first read; afterwards holds the same DeclaredVariable objects for
    /// the statement's lifetime.
    /// </summary>
    System.Collections.ArrayList elements;

    public DeclarationStatement(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        :base(sciFile, node, owner, bodyBlock)
    {
    }

    internal override SciObject ObjectAtPosition(int offset)
    {
        // For 'int a = f(x), b;' an offset inside f(x) returns whatever the initializer reports
        // there; if it reports nothing, the search moves on to the next variable and may end at
        // the statement itself.
        foreach (SciVariable variable in SciDeclarationStatement.Elements)
        {
            if (StatementBase.ContainsOffset(variable, offset))
            {
                ExpressionBase initalizerContainer = variable.InitialValue as ExpressionBase;
                if (initalizerContainer != null
                    && StatementBase.ContainsOffset(initalizerContainer, offset))
                {
                    SciObject initializer = initalizerContainer.ObjectAtPosition(offset);
                    if (initializer != null)
                    {
                        return initializer;
                    }
                    continue;
                }
                return variable;
            }
        }
        return this;
    }

    SciStatementKind SciStatement.Kind{ get { return SciStatementKind.SciDeclarationStatementKind; }}

    public override void VisitReferences(SciReferenceVisitor visitor)
    {
        foreach (SciVariable variable in SciDeclarationStatement.Elements)
        {
            variable.VisitReferences(visitor);
        }
    }

    public override void VisitExpressions(SciExpressionVisitor visitor)
    {
        foreach (SciVariable variable in SciDeclarationStatement.Elements)
        {
            // Variables without an initializer pass null to ExpressionAcceptor.
            ExpressionAcceptor.Accept(variable.InitialValue, visitor);
        }
    }

    /// <summary>
    /// Strips nested binary nodes off the left side, counting each as one dimension: two binary
    /// wrappers around a type node give dimensions 2. The innermost node must be a TypeNode or the
    /// cast throws.
    /// </summary>
    TypeNode GetTypeNode(SyntaxNode node, out int dimensions)
    {
        dimensions = 0;
        SyntaxNode current = node;
        while (current is BinaryNode)
        {
            current = ((BinaryNode)current).Left;
            dimensions++;
        }
        return (TypeNode)current;
    }

    SciDeclarationStatement SciDeclarationStatement
    {
        get { return this; }
    }

    /// <summary>
    /// The declared variables, one a declarator of the declaration's list, built once.
    /// </summary>
    System.Collections.IEnumerable SciDeclarationStatement.Elements
    {
        get
        {
            if (elements == null)
            {
                elements = new System.Collections.ArrayList();
                VariableDeclaration declaration = (VariableDeclaration)node;
                // 'int a, b;' arrives as a node list with one declarator per variable, a single
                // declarator arrives directly, and a null name leaves the list empty; all
                // variables share FieldType.
                if (declaration.Name is NodeList)
                {
                    foreach (SyntaxNode declarator in (NodeList)declaration.Name)
                        elements.Add(new DeclaredVariable(sciFile, scope, this, declaration.FieldType, declarator, BodyBlock()));
                }
                else if (declaration.Name != null)
                {
                    elements.Add(new DeclaredVariable(sciFile, scope, this, declaration.FieldType, declaration.Name, BodyBlock()));
                }
            }
            return elements;
        }
    }

    #region Java API wrapper
    com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciDeclarationStatement.elements()
    {
        // Wraps the same cached list, so Java callers see the same variable objects.
        return new SciElementEnumerationAdapter(SciDeclarationStatement.Elements);
    }
    #endregion
}
