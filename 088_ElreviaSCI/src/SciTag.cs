/*
 * Named tag with a settable value, also readable as a reference, and a settable full text; each
 * setter has a CanSet check.
 */
namespace Elrevia.SCI 
{
  public interface SciTag : SciObject
  {


    // Properties
    string               Name { get;set;}
    string               Value { get;set;}

    // Readonly properties
    SciReference         ValueAsReference { get;}

    // Methods

    bool                 CanSetName(string name);
    bool                 CanSetValue(string value);
    string               FullText { get;set;}
    bool                 CanSetFullText(string value);

  }




}
