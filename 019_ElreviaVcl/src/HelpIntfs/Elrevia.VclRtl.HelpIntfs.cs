/*
 * Keeps one lazily created THelpManager that both viewer registration and help-system lookup
 * share, creating it on whichever call comes first. The static constructor runs the class
 * constructors of the units this one relies on before its empty initializer.
 */
namespace Elrevia.Vcl.HelpIntfs {

public class Unit {
    /// <summary>
    /// The listed units' static constructors run in this order before InitializeUnit.
    /// </summary>
    static Unit() {
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Contnrs.Unit).TypeHandle);
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
        InitializeUnit();
    }
    
    /// <summary>
    /// Set on the first call to either method below, then reused by both.
    /// </summary>
    internal static THelpManager helpManager;
    public static int RegisterViewer([global::System.Runtime.InteropServices.InAttribute()] ICustomHelpViewer newViewer, out IHelpManager Manager) {
        if (helpManager == null) helpManager = new THelpManager();
        // Manager comes from THelpManager.RegisterViewer; the result code is always 0.
        Manager = helpManager.RegisterViewer(newViewer);
        return 0;
    }
    public static int GetHelpSystem(out IHelpSystem System) {
        if (helpManager == null) helpManager = new THelpManager();
        // The "as" cast yields null instead of throwing if the manager lacks IHelpSystem.
        System = (object)helpManager as IHelpSystem;
        return 0;
    }
    
    public static void InitializeUnit() {
    }
}

}
