using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>What a click on an inactive window does: activate it or not, and pass the click on or eat it.</summary>
    public enum TMouseActivate : byte
    {
        maDefault,
        maActivate,
        maActivateAndEat,
        maNoActivate,
        maNoActivateAndEat
    }

    public delegate void TMouseActivateEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);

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
