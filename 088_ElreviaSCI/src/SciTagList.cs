/*
 * Container of tags with read-only text, lookup of all tags or of tags by name, and get or set of
 * a tag's value by name.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciTagList : SciContainer
  {


    // Readonly properties
    string               Text { get;}

    // Methods
    IEnumerable          Tags();
    IEnumerable          Tags (string name);
    SciTag               GetTag (string name);
    string               GetTagValue (string name);
    void                 SetTagValue (string name, string value);
    bool                 CanSetTagValue (string name, string value);

  }




}
