namespace Elrevia.Vcl.Design.Update {
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  
  
  // Unit 'Design.Update'
  public class Unit {
    /// <summary>
    /// Compares by value, so two separate TMethod objects with the same target and code compare
    /// equal.
    /// </summary>
    internal static bool SameMethod([In] TMethod Method1, [In] TMethod Method2) {
      return object.Equals(Method1, Method2);
    }
    
    public static void Initialization() {
    }
    
    // this static constructor initializes variables of the "Unit"
    static Unit() {
      // Forces the dependent units to initialize before this unit's Initialization runs.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
      Initialization();
    }
  }
}
