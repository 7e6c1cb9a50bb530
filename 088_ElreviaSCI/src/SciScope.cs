/*
 * Container that declares elements and that reference, expression and statement visitors can walk,
 * optionally filtered by an element or an int kind.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciScope : SciContainer
  {


    // Readonly properties
    IEnumerable          DeclaredElements { get;}
    bool                 IsDeleted { get;}

    // Methods
    void                 VisitReferences (SciReferenceVisitor visitor);
    void                 VisitReferences (SciReferenceVisitor vistior, SciElement referencedElement);
    void                 VisitExpressions (SciExpressionVisitor visitor);
    /// <summary>
    /// The kind here is an int, not SciExpressionKind, so an enum value must be cast explicitly.
    /// </summary>
    void                 VisitExpressions (SciExpressionVisitor visitor, int expressionKind);
    void                 VisitStatements (SciStatementVisitor visitor);
    void                 VisitStatements (SciStatementVisitor visitor, int statementKind);

  }




}
