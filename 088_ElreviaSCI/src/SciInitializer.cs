/*
 * Routine with a body that belongs to a containing class.
 */
namespace Elrevia.SCI 
{
  public interface SciInitializer : SciRoutine
  {


    // Readonly properties
    SciClass             ContainingClass { get;}


  }




}
