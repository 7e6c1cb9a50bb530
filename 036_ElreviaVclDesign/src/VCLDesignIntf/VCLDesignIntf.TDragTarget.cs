/*
 * Declares an abstract drag-and-drop target bound to one designer, whose subclasses implement
 * DragOver and DragDrop, plus an alias class that reports TDragTarget.Meta as its type.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.VCLDesignIntf {
  /// <summary>
  /// GetOriginalType always returns typeof(TDragTarget.Meta), tying this alias to the drag target
  /// metaclass.
  /// </summary>
  public class TDragTargetClass
    : TAliasTypeBase {
    public TDragTargetClass() : base() {
      ;
    }
    
    public Type GetOriginalType() {
      return typeof(TDragTarget.Meta);
    }
  }
  
  public abstract partial class TDragTarget {
    /// <summary>
    /// Set once by the constructor and exposed read-only through Designer.
    /// </summary>
    internal IDesigner FDesigner;

    public TDragTarget([In] IDesigner ADesigner)
      : base() {
      FDesigner = ADesigner;  ;
    }
    
    /// <summary>
    /// Subclasses supply both drag handlers; the base class only keeps the designer.
    /// </summary>
    public abstract bool DragOver(System.Object Target, System.Object Source, int X, int Y, TDragState State);
    
    public abstract void DragDrop(System.Object Target, System.Object Source, int X, int Y);
    
    [System.ComponentModel.Browsable(false)]
    public IDesigner Designer {
      get {
        return FDesigner;
      }
    }
    
    /// <summary>
    /// Free and the members below delegate to TObjectHelper.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TDragTarget.Meta Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(TDragTarget.Meta Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(TDragTarget.Meta Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(TDragTarget.Meta Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(TDragTarget.Meta Self, TClass AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(TDragTarget.Meta Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(TDragTarget.Meta Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public System.Object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref System.Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
