/*
 * Container of expressions whose combined text can be read or replaced, with CanSetText to test a
 * value.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciExpressionList : SciContainer
  {


    // Readonly properties
    IEnumerable          Expressions { get;}

    // Properties
    string               Text { get;set;}

    // Methods

    bool                 CanSetText(string value);

  }




}
