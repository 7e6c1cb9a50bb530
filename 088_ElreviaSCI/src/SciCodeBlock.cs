/*
 * Scope holding an untyped sequence of statements, plus the object that owns the block.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciCodeBlock : SciScope, SciContainer
  {


    // Readonly properties
    IEnumerable          Statements { get;}
    SciObject            Owner { get;}


  }




}
