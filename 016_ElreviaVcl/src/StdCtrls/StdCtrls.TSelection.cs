namespace Elrevia.Vcl.StdCtrls {
/// <summary>
/// Auto layout: this struct is not meant to be passed to native code by field order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct TSelection {
    public int StartPos;

    public int EndPos;
    static TSelection() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}
}
