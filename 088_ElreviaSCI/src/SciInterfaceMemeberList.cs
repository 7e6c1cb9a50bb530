/*
 * Container of interface member specifiers whose whole text can be read and replaced, with
 * CanSetText to test a value.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciInterfaceMemeberList : SciContainer
  {


    // Readonly properties
    IEnumerable          InterfaceMemeberSpecifiers { get;}

    // Methods
    string               GetText();
    void                 SetText(string text);
    bool                 CanSetText(string text);

  }




}
