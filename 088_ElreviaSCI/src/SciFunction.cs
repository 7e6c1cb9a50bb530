/*
 * Routine with a settable return type, paired with CanSetReturnType, a parameter list and a
 * StateCorrect flag.
 */
namespace Elrevia.SCI 
{
  public interface SciFunction : SciRoutine
  {


    // Properties
    SciType              ReturnType { get;set;}
    bool                 StateCorrect { get;}
    
    // Readonly properties
    SciParameterList     ParameterList { get;}
    // Methods
    bool                 CanSetReturnType(SciType value);

  }




}
