/*
 * Handler type for SciModel.Changed, which receives an untyped enumerable of changed projects.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public delegate void SciChangeHandler (IEnumerable changedProjects);
}
