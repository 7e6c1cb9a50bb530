/*
 * Pairs an interface reference with a member reference, and has settable text and an owning
 * element.
 */
namespace Elrevia.SCI 
{
  public interface SciInterfaceMemberSpecifier : SciObject
  {


    // Readonly properties
    SciReference         Interface { get;}
    SciReference         Member { get;}

    // Methods
    void                 SetText(string text);
    bool                 CanSetText(string text);
    SciElement           Owner { get;} 


  }




}
