/*
 * Container of event specifiers whose whole text can be read and replaced, with CanSetText to test
 * new text.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciEventList : SciContainer
  {


    // Readonly properties
    IEnumerable          EventSpecifiers { get;}

    // Methods
    string               GetText();
    void                 SetText(string text);
    bool                 CanSetText(string text);

  }




}
