/*
 * Routine that belongs to a compound member and exposes one read-only parameter.
 */
namespace Elrevia.SCI 
{
  public interface SciAccessor : SciRoutine, SciElement, SciObject
  {


    // Readonly properties
    SciCompoundMember    ContainingMember { get;}
    SciParameter         Parameter { get;}


  }




}
