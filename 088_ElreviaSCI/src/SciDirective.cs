/*
 * Directive object tagged with a SciDirectiveKind: other, using or alias.
 */
namespace Elrevia.SCI 
{
  public interface SciDirective : SciObject
  {


    // Readonly properties
    SciDirectiveKind     Kind { get;}


  }




}
