/*
 * Delegate type, modeled as a class, with a parameter list and return type.
 */
namespace Elrevia.SCI 
{
  public interface SciDelegate : SciClass
  {


    // Readonly properties
    SciParameterList     ParameterList { get;}
    SciType              ReturnType { get;}


  }




}
