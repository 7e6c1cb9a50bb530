/*
 * Return statement exposing its returned expression read-only.
 */
namespace Elrevia.SCI 
{
  public interface SciReturnStatement : SciStatement
  {


    // Readonly properties
    SciExpression        ReturnExpression { get;}


  }




}
