/*
 * Declares the resource keys for this design package's strings and loads each string by its key at
 * run time.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Win31Cst;

public class Unit {
  [TResourceKeyString]
  public const string srWin31 = "Elrevia.Vcl.Design.Win31Cst:srWin31";
  [TResourceKeyString]
  public const string SNextPage = "Elrevia.Vcl.Design.Win31Cst:SNextPage";
  [TResourceKeyString]
  public const string SPrevPage = "Elrevia.Vcl.Design.Win31Cst:SPrevPage";
  [TResourceKeyString]
  public const string sEditPage = "Elrevia.Vcl.Design.Win31Cst:sEditPage";
  [TResourceKeyString]
  public const string sAddPage = "Elrevia.Vcl.Design.Win31Cst:sAddPage";
  [TResourceKeyString]
  public const string sOnePage = "Elrevia.Vcl.Design.Win31Cst:sOnePage";
  [TResourceKeyString]
  public const string sQDelete = "Elrevia.Vcl.Design.Win31Cst:sQDelete";
  
  /// <summary>
  /// Resolves a key against this type's resources. Each key is the namespace, a colon and the
  /// constant's name, and each key constant is marked with TResourceKeyString.
  /// </summary>
  internal static string LoadResourceString(string Key) => Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), Key);
  
  static Unit() => Initialize();
  public static void Initialize() {
  }
}
