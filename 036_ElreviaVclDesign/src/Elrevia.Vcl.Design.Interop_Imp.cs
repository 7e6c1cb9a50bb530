/*
 * Collects small declarations: an interface that filters properties for a selection, the
 * TAnchorPoint enum and three delegate types. ISelectionPropertyFilter receives the selection
 * together with the list of its properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{

  [
  TUnitName("Elrevia.Vcl.Design.DesignIntf"),
  Guid("0B424EF6-2F2F-41AB-A082-831292FA91A5")
  ]
  public interface ISelectionPropertyFilter
  {
    void FilterProperties([In] IDesignerSelections ASelection, [In] IInterfaceList ASelectionProperties);
  }

  [
  TUnitName("Elrevia.Vcl.Design.VclFormContainer")
  ]
  public enum TAnchorPoint : byte {apTopLeft, apBottomLeft, apTopRight, apBottomRight};

  /// <summary>
  /// This delegate is internal, unlike the two public delegates below.
  /// </summary>
  internal delegate void TComponentDestroyedEvent(object Sender, System.ComponentModel.Component AComponent);

  [
  TUnitName("Elrevia.Vcl.Design.ComponentDesigner")
  ]
  public delegate void TComponentRenamedEvent(object Sender, string CurName, string NewName);

  [
  TUnitName("Elrevia.Vcl.Design.TreeIntf")
  ]
  public delegate bool TCopySprigGlyphFunc(TSprig ASprig, TBitmap ABitmap);
}
