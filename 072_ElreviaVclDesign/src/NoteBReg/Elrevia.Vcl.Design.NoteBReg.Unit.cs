/*
 * Holds the two designer verb captions, loaded once from resource strings when this type is first
 * initialized.
 */
namespace Elrevia.Vcl.Design.NoteBReg;

public class Unit {
  internal static string[] Verbs = new string[2]{
    Elrevia.Vcl.Design.Win31Cst.Unit.LoadResourceString(Elrevia.Vcl.Design.Win31Cst.Unit.SNextPage),
    Elrevia.Vcl.Design.Win31Cst.Unit.LoadResourceString(Elrevia.Vcl.Design.Win31Cst.Unit.SPrevPage)};
  static Unit() => Initialize();
  public static void Initialize() {
  }
}
