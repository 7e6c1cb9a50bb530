/*
 * Names an event through a field-or-base reference and an event reference, and has settable text
 * and an owning element.
 */
namespace Elrevia.SCI 
{
  public interface SciEventSpecifier : SciObject
  {


    // Readonly properties
    SciReference         FieldOrMyBase { get;}
    SciReference         Event { get;}

    // Methods
    void                 SetText(string text);
    bool                 CanSetText(string text);
    SciElement           Owner { get;} 


  }




}
