namespace Elrevia.SCI 
{
  /// <summary>
  /// Covers several loop forms. Read Kind to learn which conditions and parts a given loop uses.
  /// </summary>
  public interface SciLoopStatement : SciStatement
  {


    // Readonly properties
    SciStatement           BodyStatement { get;}
    SciExpression          RepeatCondition { get;}
    SciExpression          ExitCondition { get;}
    SciStatement           Initialization { get;}  // In MS source, this is the Declaration Statement
    SciStatement           Iteration { get;}


  }




}
