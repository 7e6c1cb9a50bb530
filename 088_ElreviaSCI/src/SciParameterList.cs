/*
 * Container of parameters whose full text can be read or replaced, with CanSetText to test it.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciParameterList : SciContainer
  {


    // Readonly properties
    IEnumerable          Parameters { get;}

    // Properties
    string               Text { get;set;}

    // Methods

    bool                 CanSetText(string text);

  }




}
