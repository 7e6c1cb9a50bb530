/*
 * Source file in the model: a named scope and container listing its classes, with a timestamp, a
 * text search, and lookup of the object at an offset, optionally at a SciObjectAtPositionLevel.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciFile : SciScope, SciContainer, SciObject
  {


    // Properties
    string               Name { get;set;}

    // Readonly properties
    string               QualifiedName { get;}
    IEnumerable          Classes { get;}
    long                 TimeStamp { get;}

    // Methods

    bool                 CanSetName(string value);
    SciObject            ObjectAtPosition (int offset);
    SciObject            ObjectAtPosition (SciObjectAtPositionLevel level, int offset);
    bool                 ContainsString(string sample);

  }




}
