using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    [TUnitName("Elrevia.Vcl.Controls")]
    public enum TMouseActivate : byte
    {
        maDefault,
        maActivate,
        maActivateAndEat,
        maNoActivate,
        maNoActivateAndEat
    }

    /// <summary>
    /// The handler chooses the activation outcome by assigning MouseActivate. HitTest is the raw
    /// hit-test code passed as an int.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Controls")]
    public delegate void TMouseActivateEvent(System.Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);

    /// <summary>
    /// The control's OnMouseActivate, which 020's file controls publish again (the
    /// WM_MOUSEACTIVATE that runs it is the window's, Win32).
    /// </summary>
    public partial class TControl
    {
        internal TMouseActivateEvent FOnMouseActivate;
        public event TMouseActivateEvent OnMouseActivate { add { FOnMouseActivate += value; } remove { FOnMouseActivate -= value; } }
        public TMouseActivateEvent get_OnMouseActivate() { return FOnMouseActivate; }
        public void set_OnMouseActivate(TMouseActivateEvent Value) { FOnMouseActivate = Value; }
    }
}
