/*
 * Picks the sprig class registered for a class reference, keeping interface-based and class-based
 * registrations in two owned object lists. Match first checks a one-entry cache of the last class
 * and its result. Only on a miss does it run MatchClass, which searches the interface entries
 * before scoring the class entries and then refreshes the cache. FreeEditorGroup removes
 * registrations by group and clears the cache first, so a removed entry's sprig class is not
 * returned again.
 */
namespace Elrevia.Vcl.Design {
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi;
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
public partial class TSprigTypeList : IDisposable {
  #region Fields
  internal TObjectList ClassTypes;
  
  internal TObjectList InterfaceTypes;
  
  protected internal bool Disposed_;
  #endregion

  #region Constructors and destructors
  public TSprigTypeList() 
    : base() {
    ClassTypes = new TObjectList();
    InterfaceTypes = new TObjectList();
  }
  
  /// <summary>
  /// Frees both lists once; Disposed_ makes any later call do nothing.
  /// </summary>
  public virtual void Dispose() {
    if (!Disposed_) {
      ClassTypes.Free();
      InterfaceTypes.Free();
      Disposed_ = true;
    }
  }
  
  /// <summary>
  /// Forces the TreeIntf unit's class constructor to run before this type is first used.
  /// </summary>
  static TSprigTypeList() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.TreeIntf).TypeHandle);
  }
  #endregion

  #region Methods
  protected internal void ClearCache() {
    FLastClass = null;
    FLastMatch = null;
  }
  
  protected internal TSprig.SprigClass MatchCache([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass) {
     TSprig.SprigClass Result = null;
    // Only an equal class reference hits; anything else yields null and lets Match fall through to
    // the full search.
    if (Object.Equals(FLastClass, AClass)) 
      Result = FLastMatch;
    return Result;
  }
  
  protected internal TSprig.SprigClass MatchClass([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass) {
     TSprig.SprigClass Result = null;
    int I, VarMax;
    int Old, Score;
    Result = null;
    VarMax = InterfaceTypes.Count - 1;
    I = 0;
    if (VarMax >= I) {
      VarMax++;
      do {
        // The first matching interface entry wins, and because Add inserts at index 0 that is the
        // most recently added one.
        if ((InterfaceTypes.get_Items(I) as TSprigIntfType).Match(AClass)) {
          Result = (InterfaceTypes.get_Items(I) as TSprigIntfType).SprigClass;
          break;
        }
        I++;
      } while (!(I == VarMax));
    }
    if (Result == null) {
      Result = null;
      Old = Int32.MaxValue;
      VarMax = ClassTypes.Count - 1;
      I = 0;
      if (VarMax >= I) {
        VarMax++;
        do {
          Score = (ClassTypes.get_Items(I) as TSprigType).Score(AClass);
          // Lowest score wins; strict < keeps the earlier, newer entry on ties, and a score of
          // Int32.MaxValue can never be picked.
          if (Score < Old) {
            Old = Score;
            Result = (ClassTypes.get_Items(I) as TSprigType).SprigClass;
          }
          I++;
        } while (!(I == VarMax));
      }
    }
    // A null result is not cached, so repeated misses rescan both lists.
    if (Result != null) {
      FLastClass = AClass;
      FLastMatch = Result;
    }
    return Result;
  }
  
  public TSprig.SprigClass Match([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass) {
     TSprig.SprigClass Result = MatchCache(AClass);
    if (Result == null) 
      Result = MatchClass(AClass);
    return Result;
  }
  
  public void Add([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass, [In] TSprig.SprigClass ASprigClass) {
    ClassTypes.Insert(0, new TSprigType(AClass, ASprigClass));
  }
  
  public void Add([In] RuntimeTypeHandle[] AInterfaces, [In] TSprig.SprigClass ASprigClass) {
    InterfaceTypes.Insert(0, new TSprigIntfType(AInterfaces, ASprigClass));
  }
  
  public void FreeEditorGroup(int AGroup) {
    int I;
    ClearCache();
    // Walks backward so Delete does not shift the entries still to be visited.
    for (I = ClassTypes.Count - 1; I >= 0; I--) 
      if ((ClassTypes.get_Items(I) as TSprigType).FGroup == AGroup) 
        ClassTypes.Delete(I);
    for (I = InterfaceTypes.Count - 1; I >= 0; I--) 
      if ((InterfaceTypes.get_Items(I) as TSprigIntfType).FGroup == AGroup) 
        InterfaceTypes.Delete(I);
  }
  #endregion

}
}
