/*
 * Compound statement whose code block comes with one read-only parameter.
 */
namespace Elrevia.SCI 
{
  public interface SciCatchBlockStatement : SciCompoundStatement, SciStatement
  {


    // Readonly properties
    SciParameter         Parameter { get;}


  }




}
