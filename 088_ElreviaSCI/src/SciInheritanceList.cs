/*
 * Container of inheritances whose full text can be read or replaced, with CanSetText to test new
 * text.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciInheritanceList : SciContainer
  {


    // Readonly properties
    IEnumerable          Inheritences { get;}

    // Properties
    string               Text { get;set;}

    // Methods

    bool                 CanSetText(string text);

  }




}
