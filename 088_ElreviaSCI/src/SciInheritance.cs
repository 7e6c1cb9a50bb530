/*
 * Inheritance link that is both an element and a reference, with its inheritor class and an
 * Implementation flag.
 */
namespace Elrevia.SCI 
{
  public interface SciInheritance : SciElement, SciReference
  {


    // Readonly properties
    SciClass             Inheritor { get;}
    bool                 Implementation { get;}


  }




}
