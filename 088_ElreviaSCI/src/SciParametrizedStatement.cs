/*
 * Statement with a body statement and an untyped parameter object.
 */
namespace Elrevia.SCI 
{
  public interface SciParametrizedStatement : SciStatement
  {


    // Readonly properties
    SciObject            ParameterObject { get;}
    SciStatement         BodyStatement { get;}


  }




}
