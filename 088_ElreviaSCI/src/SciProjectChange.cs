/*
 * One project's change: its kind, the project, and the detailed delta.
 */
namespace Elrevia.SCI {
  public interface SciProjectChange {
    SciChangeKind Kind { get;}
    SciProject    Project { get;}
    SciDelta      Delta { get;}
  }
}
