/*
 * Creation expression that reports through IsArray whether it creates an array.
 */
namespace Elrevia.SCI 
{
  public interface SciNewExpression : SciExpression
  {


    // Methods
    bool                 IsArray();

  }




}
