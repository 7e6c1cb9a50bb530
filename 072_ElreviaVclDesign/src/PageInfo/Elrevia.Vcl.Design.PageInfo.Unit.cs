/*
 * Holds an empty Initialize that the page info dialog's static constructor calls.
 */
namespace Elrevia.Vcl.Design.PageInfo;

public class Unit {
  static Unit() => Initialize();
  public static void Initialize() {
  }
}
