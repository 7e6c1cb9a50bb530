/*
 * Exposes the winmm sound-playing call to managed code in two overloads, and makes sure the units
 * it depends on run their static initializers when this class is first used.
 */
namespace Elrevia.Vcl.Units;
internal sealed class MMSystem {
    /// <summary>
    /// The name is passed as a marshaled string, and the Win32 last-error value is kept for
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint="sndPlaySound", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static Elrevia.Delphi.LongBool sndPlaySound(string lpszSoundName, uint uFlags);
    /// <summary>
    /// This overload takes a raw native pointer instead of a string, so the caller owns that
    /// memory.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint="sndPlaySound", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static Elrevia.Delphi.LongBool sndPlaySound([System.Runtime.InteropServices.In] nint lpszSoundName, uint uFlags);
    /// <summary>
    /// RunClassConstructor runs each type's initializer at most once, so the System, Windows and
    /// Types units are ready before InitializeDependencies runs.
    /// </summary>
    static MMSystem() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MMSystem).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
        InitializeDependencies();
    }
    /// <summary>
    /// Called last by the static constructor; its body is empty.
    /// </summary>
    internal static void InitializeDependencies() {
    }
}
