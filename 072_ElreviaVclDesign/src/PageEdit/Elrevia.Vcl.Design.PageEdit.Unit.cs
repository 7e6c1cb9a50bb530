/*
 * Holds an empty Initialize that the page list dialog calls from its static constructor.
 */
namespace Elrevia.Vcl.Design.PageEdit;

public class Unit {
  static Unit() => Initialize();
  public static void Initialize() {
  }
}
