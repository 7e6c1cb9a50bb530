/*
 * Expression-tree node that knows its kind, operands, parent, owner and type, and that visitors
 * can walk.
 */
using System;
using System.Collections;

namespace Elrevia.SCI 
{

  public interface SciExpression : SciObject
  {


    // Readonly properties
    SciExpressionKind    Kind { get;}
    IEnumerable          Operands { get;}
    SciExpression        Parent { get;}
    SciObject            Owner { get;}
    SciType              Type { get;}

    // Methods
    object               Accept(SciExpressionVisitor visitor);
    void                 VisitReferences (SciReferenceVisitor visitor);
    void                 VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement);

  }




}
