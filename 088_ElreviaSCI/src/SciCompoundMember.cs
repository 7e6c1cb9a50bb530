/*
 * Member with a settable type, paired with CanSetType, and an untyped list of accessors;
 * SciAccessor points back to it through ContainingMember.
 */
using System;
using System.Collections;

namespace Elrevia.SCI 
{

  public interface SciCompoundMember : SciMember, SciElement, SciObject, SciContainer
  {


    // Properties
    SciType              Type { get;set;}

    // Readonly properties
    IEnumerable          Accessors { get;}

    // Methods

    bool                 CanSetType(SciType value);

  }




}
