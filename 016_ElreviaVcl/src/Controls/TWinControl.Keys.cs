using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>What the masked edit and the grid ask of TControl's key handling, written from their calls.</summary>
    public partial class TControl
    {
        /// <summary>A key pressed on the control goes to OnKeyDown, which may change or clear it.</summary>
        protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (FOnKeyDown != null)
                FOnKeyDown(this, ref Key, Shift);
        }

        /// <summary>A key released on the control goes to OnKeyUp, which may change or clear it.</summary>
        protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift)
        {
            if (FOnKeyUp != null)
                FOnKeyUp(this, ref Key, Shift);
        }
    }
}
