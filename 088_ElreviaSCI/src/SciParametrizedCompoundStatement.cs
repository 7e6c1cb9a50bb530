/*
 * Compound statement with a code block plus an untyped parameter object.
 */
namespace Elrevia.SCI 
{
  public interface SciParametrizedCompoundStatement : SciCompoundStatement, SciStatement
  {


    // Readonly properties
    SciObject            ParameterObject { get;}


  }




}
