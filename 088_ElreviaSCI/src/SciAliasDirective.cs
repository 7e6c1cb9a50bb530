/*
 * Directive that is also a reference, with a settable name paired with CanSetName.
 */
namespace Elrevia.SCI 
{
  public interface SciAliasDirective : SciDirective, SciReference
  {


    // Properties
    string               Name { get;set;}

    // Methods

    bool                 CanSetName(string name);

  }




}
