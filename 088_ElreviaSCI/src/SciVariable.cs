/*
 * Element with a settable type and initial value expression, each paired with a CanSet check.
 */
using System;

namespace Elrevia.SCI 
{
  public interface SciVariable : SciElement
  {


    // Properties
    SciType              Type { get;set;}
    SciExpression        InitialValue { get;set;}

    // Methods

    bool                 CanSetType(SciType type);
    bool                 CanSetInitialValue(SciExpression expression);

  }




}
