/*
 * Statement node that knows its kind, containing block and owner, and that statement, expression
 * and reference visitors can walk.
 */
namespace Elrevia.SCI 
{
  public interface SciStatement : SciObject
  {


    // Readonly properties
    SciStatementKind     Kind { get;}
    SciCodeBlock         ContainingBlock { get;}
    SciObject            Owner { get;}

    // Methods
    object               Accept(SciStatementVisitor visitor);
    void                 VisitExpressions (SciExpressionVisitor visitor);
    void                 VisitExpressions (SciExpressionVisitor visitor, int expressionKind);
    void                 VisitReferences (SciReferenceVisitor visitor);
    void                 VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement);

  }




}
