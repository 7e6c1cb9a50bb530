/*
 * Try statement with a try block, an untyped sequence of catch blocks and a finally block.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciTryStatement : SciStatement
  {


    // Readonly properties
    SciStatement         TryBlock { get;}
    IEnumerable          CatchBlocks { get;}
    SciStatement         FinallyBlock { get;}


  }




}
