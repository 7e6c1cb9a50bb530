/*
 * Container of attributes that has an owner and a settable target specifier, paired with
 * CanSetTargetSpecifier, which takes a candidate value.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciAttributeSection : SciObject, SciContainer
  {


    // Properties
    string               TargetSpecifier { get;set;}

    // Readonly properties
    IEnumerable          Attributes { get;}
    SciObject            Owner { get;}

    // Methods

    bool                 CanSetTargetSpecifier(string value);

  }




}
