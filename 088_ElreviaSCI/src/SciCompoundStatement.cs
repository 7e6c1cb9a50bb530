/*
 * Statement wrapping one code block; catch, switch and parametrized forms extend it.
 */
namespace Elrevia.SCI 
{
  public interface SciCompoundStatement : SciStatement, SciObject
  {


    // Readonly properties
    SciCodeBlock         CodeBlock { get;}


  }




}
