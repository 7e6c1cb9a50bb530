/*
 * Typed variable that also exposes the object that owns it.
 */
namespace Elrevia.SCI 
{
  public interface SciParameter : SciVariable
  {


    // Readonly properties
    SciObject            Owner { get;}


  }




}
